/*
 * Declares the AppsViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class AppsViewModel
{
}
