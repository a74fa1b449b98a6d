/*
 * Finds the desktop apps listed in the registry and the current user's main packaged apps, and
 * opens, closes, resets, searches for and uninstalls them. Load and Count run on the thread pool
 * and merge three registry Uninstall locations with the package list. Count reuses the same
 * loaders in a partial mode that records only names. Open and Reset always bracket their work in
 * an AppChangeStarted/AppChangeExited message pair on the default WeakReferenceMessenger, and
 * Close and Uninstall do so for the app types they handle. Each pair carries a ProcessPayload
 * whose NotFound and Uninstalled flags report the outcome, while toasts tell the user the result.
 * One PackageManager instance and the injected registry helper are shared by every method.
 */
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Win32;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Security;
using Windows.ApplicationModel;
using Windows.Management.Core;
using Windows.Management.Deployment;
using Windows.Storage;
using Wintoys.Core;
using Wintoys.Core.Constants;
using Wintoys.Core.Comparers;
using Wintoys.Data;
using Wintoys.Data.Entities;
using Wintoys.Data.Messages;
using Wintoys.Data.Options;
using Wintoys.Data.Payloads;
using Wintoys.Strings;
using Wintoys.Utils.Interfaces;

namespace Wintoys.Utils
{
    public class AppHelper : IAppHelper
    {
        /// <summary>
        /// Reads string values from registry keys. It is used by the loaders, the filters and the
        /// uninstall check, so its null result decides whether a value counts as absent.
        /// </summary>
        private readonly IRegistryHelper RegistryHelper;

        /// <summary>
        /// Created once per helper instance and shared by loading, opening, closing, resetting and
        /// uninstalling packaged apps.
        /// </summary>
        private readonly PackageManager PackageManager = new();

        public AppHelper(IRegistryHelper registryHelper)
        {
            RegistryHelper = registryHelper;
        }

        /// <summary>
        /// Runs the whole scan on the thread pool with the caller's token. Cancellation surfaces as
        /// OperationCanceledException from the loaders' per-item checks or from Parallel.For.
        /// </summary>
        public Task<List<WindowsApp>> Load(CancellationToken token)
        {
            return Task.Run<List<WindowsApp>>(() =>
            {
                // In safe mode nothing is scanned, and the caller gets an empty list rather than
                // an error.
                if (OS.InSafeMode)
                {
                    return [];
                }

                List<WindowsApp> apps = LoadWin32Apps(token);
                List<WindowsApp> storeApps = LoadStoreApps(token);

                // Union here has no comparer, so it merges the two lists using WindowsApp's own
                // equality; the registry lists were already de-duplicated with the custom
                // comparer.
                return [.. apps.Union(storeApps)];
            }, token);
        }

        /// <summary>
        /// Only packaged apps are actually launched. For other types the started and exited
        /// messages are still sent back to back, so listeners see a completed action with nothing
        /// found missing.
        /// </summary>
        public Task Open(WindowsApp app)
        {
            return Task.Run(async () =>
            {
                var payload = new ProcessPayload() { DisplayName = app.DisplayName, FullName = app.FullName };

                WeakReferenceMessenger.Default.Send(new AppChangeStarted(payload));

                if (app.Type == WindowsAppType.Store)
                {
                    // An empty user security identifier targets the current user. A null result
                    // means the full package name is no longer installed for that user.
                    Package package = PackageManager.FindPackageForUser(string.Empty, app.FullName!);

                    // The payload is mutated in place here, so the exited message below carries
                    // this flag.
                    payload.NotFound = package is null;

                    if (!payload.NotFound)
                    {
                        IReadOnlyList<Windows.ApplicationModel.Core.AppListEntry> entries = await package.GetAppListEntriesAsync();

                        // A package can have zero app list entries, for example one with nothing
                        // to show in the Start menu. Only the first entry is launched when there
                        // are several.
                        if (entries.Count > 0) await entries[0].LaunchAsync();
                    }
                }

                // Sent whether or not the package was found or launched, so the UI can always
                // leave its busy state unless an exception escapes the task.
                WeakReferenceMessenger.Default.Send(new AppChangeExited(payload));
            });
        }

