/*
 * Hands out the app's view models through static properties, so callers never construct them
 * themselves. Two patterns sit side by side. Welcome, Home, Apps, Services, Boost, Health,
 * RepairWindows, Cleanup and Tweaks are built on first read, kept in static fields and returned as
 * the same object on every later read, so their state lasts for the whole process. The remaining
 * properties build a new instance on every read and keep nothing.
 */
namespace Wintoys.ViewModels;

public class ViewModelLocator
{
    /// <summary>
    /// Stays null until Welcome is first read; from then on it holds the single instance for the
    /// rest of the process.
    /// </summary>
    static WelcomeViewModel? welcomeViewModel;

    public static WelcomeViewModel Welcome
    {
        get
        {
            // On the first read the instance is created and stored, and later reads skip this
            // branch. The cached getters below follow the same steps.
            if (welcomeViewModel == null)
            {
                welcomeViewModel = new WelcomeViewModel();
                return welcomeViewModel;
            }
            else
            {
                return welcomeViewModel;
            }
        }
    }

    static HomeViewModel? homeViewModel;

    public static HomeViewModel Home
    {
        get
        {
            if (homeViewModel == null)
            {
                homeViewModel = new HomeViewModel();
                return homeViewModel;
            }
            else
            {
                return homeViewModel;
            }
        }
    }

    static AppsViewModel? appsViewModel;

    public static AppsViewModel Apps
    {
        get
        {
            if (appsViewModel == null)
            {
                appsViewModel = new AppsViewModel();
                return appsViewModel;
            }
            else
            {
                return appsViewModel;
            }
        }
    }

    static ServicesViewModel? servicesViewModel;
    public static ServicesViewModel Services
    {
        get
        {
            if (servicesViewModel == null)
            {
                servicesViewModel = new ServicesViewModel();
                return servicesViewModel;
            }
            else
            {
                return servicesViewModel;
            }
        }
    }

    static BoostViewModel? boostViewModel;
    public static BoostViewModel Boost
    {
        get
        {
            if (boostViewModel == null)
            {
                boostViewModel = new BoostViewModel();
                return boostViewModel;
            }
            else
            {
                return boostViewModel;
            }
        }
    }

    /// <summary>
    /// Unlike the cached properties, each read of these builds a new object, so two reads give two
    /// separate instances and no state carries over between them.
    /// </summary>
    public static StartupAppsViewModel StartupApps => new();
    public static VisualSettingsViewModel VisualSettings => new();
    public static GamingSettingsViewModel GamingSettings => new();

    static HealthViewModel? healthViewModel;
    public static HealthViewModel Health
    {
        get
        {
            if (healthViewModel == null)
            {
                healthViewModel = new HealthViewModel();
                return healthViewModel;
            }
            else
            {
                return healthViewModel;
            }
        }
    }

    static RepairWindowsViewModel? repairWindowsViewModel;
    public static RepairWindowsViewModel RepairWindows
    {
        get
        {
            if (repairWindowsViewModel == null)
            {
                repairWindowsViewModel = new RepairWindowsViewModel();
                return repairWindowsViewModel;
            }
            else
            {
                return repairWindowsViewModel;
            }
        }
    }

    static CleanupViewModel? cleanupViewModel;
    public static CleanupViewModel Cleanup
    {
        get
        {
            if (cleanupViewModel == null)
            {
                cleanupViewModel = new CleanupViewModel();
                return cleanupViewModel;
            }
            else
            {
                return cleanupViewModel;
            }
        }
    }

    /// <summary>
    /// Junk is rebuilt on every read, while Cleanup above is cached, so values held in Junk do not
    /// survive a second read.
    /// </summary>
    public static JunkViewModel Junk => new();

    /// <summary>
    /// The explicit null gives the same starting value as the other cache fields, which are null by
    /// default.
    /// </summary>
    static TweaksViewModel? tweaksViewModel = null;
    public static TweaksViewModel Tweaks
    {
        get
        {
            if (tweaksViewModel == null)
            {
                tweaksViewModel = new TweaksViewModel();
                return tweaksViewModel;
            }
            else
            {
                return tweaksViewModel;
            }
        }
    }

    public static DesktopViewModel Desktop => new();
    public static StartMenuViewModel StartMenu => new();
    public static FileExplorerViewModel FileExplorer => new();
    public static PrivacyViewModel Privacy => new();
    public static AdsViewModel Ads => new();
    /// <summary>
    /// Inside this class, an unqualified System now names this property rather than the System
    /// namespace.
    /// </summary>
    public static SystemViewModel System => new();
    public static SettingsViewModel Settings => new();
}
