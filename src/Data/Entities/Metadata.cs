/*
 * Mutable bag of app state: cleanup totals, a repair timestamp stored as a long, welcome skipping,
 * and list sort and filter indexes; ServicesFilterIndex starts at 4 and the rest at 0.
 */
namespace Wintoys.Data.Entities
{
    public class Metadata()
    {
        public long? SavedSpaceInBytes { get; set; } = 0;

        public string? SavedSpaceFormatted { get; set; }

        public int? FilesDeleted { get; set; } = 0;

        public long LastRepaired { get; set; }

        public int AppsFilterIndex { get; set; }

        public int AppsSortIndex { get; set; }

        public int ServicesSortIndex { get; set; }

        public int ServicesFilterIndex { get; set; } = 4;

        public int StartupAppsSortIndex { get; set; }

        public bool SkipWelcome { get; set; }
    }
}
