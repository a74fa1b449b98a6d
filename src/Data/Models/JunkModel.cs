/*
 * Declares the JunkModel class in the Wintoys.Data.Models namespace.
 */
namespace Wintoys.Data.Models;

public class JunkModel
{
}
