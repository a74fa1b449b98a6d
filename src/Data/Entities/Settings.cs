/*
 * Mutable window and app preference values whose defaults apply until something else is assigned:
 * width 1540, height 926, Theme 0 and SendErrors true. The nullable X, Y and Backdrop stay null
 * until set, so an absent value stays distinguishable from zero.
 */
namespace Wintoys.Data.Entities
{
    public class Settings
    {
        public int? Theme { get; set; } = 0;

        public int? Backdrop { get; set; }

        public int Width { get; set; } = 1540;

        public int Height { get; set; } = 926;

        public bool IsMaximized { get; set; }

        public int? X { get; set; }

        public int? Y { get; set; }

        public bool IsNavigationPaneOpen { get; set; }

        public long RebootRequired { get; set; }

        public bool? ColdReboot { get; set; }

        public string ForReboot { get; set; }

        public int LandingPage { get; set; }

        public bool PersistFiltering { get; set; }

        public bool PersistSorting { get; set; }

        public bool SendErrors { get; set; } = true;

        public string SpotlightPath { get; set; }
    }
}