        /// <summary>
        /// Closes a packaged app by killing its processes and asking each running resource group to
        /// terminate. Any other app type finishes without messages or toasts.
        /// </summary>
        public Task Close(WindowsApp app)
        {
            return Task.Run(async () =>
            {
                if (app.Type == WindowsAppType.Store)
                {
                    var payload = new ProcessPayload() { DisplayName = app.DisplayName, FullName = app.FullName };

                    WeakReferenceMessenger.Default.Send(new AppChangeStarted(payload));

                    Package package = PackageManager.FindPackageForUser(string.Empty, app.FullName!);

                    if (package is null)
                    {
                        // The with expression copies the record, so NotFound is set only on the
                        // message sent, not on the original payload.
                        WeakReferenceMessenger.Default.Send(new AppChangeExited(payload with { NotFound = true }));

                        return;
                    }

                    // Queried by family name, which can return one diagnostic entry per app in the
                    // package.
                    IList<Windows.System.AppDiagnosticInfo> diagnostics = await Windows.System.AppDiagnosticInfo.RequestInfoForPackageAsync(app.FamilyName);

                    // Only entries with at least one resource group are treated as running. This
                    // list is reused after the delay to judge whether termination worked.
                    var withResourceGroups = diagnostics.Where(d => d.GetResourceGroups().Count > 0).ToList();

                    // No resource groups means nothing is running, so the user is warned and the
                    // exited message is still sent before returning.
                    if (withResourceGroups.Count == 0)
                    {
                        ToastHub.ShowWarning(new ToastOptions() { Message = Translations.Get("toast/apps/not-running", app.DisplayName!) }, "Close");

                        WeakReferenceMessenger.Default.Send(new AppChangeExited(payload));

                        return;
                    }

                    foreach (Windows.System.AppDiagnosticInfo diagnostic in withResourceGroups)
                    {
                        IList<Windows.System.AppResourceGroupInfo> resourceGroups = diagnostic.GetResourceGroups();

                        foreach (Windows.System.AppResourceGroupInfo resourceGroup in resourceGroups)
                        {
                            var stateReport = resourceGroup.GetStateReport();

                            // Groups already reported as NotRunning are skipped; suspended or
                            // running groups are handled.
                            if (stateReport.ExecutionState != Windows.System.AppResourceGroupExecutionState.NotRunning)
                            {
                                foreach (Windows.System.Diagnostics.ProcessDiagnosticInfo processDiagnosticInfo in resourceGroup.GetProcessDiagnosticInfos())
                                {
                                    try
                                    {
                                        // Kill(true) also ends child processes. Failures from a
                                        // process that already exited or cannot be opened are
                                        // swallowed so the remaining processes and the terminate
                                        // request still run.
                                        Process process = Process.GetProcessById(Convert.ToInt32(processDiagnosticInfo.ProcessId));

                                        process.Kill(true);
                                    }
                                    catch (Exception) { }
                                }

                                // Requests termination through the app model after the forced
                                // kills, covering any process the kill loop missed.
                                await resourceGroup.StartTerminateAsync();
                            }
                        }
                    }

                    // Gives the system a second to tear down the groups before they are queried
                    // again.
                    await Task.Delay(1_000);

                    // GetResourceGroups is called afresh on each diagnostic. Success is reported
                    // only if every one of them now has zero groups; otherwise the user is warned.
                    if (withResourceGroups.All(r => r.GetResourceGroups().Count == 0))
                    {
                        ToastHub.ShowSucess(new ToastOptions() { Message = Translations.Get("toast/apps/terminated", app.DisplayName!) }, "Close");
                    }
                    else
                    {
                        ToastHub.ShowWarning(new ToastOptions() { Message = Translations.Get("toast/apps/not-terminated", app.DisplayName!) }, "Close");
                    }

                    WeakReferenceMessenger.Default.Send(new AppChangeExited(payload));
                }
            });
        }

