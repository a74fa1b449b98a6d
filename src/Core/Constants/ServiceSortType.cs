/*
 * Lists the sort choices for service lists, each tagged with a Description key under the shared/
 * prefix.
 */
using System.ComponentModel;

namespace Wintoys.Core.Constants;

public enum ServiceSortType
{
    [Description("shared/a-z")]
    NameAscending,
    [Description("shared/z-a")]
    NameDescending,
    [Description("shared/status")]
    Status,
    [Description("shared/mode")]
    Mode,
}
