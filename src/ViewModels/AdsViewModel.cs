/*
 * Declares the AdsViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class AdsViewModel
{
}
