/*
 * Declares the CleanupViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class CleanupViewModel
{
}
