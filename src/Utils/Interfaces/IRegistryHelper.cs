/*
 * Reads a named value from a RegistryKey as a given type. Boolean and number reads are nullable,
 * but string and binary reads are not.
 */
using Microsoft.Win32;

namespace Wintoys.Utils.Interfaces;

public interface IRegistryHelper
{
    string GetString(RegistryKey key, string keyName);
    bool? GetBoolean(RegistryKey key, string keyName);
    byte[] GetBinary(RegistryKey key, string keyName);
    int? GetNumber(RegistryKey key, string keyName);
}
