/*
 * Declares the WindowsRepairOptions class in the Wintoys.Data.Options namespace.
 */
namespace Wintoys.Data.Options;

public class WindowsRepairOptions
{
}
