using System.Security.Principal;

namespace Wintoys.Core.MI;

public static class Queries
{
    /// <summary>
    /// RegistryTreeChangeEvent does not watch HKEY_CURRENT_USER, so the current user's Uninstall key is
    /// named under HKEY_USERS by the user's SID.
    /// </summary>
    public static readonly string CurrentUserRegistryTreeChangedEvent = $"SELECT * FROM RegistryTreeChangeEvent WHERE Hive='HKEY_USERS' AND RootPath='{WindowsIdentity.GetCurrent().User!.Value}\\\\SOFTWARE\\\\Microsoft\\\\Windows\\\\CurrentVersion\\\\Uninstall'";
}
