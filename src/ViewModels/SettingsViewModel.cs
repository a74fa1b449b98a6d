/*
 * Declares the SettingsViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class SettingsViewModel
{
}
