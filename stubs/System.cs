// Stands in for the Windows app diagnostics, launcher, app data and identity APIs on builds that are
// not on Windows; not part of the app. A package's app runs once its entry is launched and stops once
// its resource group is terminated; it has no real process.
using Windows.ApplicationModel;

namespace Windows.System
{
    public class AppDiagnosticInfo
    {
        private readonly Package Package;

        private AppDiagnosticInfo(Package package) => Package = package;

        public static Task<IList<AppDiagnosticInfo>> RequestInfoForPackageAsync(string packageFamilyName)
        {
            Package package = Package.Find(p => p.Id.FamilyName == packageFamilyName);
            IList<AppDiagnosticInfo> infos = package is null ? [] : [new AppDiagnosticInfo(package)];
            return Task.FromResult(infos);
        }

        public IList<AppResourceGroupInfo> GetResourceGroups() => Package.Running ? [new AppResourceGroupInfo(Package)] : [];
    }

    public class AppResourceGroupInfo
    {
        private readonly Package Package;

        internal AppResourceGroupInfo(Package package) => Package = package;

        public AppResourceGroupStateReport GetStateReport() => new(Package.Running ? AppResourceGroupExecutionState.Running : AppResourceGroupExecutionState.NotRunning);

        public IList<Diagnostics.ProcessDiagnosticInfo> GetProcessDiagnosticInfos() => [];

        public Task StartTerminateAsync()
        {
            Package.Running = false;
            return Task.CompletedTask;
        }
    }

    public class AppResourceGroupStateReport(AppResourceGroupExecutionState executionState)
    {
        public AppResourceGroupExecutionState ExecutionState { get; } = executionState;
    }

    public enum AppResourceGroupExecutionState
    {
        Unknown,
        Running,
        Suspending,
        Suspended,
        NotRunning
    }

    public static class Launcher
    {
        /// <summary>Inspection member: every URI handed to the launcher, in order.</summary>
        public static List<Uri> Launched { get; } = [];

        public static Task<bool> LaunchUriAsync(Uri uri)
        {
            lock (Launched) Launched.Add(uri);
            return Task.FromResult(true);
        }
    }
}

namespace Windows.System.Diagnostics
{
    public class ProcessDiagnosticInfo
    {
        public uint ProcessId { get; init; }
    }
}

namespace Windows.Management.Core
{
    using Windows.Storage;

    public static class ApplicationDataManager
    {
        public static ApplicationData CreateForPackageFamily(string packageFamilyName)
        {
            Package package = Package.Find(p => p.Id.FamilyName == packageFamilyName);
            if (package?.Data is null)
                throw new FileNotFoundException($"No application data for {packageFamilyName}.");
            return new ApplicationData(package.Data);
        }
    }
}

namespace Windows.Storage
{
    public class ApplicationData
    {
        private readonly List<string> Files;

        internal ApplicationData(List<string> files) => Files = files;

        public Task ClearAsync()
        {
            lock (Files) Files.Clear();
            return Task.CompletedTask;
        }
    }
}

namespace System.Security.Principal
{
    /// <summary>The signed-in user, always the same local account here.</summary>
    public class WindowsIdentity
    {
        public SecurityIdentifier User { get; } = new("S-1-5-21-1000-1000-1000-1001");

        public static WindowsIdentity GetCurrent() => new();
    }

    public class SecurityIdentifier(string value)
    {
        public string Value { get; } = value;
    }
}
