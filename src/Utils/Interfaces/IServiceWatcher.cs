/*
 * Defines a service watcher that only starts and stops and has no pause.
 */
namespace Wintoys.Utils.Interfaces;

public interface IServiceWatcher
{
    Task Start();
    Task Stop();
}
