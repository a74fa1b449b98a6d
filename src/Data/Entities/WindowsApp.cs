/*
 * Describes an installed app: names, publisher, install date, install and uninstall paths, a
 * RegistryHive and Key string, its type, and separate version and size objects. The version keeps
 * each part as a string beside a display string, and the size pairs a numeric value with its
 * display text.
 */
using System;
using Microsoft.Win32;
using Wintoys.Core.Constants;

namespace Wintoys.Data.Entities
{
    public class WindowsApp()
    {
        public string DisplayName { get; set; }
        public string FullName { get; set; }
        public string FamilyName { get; set; }
        public string Publisher { get; set; }
        public DateTime? Installed { get; set; }
        public string InstallPath { get; set; }
        public string UninstallPath { get; set; }
        public RegistryHive Hive { get; set; }
        public string Key { get; set; }
        public WindowsAppType Type { get; set; }
        public WindowsAppVersion Version { get; set; }
        public WindowsAppSize Size { get; set; }
        public bool HasEntry { get; set; }
    }

    public class WindowsAppSize()
    {
        public long Value { get; set; }
        public string DisplayValue { get; set; }
    }

    public class WindowsAppVersion()
    {
        public string Major { get; set; }
        public string Minor { get; set; }
        public string Build { get; set; }
        public string Revision { get; set; }
        public string DisplayValue { get; set; }
    }
}
