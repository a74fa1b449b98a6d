/*
 * Declares the RepairWindowsViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class RepairWindowsViewModel
{
}
