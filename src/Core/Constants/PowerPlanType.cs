/*
 * Names the kinds of power plan, with Custom first and so the default value.
 */
namespace Wintoys.Core.Constants;

public enum PowerPlanType
{
    Custom,
    PowerSaver,
    Balanced,
    HighPerformance,
    UltimatePerformance
}
