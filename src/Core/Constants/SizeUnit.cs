/*
 * Lists size units from bytes to terabytes in ascending order, so the ordinal rises with the size,
 * from 0 for B to 4 for TB.
 */
using System.ComponentModel;

namespace Wintoys.Core.Constants;

public enum SizeUnit
{
    [Description("shared/size/byte")]
    B,
    [Description("shared/size/kilobyte")]
    KB,
    [Description("shared/size/megabyte")]
    MB,
    [Description("shared/size/gigabyte")]
    GB,
    [Description("shared/size/terrabyte")]
    TB
}
