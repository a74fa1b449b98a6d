/*
 * Declares the VisualSettingsViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class VisualSettingsViewModel
{
}
