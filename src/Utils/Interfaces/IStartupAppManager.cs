/*
 * Manages startup apps: list, search, copy, enable, disable and delete by WindowsStartupApp, add
 * by name and target, and read the last boot time as a string.
 */
using Wintoys.Data.Entities;

namespace Wintoys.Utils.Interfaces;

public interface IStartupAppManager
{
    Task<List<WindowsStartupApp>> GetAll();

    Task Search(WindowsStartupApp app);

    Task Copy(WindowsStartupApp app);

    Task Enable(WindowsStartupApp app);

    Task Disable(WindowsStartupApp app);

    Task Add(string name, string target);

    Task Delete(WindowsStartupApp app);

    Task<string> LastBootTime();
}
