/*
 * Declares the ServicesViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class ServicesViewModel
{
}
