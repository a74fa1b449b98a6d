/*
 * Plain holder for processor details: base clock as a double, core and thread counts as ints, and
 * cache sizes as strings.
 */
namespace Wintoys.Data.Entities
{
    public class Processor()
    {
        public string Model { get; set; }
        public double BaseClock { get; set; }
        public int Cores { get; set; }
        public int Threads { get; set; }
        public string Level1Cache { get; set; }
        public string Level2Cache { get; set; }
        public string Level3Cache { get; set; }
    }
}
