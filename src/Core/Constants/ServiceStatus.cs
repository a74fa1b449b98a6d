/*
 * Lists service states numbered 1 to 7, in the order Windows uses for its service state codes.
 * Numbering starts at 1, so an uninitialized value of 0 matches no member.
 */
using System.ComponentModel;

namespace Wintoys.Core.Constants;

public enum ServiceStatus
{
    [Description("services/status/stopped")]
    Stopped = 1,
    [Description("services/status/start-pending")]
    StartPending = 2,
    [Description("services/status/stop-pending")]
    StopPending = 3,
    [Description("services/status/running")]
    Running = 4,
    [Description("services/status/continue-pending")]
    ContinuePending = 5,
    [Description("services/status/pause-pending")]
    PausePending = 6,
    [Description("services/status/paused")]
    Paused = 7
}
