using System.Globalization;
using System.Text.Json;

namespace Wintoys.Strings;

/// <summary>
/// Looks up texts by path key, such as "toast/apps/terminated", in the English strings file shipped
/// beside the app. A key that the file lacks comes back as itself.
/// </summary>
public static class Translations
{
    private static readonly Dictionary<string, string> Texts =
        JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Strings", "en-US.json")));

    public static string Get(string key, params object[] args)
    {
        string text = Texts.GetValueOrDefault(key, key);

        return args.Length == 0 ? text : string.Format(CultureInfo.CurrentCulture, text, args);
    }
}
