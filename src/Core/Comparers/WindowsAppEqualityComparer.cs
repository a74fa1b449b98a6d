using Wintoys.Data.Entities;

namespace Wintoys.Core.Comparers;

/// <summary>
/// Apps are the same when their FullName is, so partial entries that hold only a FullName compare too.
/// </summary>
public class WindowsAppEqualityComparer : IEqualityComparer<WindowsApp>
{
    public bool Equals(WindowsApp x, WindowsApp y) => x?.FullName == y?.FullName;

    public int GetHashCode(WindowsApp app) => app.FullName?.GetHashCode() ?? 0;
}
