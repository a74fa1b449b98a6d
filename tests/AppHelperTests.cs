/*
 * Checks AppHelper against this build's in-memory registry and package classes. Each test seeds
 * Uninstall keys and packages, runs one AppHelper action, and then inspects the registry, the
 * installed packages, the toasts or the recorded AppChangeExited messages. Desktop apps are
 * Uninstall subkeys under the machine's native and WOW6432Node keys and under the current user's
 * key. Each test gets its own temporary folder, whose files give the expected sizes and creation
 * times.
 */
using Microsoft.Win32;
using Windows.ApplicationModel;
using Windows.Management.Deployment;
using Windows.System;
using Wintoys.Core.Constants;
using Wintoys.Data.Entities;
using Wintoys.Data.Messages;
using Wintoys.Utils;

namespace Wintoys.Tests;

public class AppHelperTests : StandInTest, IDisposable
{
    /// <summary>
    /// The native Uninstall path, used under both LocalMachine and CurrentUser.
    /// </summary>
    private const string Uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
    /// <summary>
    /// The 32-bit Uninstall path on the machine; SeedMachine puts a second Shared here, and the
    /// first test expects only the native entry's Publisher.
    /// </summary>
    private const string Uninstall32 = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall";

    private readonly AppHelper Apps = new(new RegistryHelper());
    private readonly string Folder = Directory.CreateTempSubdirectory().FullName;

    public void Dispose() => Directory.Delete(Folder, true);

    private static RegistryKey AddDesktopApp(RegistryHive hive, string uninstallKey, string name, params (string Name, object Value)[] values)
    {
        // Each app key is its name in braces, such as Uninstall\{Alpha}; CreateSubKey makes any
        // missing parents.
        RegistryKey key = RegistryKey.OpenBaseKey(hive, RegistryView.Default).CreateSubKey($@"{uninstallKey}\{{{name}}}");
        key.SetValue("DisplayName", name);
        foreach (var (valueName, value) in values)
            key.SetValue(valueName, value);
        return key;
    }

    private static Package AddStoreApp(string name, string installedPath, List<string> data = null, string externalPath = null, bool notAvailable = false, bool hasApp = true)
    {
        var package = new Package()
        {
            DisplayName = name,
            Id = new() { FullName = $"{name}_2.0.1.5_x64__pub", FamilyName = $"{name}_pub", Version = new() { Major = 2, Build = 1, Revision = 5 } },
            InstalledPath = installedPath,
            EffectiveExternalPath = externalPath,
            Status = new() { NotAvailable = notAvailable },
            Data = data,
            HasApp = hasApp
        };
        package.Install();
        return package;
    }

    /// <summary>
    /// One zero-filled file of the given length, so the folder's total size is exactly that many
    /// bytes.
    /// </summary>
    private string FolderWithFile(string name, int bytes)
    {
        string folder = Directory.CreateDirectory(Path.Combine(Folder, name)).FullName;
        File.WriteAllBytes(Path.Combine(folder, "file.bin"), new byte[bytes]);
        return folder;
    }

    /// <summary>
    /// The first test expects these to be left out: Hidden (SystemComponent 1), NoUninstaller (no
    /// UninstallString), Calculator (under SystemApps), Linked (an external path) and Offline (not
    /// available). Service, which has no app entry, is still expected.
    /// </summary>
    private void SeedMachine()
    {
        AddDesktopApp(RegistryHive.LocalMachine, Uninstall, "Alpha", ("UninstallString", "/opt/Alpha/uninstall.exe /S"),
            ("DisplayVersion", "1.2.3"), ("EstimatedSize", 2048), ("InstallDate", "20240115"));
        AddDesktopApp(RegistryHive.LocalMachine, Uninstall, "Shared", ("UninstallString", "/opt/Shared/remove.exe"), ("Publisher", "Native"));
        AddDesktopApp(RegistryHive.LocalMachine, Uninstall, "Hidden", ("UninstallString", "/opt/Hidden/remove.exe"), ("SystemComponent", 1));
        AddDesktopApp(RegistryHive.LocalMachine, Uninstall, "NoUninstaller");
        AddDesktopApp(RegistryHive.LocalMachine, Uninstall32, "Shared", ("UninstallString", "/opt/Shared32/remove.exe"), ("Publisher", "32-bit"));
        AddDesktopApp(RegistryHive.LocalMachine, Uninstall32, "Beta", ("UninstallString", "MsiExec.exe /X{B}"));
        // Gamma has no EstimatedSize or InstallDate; its size and install time are expected from
        // its 3000-byte folder.
        AddDesktopApp(RegistryHive.CurrentUser, Uninstall, "Gamma", ("UninstallString", "/opt/Gamma/remove.exe"), ("InstallLocation", FolderWithFile("Gamma", 3000)));

        AddStoreApp("Paint", FolderWithFile("Paint", 100), data: ["settings.dat"]);
        AddStoreApp("Calculator", @"C:\Windows\SystemApps\Calculator");
        AddStoreApp("Linked", "/opt/Linked", externalPath: "/mnt/Linked");
        AddStoreApp("Offline", "/opt/Offline", notAvailable: true);
        AddStoreApp("Service", "/opt/Service", hasApp: false);
    }

