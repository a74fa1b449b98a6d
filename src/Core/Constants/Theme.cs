/*
 * Lists the app theme choices, with Auto first and so the default value.
 */
using System.ComponentModel;

namespace Wintoys.Core.Constants;

public enum Theme
{
    [Description("shared/auto")]
    Auto,
    [Description("shared/light")]
    Light,
    [Description("shared/dark")]
    Dark
}
