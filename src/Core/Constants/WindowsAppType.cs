/*
 * Tells Win32 apps apart from Store apps, each with a Description key.
 */
using System.ComponentModel;

namespace Wintoys.Core.Constants;

public enum WindowsAppType
{
    [Description("shared/win32")]
    Win32,
    [Description("shared/store")]
    Store
}
