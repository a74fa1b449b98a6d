/*
 * Groups system health and maintenance actions behind one asynchronous interface: setting checks
 * by SettingType, hibernation, updates, scan and repair, cache and shell cleanup, restore points,
 * battery and memory checks, and noisy tasks.
 */
using Wintoys.Core.Constants;
using Wintoys.Data.Options;

namespace Wintoys.Utils.Interfaces;

public interface IHealthHelper
{
    Task<bool> IsEnabled(SettingType setting);
    Task SetFastStartup(bool value);
    Task SetHibernation(bool value);
    Task SetHibernationSize(int size);
    Task<int> GetHibernationFileSizePercent();
    Task<HibernationFileType> GetHibernationFileType();
    Task<bool> IsHibernationSupported();
    /// <summary>
    /// The result is nullable, so callers must handle null and not assume one of the four
    /// WindowsUpdateType values.
    /// </summary>
    Task<WindowsUpdateType?> GetUpdateType();
    Task<bool> HasUpdates();
    Task SetUpdates(WindowsUpdateType type);
    Task SetAppUpdates(bool value);
    /// <summary>
    /// Scan and Repair take the same WindowsRepairOptions, and each takes a token, so a long run
    /// can be cancelled.
    /// </summary>
    Task Scan(WindowsRepairOptions configuration, CancellationToken token);
    Task Repair(WindowsRepairOptions configuration, CancellationToken token);
    Task SetStorageSense(bool value);
    Task SetDefragmentation(bool value);
    Task RestartGraphicsDriver();
    Task RebuildIconCache();
    Task UnpinTaskbarItems();
    Task ClearFileExplorer();
    Task ClearStoreCache();
    Task FlushDNS();
    Task<string[]> GetRestorePoints();
    /// <summary>
    /// The size comes back as a string, not a number, so it must be parsed before any arithmetic.
    /// </summary>
    Task<string> GetRestorePointsSize();
    Task DeleteRestorePoints();
    Task GenerateBatteryReport();
    Task CheckMemory();
    Task<MemoryStatus> GetMemoryStatus();
    Task<string[]> GetNoisyTasks();
    Task StopNoisyTasks();
}
