/*
 * Defines the lifecycle of an app watcher: Start, Pause, Resume and Stop, all asynchronous.
 */
namespace Wintoys.Utils.Interfaces;

public interface IAppWatcher
{
    Task Start();
    Task Pause();
    Task Resume();
    Task Stop();
}
