/*
 * Lists Windows Update modes from Default to Disabled, each with a Description key. IHealthHelper
 * sets one and reads it back as a nullable value.
 */
using System.ComponentModel;

namespace Wintoys.Core.Constants;

public enum WindowsUpdateType
{
    [Description("shared/default")]
    Default,
    [Description("shared/security")]
    Security,
    [Description("shared/manually")]
    Manually,
    [Description("shared/disabled")]
    Disabled
}
