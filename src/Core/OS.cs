using Microsoft.Win32;
using Wintoys.Utils;

namespace Wintoys.Core;

public static class OS
{
    private static readonly RegistryHelper RegistryHelper = new();

    /// <summary>
    /// Windows writes the SafeBoot option only for a boot in safe mode, and removes it on a normal boot.
    /// </summary>
    public static bool InSafeMode
    {
        get
        {
            using RegistryKey machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
            using RegistryKey option = machine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\SafeBoot\Option");

            return option is not null && RegistryHelper.GetNumber(option, "OptionValue") > 0;
        }
    }
}
