/*
 * Covers performance settings: power plan selection, the startup app list, on/off checks by
 * SettingType and one setter per tweak.
 */
using Wintoys.Core.Constants;
using Wintoys.Data.Entities;

namespace Wintoys.Utils.Interfaces;

public interface IPerformanceHelper
{
    /// <summary>
    /// Reads the active plan as a PowerPlan but activates one by PowerPlanType, unlike
    /// IPowerManager.Activate, which takes a Guid.
    /// </summary>
    Task<PowerPlan> GetActivePowerPlan();
    Task ActivatePowerPlan(PowerPlanType type);
    Task<List<WindowsStartupApp>> LoadStartupApps();
    Task<bool> IsEnabled(SettingType setting);
    Task SetGPUScheduling(bool value);
    Task SetVBS(bool value);
    Task SetRelaunchApps(bool value);
    Task SetBackgroundApps(bool value);
    Task SetActivityHistory(bool value);
    /// <summary>
    /// Visual effects take a preset, not a bool like the other setters.
    /// </summary>
    Task SetVisualEffects(VisualEffectsType type);
    Task SetTransparency(bool value);
    Task SetSearchIndexing(bool value);
    Task SetGameMode(bool value);
    Task SetWindowedOptimizations(bool value);
    Task SetRecordHighlights(bool value);
    Task SetSuperfetch(bool value);
    Task SetDeliveryOptimization(bool value);
    Task SetNetworkAdapter(bool value);
}
