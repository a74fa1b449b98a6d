/*
 * Lists the filters a service list can be narrowed by, each tagged through a Description attribute
 * with a slash-separated key. Some keys, such as shared/automatic, are the same ones ServiceMode
 * uses.
 */
using System.ComponentModel;

namespace Wintoys.Core.Constants;

public enum ServiceFilterType
{
    [Description("shared/all")]
    All,
    [Description("shared/useless")]
    Useless,
    [Description("shared/microsoft")]
    Microsoft,
    [Description("shared/third-party")]
    ThirdParty,
    [Description("shared/running")]
    Running,
    [Description("shared/stopped")]
    Stopped,
    [Description("shared/automatic")]
    Automatic,
    [Description("shared/manual")]
    Manual,
    [Description("shared/disabled")]
    Disabled
}
