/*
 * Has one kind per SystemStatistic method of IHomeHelper, in the same order.
 */
namespace Wintoys.Core.Constants;

public enum SystemStatisticType
{
    Apps,
    Processes,
    Services,
    Junk,
    Processor,
    VideoCard,
    Memory,
    Network
}