        public async Task Search(WindowsApp app)
        {
            // The display name is escaped for the query string; for example, "Paint 3D" becomes
            // q=Paint%203D. A null name gives an empty query.
            Uri uri = new($"https://www.google.com/search?q={Uri.EscapeDataString(app.DisplayName ?? string.Empty)}");
            await Windows.System.Launcher.LaunchUriAsync(uri);
        }

        /// <summary>
        /// Clears the local application data of a packaged app. A running app is refused and the
        /// user is warned rather than the data being cleared under it.
        /// </summary>
        public Task Reset(WindowsApp app)
        {
            return Task.Run(async () =>
            {
                var payload = new ProcessPayload() { DisplayName = app.DisplayName, FullName = app.FullName };

                WeakReferenceMessenger.Default.Send(new AppChangeStarted(payload));

                // Looked up by full name but cleared by family name below, so both must be set on
                // the app.
                Package package = PackageManager.FindPackageForUser(string.Empty, app.FullName!);

                if (package is null)
                {
                    WeakReferenceMessenger.Default.Send(new AppChangeExited(payload with { NotFound = true }));

                    return;
                }

                IList<Windows.System.AppDiagnosticInfo> diagnostics = await Windows.System.AppDiagnosticInfo.RequestInfoForPackageAsync(app.FamilyName);

                // Only the first diagnostic entry is inspected. A null result at any step is
                // treated as not running.
                var resourceGroups = diagnostics?.FirstOrDefault()?.GetResourceGroups();

                if (resourceGroups is not null && resourceGroups.Count > 0)
                {
                    ToastHub.ShowWarning(new ToastOptions() { Message = Translations.Get("toast/apps/running", app.DisplayName!) }, "Reset");

                    WeakReferenceMessenger.Default.Send(new AppChangeExited(payload));

                    return;
                }

                try
                {
                    // Opens the data store of another package by family name. ClearAsync then
                    // wipes its stored data.
                    ApplicationData appData = ApplicationDataManager.CreateForPackageFamily(app.FamilyName);

                    await appData.ClearAsync();

                    ToastHub.ShowSucess(new ToastOptions() { Message = Translations.Get("toast/apps/reset", app.DisplayName!) }, "Reset");
                }
                catch (FileNotFoundException)
                {
                    // FileNotFoundException is mapped to the "nothing to reset" warning.
                    ToastHub.ShowWarning(new ToastOptions() { Message = Translations.Get("toast/apps/reset-nothing", app.DisplayName!) }, "Reset");
                }
                catch (Exception)
                {
                    // Any other failure is reported as the app being in use.
                    ToastHub.ShowError(new ToastOptions() { Message = Translations.Get("toast/apps/in-use", app.DisplayName!) }, "Reset");
                }

                // Reached after success or any caught failure, so every path past the running
                // check ends with an exited message.
                WeakReferenceMessenger.Default.Send(new AppChangeExited(payload));
            });
        }

