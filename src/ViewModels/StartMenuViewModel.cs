/*
 * Declares the StartMenuViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class StartMenuViewModel
{
}
