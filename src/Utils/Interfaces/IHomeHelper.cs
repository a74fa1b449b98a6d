/*
 * Gathers hardware and Windows details, benchmark data and system statistics.
 */
using Wintoys.Data.Entities;

namespace Wintoys.Utils.Interfaces;

public interface IHomeHelper
{
    Task<Motherboard> Motherboard();
    Task<Processor> Processor();
    Task<VideoCard> VideoCard();
    Task<Memory> Memory();
    Task<WindowsInfo> Windows();
    /// <summary>
    /// GetBenchmark returns a Benchmark, while RunBenchmark returns nothing and takes a token, so a
    /// run can be cancelled.
    /// </summary>
    Task<Benchmark> GetBenchmark();
    Task RunBenchmark(CancellationToken token);
    /// <summary>
    /// Each of these eight methods returns one SystemStatistic, and they match the eight
    /// SystemStatisticType members in order.
    /// </summary>
    Task<SystemStatistic> CountApps();
    Task<SystemStatistic> CountProcesses();
    Task<SystemStatistic> CountServices();
    Task<SystemStatistic> Junk();
    Task<SystemStatistic> ProcessorUsage();
    Task<SystemStatistic> VideoCardUsage();
    Task<SystemStatistic> MemoryUsage();
    Task<SystemStatistic> NetworkUsage();
}
