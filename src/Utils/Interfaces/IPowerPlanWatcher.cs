/*
 * Defines a power plan watcher that only starts and stops and has no pause.
 */
namespace Wintoys.Utils.Interfaces;

public interface IPowerPlanWatcher
{
    Task Start();
    Task Stop();
}
