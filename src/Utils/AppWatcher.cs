/*
 * Turns app install and uninstall activity into a single app-wide message. Package catalog events
 * cover packaged apps, and two WMI registry-tree watchers on the machine and user uninstall keys
 * cover classic installs. Every source funnels into Notify, which drops events while paused or
 * while a 1.5-second debounce window is open, then sends AppsExternalChanged through the default
 * weak-reference messenger. Start must run before any events arrive, and Stop unhooks both sources
 * and disposes the watchers.
 */
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Management.Infrastructure;
using Wintoys.Core;
using Wintoys.Core.MI;
using Wintoys.Data.Messages;
using Wintoys.Utils.Interfaces;
using Windows.ApplicationModel;

namespace Wintoys.Utils;

public class AppWatcher : IAppWatcher
{
    /// <summary>
    /// Set while a debounce window is open, so any further events in that window are dropped.
    /// </summary>
    bool triggered = false;
    bool paused = false;
    readonly object gate = new();

    private readonly PackageCatalog Catalog = PackageCatalog.OpenForCurrentUser();

    /// <summary>
    /// Matches changes under both the native and the 32-bit-view uninstall keys in the
    /// local-machine hive.
    /// </summary>
    private readonly Watcher LocalMachineWatcher = new("SELECT * FROM RegistryTreeChangeEvent WHERE Hive='HKEY_LOCAL_MACHINE' AND (RootPath='SOFTWARE\\\\Microsoft\\\\Windows\\\\CurrentVersion\\\\Uninstall' OR RootPath='SOFTWARE\\\\WOW6432Node\\\\Microsoft\\\\Windows\\\\CurrentVersion\\\\Uninstall')", "root\\cimv2");
    private readonly Watcher CurrentUserWatcher = new(Queries.CurrentUserRegistryTreeChangedEvent, "root\\cimv2");

    public Task Start()
    {
        return Task.Run(() =>
        {
            // Any exception while subscribing or starting a watcher is swallowed, so the returned
            // task still completes even though later sources may stay unhooked.
            try
            {
                // Event-based listening for MSIX exclusively
                Catalog.PackageInstalling += OnPackageInstalling;
                Catalog.PackageUninstalling += OnPackageUninstalling;

                // Event-based listening for Win32 apps !!! when not using winget to install/uninstall apps* !!!
                LocalMachineWatcher.Fired += OnRegistryChanged;
                LocalMachineWatcher.Start();

                CurrentUserWatcher.Fired += OnRegistryChanged;
                CurrentUserWatcher.Start();
            }
            catch (Exception) { }
        });
    }

    public Task Pause()
    {
        return Task.Run(() => paused = true);
    }

    public Task Resume()
    {
        return Task.Run(() => paused = false);
    }

    public Task Stop()
    {
        return Task.Run(() =>
        {
            Catalog.PackageInstalling -= OnPackageInstalling;
            Catalog.PackageUninstalling -= OnPackageUninstalling;

            LocalMachineWatcher.Stop();
            LocalMachineWatcher.Dispose();
            LocalMachineWatcher.Fired -= OnRegistryChanged;

            CurrentUserWatcher.Stop();
            CurrentUserWatcher.Dispose();
            CurrentUserWatcher.Fired -= OnRegistryChanged;
        });
    }

    private void OnPackageInstalling(PackageCatalog sender, PackageInstallingEventArgs args)
    {
        // Events for an operation still in progress are ignored, and only the event marked
        // complete leads to a notification.
        if (!args.IsComplete) return;
        Notify();
    }

    private void OnPackageUninstalling(PackageCatalog sender, PackageUninstallingEventArgs args)
    {
        if (!args.IsComplete) return;
        Notify();
    }

    private void OnRegistryChanged(object sender, CimSubscriptionResult e)
    {
        Notify();
    }

    private async void Notify()
    {
        // Package and registry events arrive on different threads, so the check and the flag go
        // together.
        lock (gate)
        {
            if (!CanListen()) return;
            triggered = true;
        }

        // For example, if three registry events arrive within one second, the first sets the flag
        // and broadcasts after 1.5 seconds, while the other two find the flag set and return.
        await DebounceEvent();

        // Broadcasting to all apps
        WeakReferenceMessenger.Default.Send(new AppsExternalChanged());
    }

    private bool CanListen()
    {
        // Pausing blocks new windows but does not cancel a window that is already running, so its
        // broadcast still goes out.
        return !triggered && !paused;
    }

    private async Task DebounceEvent()
    {
        triggered = true;
        await Task.Delay(1500);
        triggered = false;
    }
}
