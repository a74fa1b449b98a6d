/*
 * Lists service start modes from Boot to Disabled, each carrying a slash-separated key in its
 * Description attribute.
 */
using System.ComponentModel;

namespace Wintoys.Core.Constants;

public enum ServiceMode
{
    [Description("shared/boot")]
    Boot,
    [Description("shared/system")]
    System,
    [Description("shared/automatic")]
    Automatic,
    [Description("shared/manual")]
    Manual,
    [Description("shared/disabled")]
    Disabled
}
