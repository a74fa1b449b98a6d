/*
 * Declares the GamingSettingsViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class GamingSettingsViewModel
{
}
