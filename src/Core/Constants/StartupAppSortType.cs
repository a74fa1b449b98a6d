/*
 * Lists the sort choices for startup apps, each tagged with a Description key.
 */
using System.ComponentModel;

namespace Wintoys.Core.Constants;

public enum StartupAppSortType
{
    [Description("shared/a-z")]
    NameAscending,
    [Description("shared/z-a")]
    NameDescending,
    [Description("shared/status")]
    Status
}
