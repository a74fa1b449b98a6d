using System.Globalization;
using System.Runtime.CompilerServices;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Win32;
using Windows.Management.Deployment;
using Wintoys.Core;
using Wintoys.Data.Entities;

// The app's toasts, messenger and the Windows stand-in are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Wintoys.Tests;

internal static class Culture
{
    /// <summary>
    /// Sizes and dates are written the same whatever the machine's language.
    /// </summary>
    [ModuleInitializer]
    internal static void Invariant() => CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
}

/// <summary>
/// Gives each test an empty registry, no packages and no launches.
/// </summary>
public abstract class StandInTest
{
    protected StandInTest()
    {
        RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default).DeleteSubKeyTree("SOFTWARE", false);
        RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default).DeleteSubKeyTree("SYSTEM", false);
        RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default).DeleteSubKeyTree("SOFTWARE", false);

        var packages = new PackageManager();
        foreach (var package in packages.FindPackagesForUserWithPackageTypes(string.Empty, PackageTypes.Main).ToList())
            packages.RemovePackageAsync(package.Id.FullName).Wait();

        Windows.System.Launcher.Launched.Clear();
    }
}

/// <summary>
/// Records the toasts shown while it lives; with close set, closes each as the main window would.
/// </summary>
public sealed class ToastRecorder : IDisposable
{
    private readonly bool Close;

    public List<Toast> Toasts { get; } = [];

    public ToastRecorder(bool close = true)
    {
        Close = close;
        ToastHub.ToastAdded += Add;
    }

    private void Add(Toast toast)
    {
        lock (Toasts) Toasts.Add(toast);
        if (Close)
            ToastHub.Remove(toast);
    }

    public void Dispose() => ToastHub.ToastAdded -= Add;
}

/// <summary>
/// Records the messages of one type sent while it lives.
/// </summary>
public sealed class MessageRecorder<TMessage> : IDisposable where TMessage : class
{
    public List<TMessage> Messages { get; } = [];

    public MessageRecorder() => WeakReferenceMessenger.Default.Register<MessageRecorder<TMessage>, TMessage>(this, (recorder, message) =>
    {
        lock (recorder.Messages) recorder.Messages.Add(message);
    });

    public void Dispose() => WeakReferenceMessenger.Default.UnregisterAll(this);
}
