/*
 * Lists the severity levels for toast messages, ordered from Info to Error.
 */
namespace Wintoys.Core.Constants;
public enum ToastSeverity
{
    Info,
    Success,
    Warning,
    Error
}
