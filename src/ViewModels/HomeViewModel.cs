/*
 * Declares the HomeViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class HomeViewModel
{
}
