/*
 * Covers operations on installed Windows apps. Load builds the list and can be cancelled through a
 * token, and each other action takes a single WindowsApp.
 */
using Wintoys.Data.Entities;

namespace Wintoys.Utils.Interfaces;

public interface IAppHelper
{
    Task<List<WindowsApp>> Load(CancellationToken token);
    Task Open(WindowsApp app);
    Task Close(WindowsApp app);
    Task Search(WindowsApp app);
    Task Reset(WindowsApp app);
    Task Uninstall(WindowsApp app);
    Task<int> Count();
}
