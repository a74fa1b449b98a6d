/*
 * Declares the TweaksViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class TweaksViewModel
{
}
