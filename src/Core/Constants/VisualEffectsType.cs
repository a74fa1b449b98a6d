/*
 * Names the two visual-effects presets that IPerformanceHelper.SetVisualEffects accepts.
 */
namespace Wintoys.Core.Constants;

public enum VisualEffectsType
{
    Appearence,
    Performance
}
