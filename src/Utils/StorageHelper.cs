using System.Globalization;
using Wintoys.Core.Constants;

namespace Wintoys.Utils;

public static class StorageHelper
{
    /// <summary>
    /// Splits a command line into its program and its arguments. Quotes are stripped and environment
    /// variables expanded, and a bare program name is looked up on the search path.
    /// </summary>
    public static (string path, string arguments) SplitPath(string command)
    {
        (string path, string arguments) = Split(command);

        if (path.Length > 0 && Path.GetFileName(path) == path)
        {
            path = (Environment.GetEnvironmentVariable("PATH") ?? string.Empty)
                .Split(Path.PathSeparator, StringSplitOptions.RemoveEmptyEntries)
                .Select(folder => Path.Combine(folder, path))
                .FirstOrDefault(File.Exists) ?? path;
        }

        return (path, arguments);
    }

    /// <summary>
    /// Cleans an install location or an uninstall command into a path. With folder set, a path to a
    /// program gives the folder that holds it. A bare program name has no folder and gives null.
    /// </summary>
    public static string NormalizePath(string path, bool folder)
    {
        if (string.IsNullOrWhiteSpace(path))
            return null;

        string clean = Split(path).path;

        if (folder && (File.Exists(clean) || clean.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)))
            clean = Path.GetDirectoryName(clean);

        clean = clean?.TrimEnd('\\', '/');

        return string.IsNullOrEmpty(clean) || !Path.IsPathRooted(clean) ? null : clean;
    }

    public static DateTime? GetCreationDate(string path)
    {
        if (File.Exists(path))
            return File.GetCreationTime(path);

        if (Directory.Exists(path))
            return Directory.GetCreationTime(path);

        return null;
    }

    /// <summary>
    /// Bytes of all files under the folder, hidden and system ones too; 0 when it is missing.
    /// </summary>
    public static long GetSize(string folder)
    {
        if (!Directory.Exists(folder))
            return 0;

        var options = new EnumerationOptions() { RecurseSubdirectories = true, IgnoreInaccessible = true, AttributesToSkip = 0 };

        return new DirectoryInfo(folder).EnumerateFiles("*", options).Sum(file => file.Length);
    }

    /// <summary>
    /// Steps by 1024 from bytes up to the largest SizeUnit, such as "12.3 MB".
    /// </summary>
    public static string ReadableSize(long bytes)
    {
        double size = bytes;
        var unit = SizeUnit.B;

        while (Math.Abs(size) >= 1024 && unit < SizeUnit.TB)
        {
            size /= 1024;
            unit++;
        }

        return string.Format(CultureInfo.CurrentCulture, "{0:0.#} {1}", size, unit);
    }

    /// <summary>
    /// A quoted program ends at its closing quote. An unquoted one ends after ".exe" where the command
    /// names one, since such paths often hold spaces, and at the first space otherwise.
    /// </summary>
    private static (string path, string arguments) Split(string command)
    {
        command = Environment.ExpandEnvironmentVariables(command ?? string.Empty).Trim();

        int end;

        if (command.StartsWith('"'))
        {
            end = command.IndexOf('"', 1);
            end = end < 0 ? command.Length : end + 1;
        }
        else
        {
            end = command.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            end = end < 0 ? command.IndexOf(' ') : end + ".exe".Length;
            end = end < 0 ? command.Length : end;
        }

        return (command[..end].Trim('"').Trim(), command[end..].Trim());
    }
}