    /// <summary>
    /// Loads afresh on each call; Single throws unless exactly one app has the name.
    /// </summary>
    private async Task<WindowsApp> LoadApp(string name) => (await Apps.Load(CancellationToken.None)).Single(app => app.DisplayName == name);

    /// <summary>
    /// Here a package has a resource group only between a launch of its entry and a terminate.
    /// </summary>
    private static async Task<bool> IsRunning(WindowsApp app) =>
        (await AppDiagnosticInfo.RequestInfoForPackageAsync(app.FamilyName)).Any(info => info.GetResourceGroups().Count > 0);

    [Fact]
    public async Task Load_lists_desktop_apps_of_the_three_keys_once_and_the_store_apps()
    {
        SeedMachine();

        List<WindowsApp> apps = await Apps.Load(CancellationToken.None);

        // Shared appears once, although both the native key and the WOW6432Node key hold it.
        Assert.Equal(["Alpha", "Beta", "Gamma", "Paint", "Service", "Shared"], apps.Select(app => app.DisplayName).Order());

        WindowsApp alpha = apps.Single(app => app.DisplayName == "Alpha");
        Assert.Equal((WindowsAppType.Win32, "1.2.3.0", 2_048_000L, "/opt/Alpha"), (alpha.Type, alpha.Version.DisplayValue, alpha.Size.Value, alpha.InstallPath));
        Assert.Equal(new DateTime(2024, 1, 15), alpha.Installed);
        Assert.Equal("Native", apps.Single(app => app.DisplayName == "Shared").Publisher);

        WindowsApp gamma = apps.Single(app => app.DisplayName == "Gamma");
        // 3000 / 1024 is about 2.93, which is shown to one decimal as 2.9 KB.
        Assert.Equal((RegistryHive.CurrentUser, 3000L, "2.9 KB"), (gamma.Hive, gamma.Size.Value, gamma.Size.DisplayValue));
        Assert.Equal(Directory.GetCreationTime(gamma.InstallPath), gamma.Installed);

        WindowsApp paint = apps.Single(app => app.DisplayName == "Paint");
        Assert.Equal((WindowsAppType.Store, "2.0.1.5", 100L, true), (paint.Type, paint.Version.DisplayValue, paint.Size.Value, paint.HasEntry));
    }

    [Fact]
    public async Task Count_agrees_with_Load()
    {
        SeedMachine();

        Assert.Equal((await Apps.Load(CancellationToken.None)).Count, await Apps.Count());
    }

    [Fact]
    public async Task Safe_mode_lists_and_counts_nothing()
    {
        SeedMachine();
        // OptionValue 1 makes OS.InSafeMode true.
        RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default)
            .CreateSubKey(@"SYSTEM\CurrentControlSet\Control\SafeBoot\Option").SetValue("OptionValue", 1);

