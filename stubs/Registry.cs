// Stands in for the Windows registry on builds that are not on Windows; not part of the app.
// Keys and values live in memory, with case-insensitive names and backslash paths.
namespace Microsoft.Win32;

public enum RegistryHive
{
    CurrentUser = unchecked((int)0x80000001),
    LocalMachine = unchecked((int)0x80000002)
}

public enum RegistryView
{
    Default = 0
}

public sealed class RegistryKey : IDisposable
{
    private static readonly Dictionary<RegistryHive, RegistryKey> Hives = [];
    private readonly Dictionary<string, RegistryKey> SubKeys = new(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, object> Values = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Ignores view, so there is one tree per hive; the real call can open the 32-bit or the 64-bit
    /// view.
    /// </summary>
    public static RegistryKey OpenBaseKey(RegistryHive hive, RegistryView view)
    {
        lock (Hives)
        {
            if (!Hives.TryGetValue(hive, out RegistryKey key))
                Hives[hive] = key = new RegistryKey();
            return key;
        }
    }

    public RegistryKey OpenSubKey(string name) => Walk(name, false);

    /// <summary>Setup member: opens the key, creating it and its parents where missing.</summary>
    public RegistryKey CreateSubKey(string name) => Walk(name, true);

    public string[] GetSubKeyNames()
    {
        lock (Hives) return [.. SubKeys.Keys];
    }

    public object GetValue(string name)
    {
        lock (Hives) return Values.GetValueOrDefault(name);
    }

    /// <summary>Setup member: writes a value.</summary>
    public void SetValue(string name, object value)
    {
        lock (Hives) Values[name] = value;
    }

    public void DeleteSubKeyTree(string subkey, bool throwOnMissingSubKey)
    {
        int last = subkey.LastIndexOf('\\');
        RegistryKey parent = last < 0 ? this : Walk(subkey[..last], false);
        lock (Hives)
        {
            if ((parent is null || !parent.SubKeys.Remove(subkey[(last + 1)..])) && throwOnMissingSubKey)
                throw new ArgumentException($"Cannot delete a subkey tree because the subkey does not exist: {subkey}");
        }
    }

    /// <summary>
    /// Does nothing, so a key stays usable after disposal, unlike the real RegistryKey, which
    /// closes its handle.
    /// </summary>
    public void Dispose() { }

    private RegistryKey Walk(string path, bool create)
    {
        lock (Hives)
        {
            RegistryKey key = this;
            foreach (string part in path.Split('\\', StringSplitOptions.RemoveEmptyEntries))
            {
                if (!key.SubKeys.TryGetValue(part, out RegistryKey next))
                {
                    if (!create)
                        return null;
                    key.SubKeys[part] = next = new RegistryKey();
                }
                key = next;
            }
            return key;
        }
    }
}
