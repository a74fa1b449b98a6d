/*
 * Plain holder for Windows edition, update name, numeric build, revision and version, install
 * date, activation text and a License object.
 */
using System;

namespace Wintoys.Data.Entities
{
    public class WindowsInfo()
    {
        public string Edition { get; set; }
        public string Update { get; set; }
        public int Build { get; set; }
        public int Revision { get; set; }
        public int Version { get; set; }
        public DateOnly Installed { get; set; }
        public string Activation { get; set; }
        public License License { get; set; }
    }
}
