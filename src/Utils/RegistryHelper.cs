/*
 * Reads typed values from an open registry key, giving null where the value is missing or of
 * another form. GetBoolean goes through GetNumber, so a DWORD or a numeric string reads false for
 * 0 and true for any other number.
 */
using System.Globalization;
using Microsoft.Win32;
using Wintoys.Utils.Interfaces;

namespace Wintoys.Utils;

public class RegistryHelper : IRegistryHelper
{
    public string GetString(RegistryKey key, string keyName)
    {
        // Any stored type becomes invariant-culture text, so a DWORD of 5 gives "5".
        return key.GetValue(keyName) is object value ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
    }

    public bool? GetBoolean(RegistryKey key, string keyName)
    {
        return GetNumber(key, keyName) is int number ? number != 0 : null;
    }

    public byte[] GetBinary(RegistryKey key, string keyName)
    {
        return key.GetValue(keyName) as byte[];
    }

    /// <summary>
    /// Reads a DWORD, or a string that holds a whole number.
    /// </summary>
    public int? GetNumber(RegistryKey key, string keyName)
    {
        return key.GetValue(keyName) switch
        {
            int number => number,
            string text when int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) => number,
            _ => null
        };
    }
}
