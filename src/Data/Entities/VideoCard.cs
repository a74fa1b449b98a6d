/*
 * Plain holder for a video card's model, memory and driver text, driver date, and flags for
 * dedicated, physical and scheduling.
 */
using System;

namespace Wintoys.Data.Entities
{
    public class VideoCard()
    {
        public string Model { get; set; }
        public string Memory { get; set; }
        public string Driver { get; set; }
        public DateOnly DriverDate { get; set; }
        public bool Dedicated { get; set; }
        public bool Physical { get; set; }
        public bool Scheduling { get; set; }
    }
}
