/*
 * Plain data holder for one memory module's descriptive values, all kept as strings, plus a
 * boolean Last flag.
 */
namespace Wintoys.Data.Entities
{
    public class MemoryModule()
    {
        public bool Last { get; set; }
        public string Capacity { get; set; }
        public string Frequency { get; set; }
        public string SerialNumber { get; set; }
        public string PartNumber { get; set; }
        public string Manufacturer { get; set; }
        public string Slot { get; set; }
    }
}
