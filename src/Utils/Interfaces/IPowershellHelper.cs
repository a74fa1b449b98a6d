/*
 * Returns a nullable PowerShell output collection for restore points.
 */
using System.Management.Automation;

namespace Wintoys.Utils.Interfaces;

public interface IPowershellHelper
{
    Task<PSDataCollection<PSObject>?> CountRestorePoints();
}
