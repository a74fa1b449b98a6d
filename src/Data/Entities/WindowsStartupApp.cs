/*
 * Declares the WindowsStartupApp entity class, with a parameterless primary constructor.
 */
namespace Wintoys.Data.Entities
{
    public class WindowsStartupApp()
    {
    }
}
