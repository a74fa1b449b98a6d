// Stands in for the Windows app package APIs on builds that are not on Windows; not part of the app.
// Installed packages live in memory; the catalog reports their install and removal.
using Windows.ApplicationModel.Core;
using Windows.Foundation;

namespace Windows.ApplicationModel
{
    public class Package
    {
        internal static readonly List<Package> Installed = [];

        /// <summary>
        /// A fixed package; the real Package.Current describes the calling app's own package.
        /// </summary>
        public static Package Current { get; } = new() { DisplayName = "This app", Id = new() { FullName = "ThisApp_1.0.0.0_x64__standin", FamilyName = "ThisApp_standin" } };

        public string DisplayName { get; init; }
        public string PublisherDisplayName { get; init; }
        public PackageId Id { get; init; }
        public DateTimeOffset InstalledDate { get; init; }
        public string InstalledPath { get; init; }
        public string EffectiveExternalPath { get; init; }
        public PackageStatus Status { get; init; } = new();

        /// <summary>Setup member: whether the package has an app that the Start menu lists.</summary>
        public bool HasApp { get; init; } = true;

        /// <summary>Setup member: the files of the package's data folder; null when it has none.</summary>
        public List<string> Data { get; init; }

        internal bool Running { get; set; }

        public IReadOnlyList<AppListEntry> GetAppListEntries() => HasApp ? [new AppListEntry(this)] : [];

        public Task<IReadOnlyList<AppListEntry>> GetAppListEntriesAsync() => Task.FromResult(GetAppListEntries());

        /// <summary>Setup member: installs the package, which the open catalogs report.</summary>
        public void Install()
        {
            lock (Installed) Installed.Add(this);
            PackageCatalog.Report(installing: true);
        }

        internal void Remove()
        {
            lock (Installed) Installed.Remove(this);
            PackageCatalog.Report(installing: false);
        }

        internal static Package Find(Func<Package, bool> match)
        {
            lock (Installed) return Installed.FirstOrDefault(match);
        }
    }

    public class PackageId
    {
        public string FullName { get; init; }
        public string FamilyName { get; init; }
        public PackageVersion Version { get; init; }
    }

    public struct PackageVersion
    {
        public ushort Major;
        public ushort Minor;
        public ushort Build;
        public ushort Revision;
    }

    public class PackageStatus
    {
        public bool NotAvailable { get; init; }
    }

    public class PackageCatalog
    {
        private static readonly List<PackageCatalog> Opened = [];

        public event TypedEventHandler<PackageCatalog, PackageInstallingEventArgs> PackageInstalling;
        public event TypedEventHandler<PackageCatalog, PackageUninstallingEventArgs> PackageUninstalling;

        public static PackageCatalog OpenForCurrentUser()
        {
            var catalog = new PackageCatalog();
            lock (Opened) Opened.Add(catalog);
            return catalog;
        }

        /// <summary>Each change is reported as in progress, then as complete.</summary>
        internal static void Report(bool installing)
        {
            PackageCatalog[] catalogs;
            lock (Opened) catalogs = [.. Opened];
            foreach (bool complete in new[] { false, true })
            {
                foreach (PackageCatalog catalog in catalogs)
                {
                    if (installing)
                        catalog.PackageInstalling?.Invoke(catalog, new PackageInstallingEventArgs(complete));
                    else
                        catalog.PackageUninstalling?.Invoke(catalog, new PackageUninstallingEventArgs(complete));
                }
            }
        }
    }

    public class PackageInstallingEventArgs(bool isComplete)
    {
        public bool IsComplete { get; } = isComplete;
    }

    public class PackageUninstallingEventArgs(bool isComplete)
    {
        public bool IsComplete { get; } = isComplete;
    }
}

namespace Windows.ApplicationModel.Core
{
    public class AppListEntry(Package package)
    {
        /// <summary>
        /// Only marks the package running and reports success; the real LaunchAsync starts the app.
        /// </summary>
        public Task<bool> LaunchAsync()
        {
            package.Running = true;
            return Task.FromResult(true);
        }
    }
}

namespace Windows.Management.Deployment
{
    using Windows.ApplicationModel;

    public enum PackageTypes
    {
        None = 0,
        Main = 1
    }

    public class PackageManager
    {
        /// <summary>
        /// Ignores userSecurityId and searches every installed package; the real method looks only
        /// at the named user's packages.
        /// </summary>
        public Package FindPackageForUser(string userSecurityId, string packageFullName) => Package.Find(p => p.Id.FullName == packageFullName);

        /// <summary>
        /// Returns every installed package whatever the arguments; the real call filters by user
        /// and by packageTypes.
        /// </summary>
        public IEnumerable<Package> FindPackagesForUserWithPackageTypes(string userSecurityId, PackageTypes packageTypes)
        {
            lock (Package.Installed) return [.. Package.Installed];
        }

        public Task RemovePackageAsync(string packageFullName)
        {
            Package package = FindPackageForUser(string.Empty, packageFullName) ?? throw new ArgumentException($"The package {packageFullName} is not installed.");
            package.Remove();
            return Task.CompletedTask;
        }
    }
}

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}
