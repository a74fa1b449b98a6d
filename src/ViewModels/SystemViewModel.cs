/*
 * Declares the SystemViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class SystemViewModel
{
}