        Assert.Empty(await Apps.Load(CancellationToken.None));
        Assert.Equal(0, await Apps.Count());
    }

    [Fact]
    public async Task Open_launches_a_store_app_and_reports_a_gone_one_as_not_found()
    {
        SeedMachine();
        WindowsApp paint = await LoadApp("Paint");
        using var exited = new MessageRecorder<AppChangeExited>();

        await Apps.Open(paint);
        Assert.True(await IsRunning(paint));
        // Service has no app entry; its message is still expected to have NotFound set to false.
        await Apps.Open(await LoadApp("Service"));
        // Once the package is gone, Open on the held Paint is expected to report NotFound.
        await new PackageManager().RemovePackageAsync(paint.FullName);
        await Apps.Open(paint);

        Assert.Equal([("Paint", false), ("Service", false), ("Paint", true)], exited.Messages.Select(message => (message.Value.DisplayName, message.Value.NotFound)));
    }

    [Fact]
    public async Task Close_terminates_a_running_store_app_and_warns_when_it_is_not_running()
    {
        SeedMachine();
        WindowsApp paint = await LoadApp("Paint");
        await Apps.Open(paint);
        using var toasts = new ToastRecorder();

        await Apps.Close(paint);
        Assert.False(await IsRunning(paint));
        // Nothing runs now, so this Close is expected to warn rather than succeed.
        await Apps.Close(paint);

        Assert.Equal([(ToastSeverity.Success, "Paint was closed."), (ToastSeverity.Warning, "Paint is not running.")],
            toasts.Toasts.Select(toast => (toast.Severity, toast.Message)));
    }

    [Fact]
    public async Task Search_hands_the_launcher_the_escaped_name()
    {
        await Apps.Search(new WindowsApp() { DisplayName = "Paint & Co" });

        // The query escapes the space as %20 and the ampersand as %26.
        Assert.Equal("https://www.google.com/search?q=Paint%20%26%20Co", Launcher.Launched.Single().AbsoluteUri);
    }

    [Fact]
    public async Task Reset_clears_a_stopped_store_app_warns_without_data_and_refuses_a_running_one()
    {
        SeedMachine();
        // Notes has no Data, and CreateForPackageFamily in this build throws for such a package; a
        // warning toast is expected, not an error.
        AddStoreApp("Notes", FolderWithFile("Notes", 1));
        WindowsApp paint = await LoadApp("Paint");
        using var toasts = new ToastRecorder();

        await Apps.Reset(paint);
        Assert.Empty(new PackageManager().FindPackageForUser(string.Empty, paint.FullName).Data);
        await Apps.Reset(await LoadApp("Notes"));
        // Relaunched so that the next Reset meets a running app and is refused.
        await Apps.Open(paint);
        await Apps.Reset(paint);

        Assert.Equal([(ToastSeverity.Success, "Paint was reset."), (ToastSeverity.Warning, "Notes has no data to reset."), (ToastSeverity.Warning, "Paint is running. Close it first.")],
            toasts.Toasts.Select(toast => (toast.Severity, toast.Message)));
    }

    [Fact]
    public async Task Uninstall_of_a_desktop_app_whose_uninstaller_is_gone_removes_its_key()
    {
        SeedMachine();
        using var exited = new MessageRecorder<AppChangeExited>();

        // /opt/Alpha/uninstall.exe does not exist, so the expected outcome is a deleted key and
        // Uninstalled set to true.
        await Apps.Uninstall(await LoadApp("Alpha"));

        Assert.Null(RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default).OpenSubKey($@"{Uninstall}\{{Alpha}}"));
        Assert.True(exited.Messages.Single().Value.Uninstalled);
    }

    [Fact]
    public async Task Uninstall_of_a_desktop_app_starts_its_uninstaller_and_keeps_the_key()
    {
        // The folder name holds a space, so only a split after .exe, and not at the first space,
        // runs the script with /S alone.
        string uninstaller = Path.Combine(Directory.CreateDirectory(Path.Combine(Folder, "My App")).FullName, "uninstall.exe");
        string ran = Path.Combine(Folder, "ran.txt");
        // The .exe is a shell script that writes its arguments to ran.txt; SetUnixFileMode makes
        // it executable.
        File.WriteAllText(uninstaller, $"#!/bin/sh\necho \"$@\" > '{ran}'\n");
        File.SetUnixFileMode(uninstaller, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        AddDesktopApp(RegistryHive.CurrentUser, Uninstall, "Delta", ("UninstallString", $"{uninstaller} /S"));
        using var exited = new MessageRecorder<AppChangeExited>();

        await Apps.Uninstall(await LoadApp("Delta"));

        // The script may finish after Uninstall returns, so the test polls up to 50 times at 100
        // ms, five seconds in all.
        for (int wait = 0; wait < 50 && !File.Exists(ran); wait++)
            await Task.Delay(100);
        Assert.Equal("/S", File.ReadAllText(ran).Trim());
        // A started uninstaller leaves the key in place and reports Uninstalled as false, unlike
        // the missing uninstaller in the test above.
        Assert.NotNull(RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default).OpenSubKey($@"{Uninstall}\{{Delta}}"));
        Assert.False(exited.Messages.Single().Value.Uninstalled);
    }

    [Fact]
    public async Task Uninstall_of_a_store_app_removes_its_package()
    {
        SeedMachine();
        WindowsApp paint = await LoadApp("Paint");
        using var exited = new MessageRecorder<AppChangeExited>();

        await Apps.Uninstall(paint);

        // Uninstall is expected to remove the package from the installed list.
        Assert.Null(new PackageManager().FindPackageForUser(string.Empty, paint.FullName));
        Assert.True(exited.Messages.Single().Value.Uninstalled);
    }
}
