/*
 * Accesses power plans by Guid, checks whether a plan exists by PowerPlanType, and writes a
 * battery report, which reports its outcome as a bool.
 */
using Wintoys.Core.Constants;
using Wintoys.Data.Entities;

namespace Wintoys.Utils.Interfaces;

public interface IPowerManager
{
    Task<PowerPlan> GetActive();
    Task<List<PowerPlan>> GetAll();
    Task<bool> Exists(PowerPlanType type);
    Task Activate(Guid guid);
    Task Add(Guid guid);
    Task<bool> BatteryReport(string output);
}
