/*
 * Declares the AltTabFilter enum type in the Wintoys.Core.Constants namespace.
 */
namespace Wintoys.Core.Constants;

public enum AltTabFilter
{
}
