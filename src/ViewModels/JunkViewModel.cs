/*
 * Declares the JunkViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class JunkViewModel
{
}
