/*
 * Controls Windows services by name: listing, start, stop, restart, start-mode and logon changes,
 * and state checks. Start, Stop, Restart and ChangeStartMode also take an array of names.
 */
using Wintoys.Core.Constants;
using Wintoys.Data.Entities;

namespace Wintoys.Utils.Interfaces;

public interface IServiceHelper
{
    Task<List<WindowsService>> Load(CancellationToken token);
    Task Start(string name);
    Task Start(string[] names);
    Task Stop(string name);
    Task Stop(string[] names);
    Task Restart(string name);
    Task Restart(string[] names);
    Task ChangeStartMode(string name, ServiceMode mode);
    Task ChangeStartMode(string[] names, ServiceMode mode);
    /// <summary>
    /// Enable uses Automatic when no mode is given, while Disable takes no mode.
    /// </summary>
    Task Enable(string name, ServiceMode mode = ServiceMode.Automatic);
    Task Disable(string name);
    Task ChangeLogOn(string name, string account);
    /// <summary>
    /// Each check returns a plain bool for one named service.
    /// </summary>
    Task<bool> IsRunning(string name);
    Task<bool> IsDisabled(string name);
    Task<bool> IsManual(string name);
    Task<bool> IsAuto(string name);
    Task<bool> IsLogOnAs(string name, string account);
    Task Search(string name);
}
