/*
 * Declares the HealthViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class HealthViewModel
{
}
