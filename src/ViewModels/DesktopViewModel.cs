/*
 * Declares the DesktopViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class DesktopViewModel
{
}
