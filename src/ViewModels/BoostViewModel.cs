/*
 * Declares the BoostViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class BoostViewModel
{
}
