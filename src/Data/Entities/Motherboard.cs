/*
 * Plain holder for motherboard name, maker, model, BIOS and a date-only Updated value.
 */
using System;

namespace Wintoys.Data.Entities
{
    public class Motherboard()
    {
        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string BIOS { get; set; }
        public DateOnly Updated { get; set; }
    }
}