        /// <summary>
        /// Desktop apps are uninstalled by starting their registered uninstall command; packaged
        /// apps are removed through PackageManager. The exited message's Uninstalled flag reports
        /// what the registry or package store shows afterwards.
        /// </summary>
        public Task Uninstall(WindowsApp app)
        {
            return Task.Run(async () =>
            {
                if (app.Type == WindowsAppType.Win32)
                {
                    var payload = new ProcessPayload() { DisplayName = app.DisplayName, FullName = app.FullName };

                    WeakReferenceMessenger.Default.Send(new AppChangeStarted(payload));

                    (string file, string arguments) = StorageHelper.SplitPath(app.UninstallPath);

                    // StorageHelper.SplitPath separates the executable from its arguments. When
                    // that executable is gone, the app's uninstall entry is deleted outright and
                    // the app is reported as uninstalled.
                    if (!System.IO.File.Exists(file))
                    {
                        using RegistryKey baseKey = RegistryKey.OpenBaseKey(app.Hive, RegistryView.Default);

                        // Deletes the whole entry stored in Key, which is built as the Uninstall
                        // path plus the child key name. The false argument keeps an
                        // already-missing key from throwing.
                        baseKey.DeleteSubKeyTree(app.Key!, false);

                        WeakReferenceMessenger.Default.Send(new AppChangeExited(payload with { Uninstalled = true }));

                        return;
                    }

                    // The shell-execute start uses the file name as FileName and its folder as
                    // WorkingDirectory, so the uninstaller runs from its own folder with the
                    // arguments taken from the uninstall string.
                    Process process = new()
                    {
                        StartInfo = new ProcessStartInfo()
                        {
                            FileName = System.IO.Path.GetFileName(file),
                            Arguments = arguments,
                            WorkingDirectory = System.IO.Path.GetDirectoryName(file),
                            Verb = "open",
                            UseShellExecute = true,
                            CreateNoWindow = true,
                        },
                        EnableRaisingEvents = true
                    };

                    try
                    {
                        process.Start();
                        // Close releases this Process object without waiting for the uninstaller
                        // to exit; the uninstaller keeps running on its own.
                        process.Close();
                    }
                    catch (Win32Exception exc)
                    {
                        // Native error code 5 shows the "blocked" warning. Any other Win32 error
                        // shows the exception's own message.
                        if (exc.NativeErrorCode == 5)
                        {
                            ToastHub.ShowWarning(new ToastOptions() { Message = Translations.Get("toast/apps/blocked", app.DisplayName!) }, "Uninstall");
                        }
                        else
                        {
                            ToastHub.ShowError(new ToastOptions() { Message = exc.Message }, "Uninstall");
                        }
                    }
                    catch (OperationCanceledException) { }
                    finally
                    {
                        // The registry is checked by display name across all three Uninstall
                        // locations. A desktop app's FullName holds its DisplayName, so the two
                        // match.
                        WeakReferenceMessenger.Default.Send(new AppChangeExited(payload with { Uninstalled = await IsUninstalled(app.FullName) }));
                    }
                }
                else if (app.Type == WindowsAppType.Store)
                {
                    var payload = new ProcessPayload() { DisplayName = app.DisplayName, FullName = app.FullName };

                    WeakReferenceMessenger.Default.Send(new AppChangeStarted(payload));

                    // Only the first diagnostic entry's resource groups decide whether the package
                    // counts as running; a null anywhere means not running.
                    IList<Windows.System.AppResourceGroupInfo> resourceGroups = (await Windows.System.AppDiagnosticInfo.RequestInfoForPackageAsync(app.FamilyName))?.FirstOrDefault()?.GetResourceGroups();

                    if (resourceGroups is not null && resourceGroups.Count > 0)
                    {
                        ToastHub.ShowWarning(new ToastOptions() { Message = Translations.Get("toast/apps/running", app.DisplayName!) }, "Uninstall");

                        WeakReferenceMessenger.Default.Send(new AppChangeExited(payload));
                    }
                    else
                    {
                        try
                        {
                            // Removes the package by its full name for the current user.
                            await PackageManager.RemovePackageAsync(app.FullName);
                        }
                        catch (OperationCanceledException) { }
                        catch (Exception)
                        {
                            // Any failure other than cancellation is shown as the app not being
                            // found.
                            ToastHub.ShowWarning(new ToastOptions() { Message = Translations.Get("toast/apps/not-found", app.DisplayName!) }, "Uninstall");
                        }
                        finally
                        {
                            // Uninstalled is true only when the full name can no longer be found
                            // for the current user, whether removal succeeded or not.
                            WeakReferenceMessenger.Default.Send(new AppChangeExited(payload with { Uninstalled = PackageManager.FindPackageForUser(string.Empty, app.FullName) is null }));
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Counts apps with the partial loaders, which skip building full records, date lookups and
        /// size scans. Safe mode yields zero.
        /// </summary>
        public Task<int> Count()
        {
            return Task.Run(() =>
            {
                if (OS.InSafeMode)
                {
                    return 0;
                }

                int win32AppsCount = CountWin32Apps();
                int storeAppsCount = CountStoreApps();

                return win32AppsCount + storeAppsCount;
            });
        }

        /// <summary>
        /// Reads three Uninstall locations: 64-bit machine-wide, 32-bit machine-wide under
        /// WOW6432Node, and the current user. Entries the comparer finds equal are kept only once.
        /// </summary>
        private List<WindowsApp> LoadWin32Apps(CancellationToken token)
        {
            try
            {
                var apps = LoadByRegistry(RegistryHive.LocalMachine,
                                          @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
                                          token);

                var apps32Bits = LoadByRegistry(RegistryHive.LocalMachine,
                                          @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall",
                                          token);

                var currentUserApps = LoadByRegistry(RegistryHive.CurrentUser,
                                          @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
                                          token);

                // Each Union removes duplicates with WindowsAppEqualityComparer, and earlier
                // sources win; an app registered in both machine views is kept from the 64-bit
                // list.
                return [.. apps
                            .Union(apps32Bits, new WindowsAppEqualityComparer())
                            .Union(currentUserApps, new WindowsAppEqualityComparer())];
            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown unchanged. Other exceptions are not caught here either,
                // so they also reach Load.
                throw;
            }
        }

        /// <summary>
        /// Builds one WindowsApp per usable subkey of the given Uninstall key. With partial set,
        /// only FullName is filled and the disk-based fallbacks are skipped.
        /// </summary>
        private List<WindowsApp> LoadByRegistry(RegistryHive hive,
                                                string appsKey,
                                                CancellationToken token,
                                                bool partial = false)
        {
            var apps = new List<WindowsApp>();

            using var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
            using RegistryKey uninstallKey = baseKey.OpenSubKey(appsKey);

            // A missing Uninstall key, such as the WOW6432Node path on a 32-bit system, simply
            // yields no apps.
            if (uninstallKey is null)
            {
                return apps;
            }

            foreach(string childKey in uninstallKey.GetSubKeyNames())
            {
                // Checked per subkey, so a long registry scan stops promptly when the caller
                // cancels.
                token.ThrowIfCancellationRequested();

                try
                {
                    using RegistryKey appKey = uninstallKey.OpenSubKey(childKey);

                    // Skips unopened keys, system components and entries without a display name or
                    // uninstall string.
                    if (IgnoreWin32App(appKey))
                        continue;

                    var displayName = RegistryHelper.GetString(appKey, "DisplayName");
                    var installLocation = RegistryHelper.GetString(appKey, "InstallLocation");
                    var uninstallString = RegistryHelper.GetString(appKey, "UninstallString");

                    if (partial)
                    {
                        // Partial records carry only the display name as FullName, which is all
                        // the counting Union compares against.
                        apps.Add(new() { FullName = displayName });
                    }
                    else
                    {
                        // The registry may lack InstallLocation, in which case InstallPath is
                        // derived from the uninstall string. Installed and Size may be null here
                        // and are filled in below.
                        apps.Add(new()
                        {
                            DisplayName = displayName,
                            FullName = displayName,
                            Type = WindowsAppType.Win32,
                            Publisher = RegistryHelper.GetString(appKey, "Publisher"),
                            Installed = GetDate(appKey),
                            InstallPath = StorageHelper.NormalizePath(installLocation ?? uninstallString, true),
                            UninstallPath = uninstallString,
                            Hive = hive,
                            Key = appsKey + @"\" + childKey,
                            Version = GetVersion(appKey),
                            Size = GetSize(appKey)
                        });
                    }
                }
                catch (SecurityException) { }
            }

            // Partial mode returns before the disk scans, which keeps Count fast.
            if (partial)
                return apps;

            var parallelOptions = new ParallelOptions
            {
                CancellationToken = token,
                MaxDegreeOfParallelism = Environment.ProcessorCount
            };

            // Each iteration touches only apps[i], so the parallel loop shares no writes between
            // items. Cancelling the token stops it with an OperationCanceledException.
            Parallel.For(0, apps.Count, parallelOptions, i =>
            {
                // Without a parseable InstallDate, the creation date of the install folder, or
                // else of the uninstall path, is used.
                apps[i].Installed ??= StorageHelper.GetCreationDate(apps[i].InstallPath ?? apps[i].UninstallPath);

                // Only apps whose registry had no usable EstimatedSize get their size measured
                // from the install path.
                if (apps[i].Size is null)
                {
                    var size = StorageHelper.GetSize(apps[i].InstallPath);

                    apps[i].Size = new WindowsAppSize() { Value = size, DisplayValue = StorageHelper.ReadableSize(size) };
                }
            });

            return apps;
        }


        /// <summary>
        /// Returns true for entries that should not be listed. Load, Count and the uninstall check
        /// apply the same rules, so the results stay consistent.
        /// </summary>
        private bool IgnoreWin32App(RegistryKey key)
        {
            if (key is null)
                return true;

            // Any SystemComponent value marks the entry as a system component, even a value of 0,
            // because only its presence is tested.
            if (RegistryHelper.GetString(key, "SystemComponent") != null)
                return true;

            // Both values are required, since the name identifies the app and the uninstall string
            // is needed to remove it.
            if (RegistryHelper.GetString(key, "DisplayName") is null ||
                RegistryHelper.GetString(key, "UninstallString") is null)
                return true;

            return false;
        }

        /// <summary>
        /// Mirrors LoadWin32Apps in partial mode and without cancellation, so the count matches the
        /// list Load would de-duplicate.
        /// </summary>
        private int CountWin32Apps()
        {
            var apps = LoadByRegistry(RegistryHive.LocalMachine,
                                        @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
                                        token: CancellationToken.None,
                                        partial: true);

            var apps32Bits = LoadByRegistry(RegistryHive.LocalMachine,
                                    @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall",
                                    token: CancellationToken.None,
                                    partial: true);

            var currentUserApps = LoadByRegistry(RegistryHive.CurrentUser,
                                    @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
                                    token: CancellationToken.None,
                                    partial: true);

            // Union with the same comparer collapses entries registered in more than one location
            // before counting.
            return apps.Union(apps32Bits, new WindowsAppEqualityComparer())
                .Union(currentUserApps, new WindowsAppEqualityComparer())
                .Count();
        }

        /// <summary>
        /// Lists the current user's main packages that pass IgnoreStoreApp. In full mode each also
        /// gets version, install date, launchability and a measured folder size.
        /// </summary>
        private List<WindowsApp> LoadStoreApps(CancellationToken token, bool partial = false)
        {
            var apps = new List<WindowsApp>();

            // PackageTypes.Main leaves out framework, resource and optional packages.
            foreach (var package in PackageManager.FindPackagesForUserWithPackageTypes(string.Empty, PackageTypes.Main))
            {
                token.ThrowIfCancellationRequested();

                if (IgnoreStoreApp(package))
                    continue;

                if (partial)
                {
                    // Partial records keep only the full package name for counting.
                    apps.Add(new() { FullName = package.Id.FullName });
                }
                else
                {
                    DateTime? installed = default;
                    bool canLaunch = false;

                    // InstalledDate and GetAppListEntries can throw for some packages. The
                    // defaults then stay null and false, and the app is still listed.
                    try
                    {
                        installed = package.InstalledDate.DateTime;
                        canLaunch = package.GetAppListEntries().Any();
                    }
                    catch { }

                    apps.Add(new()
                    {
                        DisplayName = package.DisplayName,
                        FullName = package.Id.FullName,
                        FamilyName = package.Id.FamilyName,
                        Publisher = package.PublisherDisplayName,
                        Type = WindowsAppType.Store,
                        Installed = installed,
                        InstallPath = package.InstalledPath,
                        Version = GetVersion(package.Id.Version),
                        HasEntry = canLaunch,
                    });
                }
            }            
            
            // Partial mode skips the folder size scan.
            if (partial)
                return apps;

            var parallelOptions = new ParallelOptions
            {
                CancellationToken = token,
                MaxDegreeOfParallelism = Environment.ProcessorCount
            };

            // Package sizes always come from scanning the install folder, since packages have no
            // registry size estimate.
            Parallel.For(0, apps.Count, parallelOptions, i =>
            {
                var size = StorageHelper.GetSize(apps[i].InstallPath);

                apps[i].Size = new WindowsAppSize() { Value = size, DisplayValue = StorageHelper.ReadableSize(size) };
            });

            return apps;
        }

        /// <summary>
        /// Returns true for packages that should not be listed.
        /// </summary>
        private static bool IgnoreStoreApp(Package package)
        {
            try
            {
                // Reading DisplayName throws for some packages, and those are skipped before any
                // other property is touched.
                _ = package.DisplayName;
            }
            catch
            {
                return true;
            }

            if (package.Status.NotAvailable)
                return true;

            // Hides this program's own package by comparing display names.
            if (package.DisplayName == Package.Current.DisplayName)
                return true;

            // Packages without a name or install path, and those whose path contains "SystemApps",
            // are skipped.
            if (string.IsNullOrEmpty(package.DisplayName) || string.IsNullOrEmpty(package.InstalledPath) || package.InstalledPath.Contains("SystemApps"))
                return true;

            // Packages with an external location set are skipped.
            if (!string.IsNullOrEmpty(package.EffectiveExternalPath))
                return true;

            return false;
        }

        /// <summary>
        /// Counts the same packages that Load would list, without the costly per-package work.
        /// </summary>
        private int CountStoreApps()
        {
            return LoadStoreApps(CancellationToken.None, true).Count;
        }

        /// <summary>
        /// Returns true only when no listed entry in any of the three Uninstall locations has the
        /// given display name.
        /// </summary>
        private async Task<bool> IsUninstalled(string name)
        {
            var existsIn64LocalMachine = await Exists(RegistryHive.LocalMachine,
                                                      @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
                                                      name);

            var existsIn32LocalMachine = await Exists(RegistryHive.LocalMachine,
                                                      @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall",
                                                      name);

            var existsInCurrentUser = await Exists(RegistryHive.CurrentUser,
                                                   @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
                                                   name);

            // One match in any location means the app still counts as installed.
            return !existsIn32LocalMachine && !existsIn64LocalMachine && !existsInCurrentUser;
        }

        /// <summary>
        /// Scans one Uninstall key on the thread pool for a listed entry whose DisplayName equals
        /// name. The comparison is exact and case-sensitive.
        /// </summary>
        private Task<bool> Exists(RegistryHive hive, string appsKey, string name)
        {
            return Task.Run(() =>
            {
                using var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default);
                using var uninstallKey = baseKey.OpenSubKey(appsKey);

                if (uninstallKey is null)
                    return false;

                foreach (string childKey in uninstallKey.GetSubKeyNames())
                {
                    try
                    {
                        using RegistryKey appKey = uninstallKey.OpenSubKey(childKey);

                        if (appKey is null)
                        {
                            continue;
                        }

                        // System components are skipped, just as IgnoreWin32App skips them, so an
                        // entry hidden from the list cannot keep an app counted as installed.
                        string? systemComponent = RegistryHelper.GetString(appKey, "SystemComponent");

                        if (systemComponent is not null)
                            continue;

                        string? displayName = RegistryHelper.GetString(appKey, "DisplayName");

                        if (displayName is null)
                            continue;

                        // Returns at the first match. Keys that fail to open or read are swallowed
                        // and the scan continues.
                        if (displayName == name)
                            return true;
                    }
                    catch (Exception) { }
                }

                return false;
            });
        }

        /// <summary>
        /// Tries three sources in turn and uses the next one only while major is still empty: the
        /// DisplayVersion string, then the VersionMajor and VersionMinor values, then the file
        /// version of an .exe named in DisplayIcon. Returns null if none of them gives a major
        /// part.
        /// </summary>
        private static WindowsAppVersion GetVersion(RegistryKey appKey)
        {
            var displayVersion = appKey.GetValue("DisplayVersion")?.ToString();

            string major = null;
            string minor = null;
            string build = null;
            string revision = null;

            if (!string.IsNullOrEmpty(displayVersion))
            {
                // For example, "10.2" gives major "10" and minor "2", while build and revision
                // stay null because ElementAtOrDefault returns null past the end.
                var parts = displayVersion.Split(".");

                major = parts.ElementAtOrDefault(0);
                minor = parts.ElementAtOrDefault(1);
                build = parts.ElementAtOrDefault(2);
                revision = parts.ElementAtOrDefault(3);
            }

            // A missing DisplayVersion, or one starting with a dot, leaves major empty, so the
            // numeric registry values are tried next.
            if (string.IsNullOrEmpty(major))
            {
                major = appKey.GetValue("VersionMajor")?.ToString();
                minor = appKey.GetValue("VersionMinor")?.ToString();
            }

            // Neither version source in the registry gave a major part, so the executable's file
            // version is tried.
            if (string.IsNullOrEmpty(major))
            {
                var displayIcon = appKey.GetValue("DisplayIcon")?.ToString();

                // The icon path is used only if it exists and has exactly the extension ".exe";
                // the comparison is case-sensitive, so ".EXE" is rejected.
                if (!System.IO.File.Exists(displayIcon) || System.IO.Path.GetExtension(displayIcon) != ".exe")
                {
                    displayIcon = null;
                }

                if (!string.IsNullOrEmpty(displayIcon))
                {
                    var info = FileVersionInfo.GetVersionInfo(displayIcon);

                    // A file major part of 0 leaves major null, so the method returns null even
                    // though minor and build were set.
                    major = info.FileMajorPart > 0 ? info.FileMajorPart.ToString() : null;
                    minor = info.FileMinorPart.ToString();
                    build = info.FileBuildPart.ToString();
                }
            }

            if (string.IsNullOrEmpty(major))
                return null;

            return new() { Major = major, Minor = minor, Build = build, Revision = revision, DisplayValue = $"{major}.{minor ?? "0"}.{build ?? "0"}.{revision ?? "0"}" };
        }

        /// <summary>
        /// Converts a package's four numeric version parts to strings, so package versions are
        /// shaped like registry versions.
        /// </summary>
        private static WindowsAppVersion GetVersion(Windows.ApplicationModel.PackageVersion version)
        {
            var major = version.Major.ToString();
            var minor = version.Minor.ToString();
            var build = version.Build.ToString();
            var revision = version.Revision.ToString();

            if (string.IsNullOrEmpty(major))
                return null;

            return new() { Major = major, Minor = minor, Build = build, Revision = revision, DisplayValue = $"{major}.{minor ?? "0"}.{build ?? "0"}.{revision ?? "0"}" };
        }

        /// <summary>
        /// Returns null for a missing, unparseable or zero EstimatedSize, which makes
        /// LoadByRegistry measure the install folder instead.
        /// </summary>
        private WindowsAppSize GetSize(RegistryKey appKey)
        {
            if (!long.TryParse(RegistryHelper.GetString(appKey, "EstimatedSize"), CultureInfo.InvariantCulture, out long estimatedSize) || estimatedSize == 0)
                return null;

            // The registry number is scaled by 1000; for example, 2048 gives a Value of 2,048,000.
            return new WindowsAppSize() { Value = estimatedSize * 1000, DisplayValue = StorageHelper.ReadableSize(estimatedSize * 1000) };
        }

        /// <summary>
        /// Parses InstallDate against the accepted formats in Const.Registry.DateFormats. The
        /// culture is invariant, so the result does not depend on the user's locale.
        /// </summary>
        private DateTime? GetDate(RegistryKey appKey)
        {
            var installedDate = RegistryHelper.GetString(appKey, "InstallDate");

            if (installedDate is not null)
            {
                if (DateTime.TryParseExact(installedDate, Const.Registry.DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsedDate))
                {
                    return parsedDate;
                }
            }

            // Returns null for a missing or unparseable value, so LoadByRegistry falls back to a
            // creation date from the file system.
            return null;
        }
    }
}
