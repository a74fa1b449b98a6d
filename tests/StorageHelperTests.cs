/*
 * Checks StorageHelper's parsing of uninstall command lines into program and arguments. It also
 * checks folder extraction and byte formatting. SplitPath must keep spaces inside quoted or
 * unquoted paths, expand environment variables and resolve a bare program name through PATH.
 */
using Wintoys.Utils;

namespace Wintoys.Tests;

public class StorageHelperTests
{
    /// <summary>
    /// The second case has no quotes yet keeps "My App" whole, so the split is not at the first
    /// space. The third expands %SPLIT_TEST_ROOT% to /srv and gives empty arguments.
    /// </summary>
    [Theory]
    [InlineData("\"/opt/My App/unins000.exe\" /SILENT", "/opt/My App/unins000.exe", "/SILENT")]
    [InlineData("/opt/My App/uninstall.exe /S /norestart", "/opt/My App/uninstall.exe", "/S /norestart")]
    [InlineData("%SPLIT_TEST_ROOT%/bin/remove", "/srv/bin/remove", "")]
    public void SplitPath_separates_the_program_from_its_arguments(string command, string path, string arguments)
    {
        Environment.SetEnvironmentVariable("SPLIT_TEST_ROOT", "/srv");

        Assert.Equal((path, arguments), StorageHelper.SplitPath(command));
    }

    [Fact]
    public void SplitPath_finds_a_bare_program_name_on_the_search_path()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        string searchPath = Environment.GetEnvironmentVariable("PATH");
        File.WriteAllText(Path.Combine(folder, "MsiExec.exe"), string.Empty);
        try
        {
            // The missing /nowhere entry comes first, so the lookup must skip it and return the
            // full path in the temporary folder.
            Environment.SetEnvironmentVariable("PATH", "/nowhere" + Path.PathSeparator + folder + Path.PathSeparator + searchPath);

            Assert.Equal((Path.Combine(folder, "MsiExec.exe"), "/X{1234}"), StorageHelper.SplitPath("MsiExec.exe /X{1234}"));
        }
        finally
        {
            // Restoring PATH and deleting the folder in finally keeps a failed assertion from
            // leaking them into other tests.
            Environment.SetEnvironmentVariable("PATH", searchPath);
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// A quoted folder loses its trailing slash, a quoted program gives its folder, and a bare
    /// program name gives null.
    /// </summary>
    [Theory]
    [InlineData("\"/opt/App/\"", "/opt/App")]
    [InlineData("\"/opt/App/uninst.exe\" /S", "/opt/App")]
    [InlineData("MsiExec.exe /X{1234}", null)]
    public void NormalizePath_gives_the_folder(string path, string folder)
    {
        Assert.Equal(folder, StorageHelper.NormalizePath(path, true));
    }

    /// <summary>
    /// 1536 bytes is 1.5 KB. Terabytes is the top unit, so 2^50 bytes stays at 1024 TB.
    /// </summary>
    [Theory]
    [InlineData(1023, "1023 B")]
    [InlineData(1024, "1 KB")]
    [InlineData(1536, "1.5 KB")]
    [InlineData(1L << 20, "1 MB")]
    [InlineData(1L << 40, "1 TB")]
    [InlineData(1L << 50, "1024 TB")]
    public void ReadableSize_steps_by_1024_up_to_terabytes(long bytes, string text)
    {
        Assert.Equal(text, StorageHelper.ReadableSize(bytes));
    }
}
