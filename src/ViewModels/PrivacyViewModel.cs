/*
 * Declares the PrivacyViewModel class in the Wintoys.ViewModels namespace.
 */
namespace Wintoys.ViewModels;

public class PrivacyViewModel
{
}
