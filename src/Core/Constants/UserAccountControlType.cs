/*
 * Lists the User Account Control levels that ITweaker reads and sets, from Always to Never.
 */
namespace Wintoys.Core.Constants;

public enum UserAccountControlType
{
    Always,
    OnlyChangesDim,
    OnlyChanges,
    Never
}
