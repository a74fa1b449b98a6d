/*
 * Declares the StartupAppsViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class StartupAppsViewModel
{
}
