/*
 * Holds text output for DISM, SFC, CHKDSK and an error, each starting empty rather than null.
 */
namespace Wintoys.Data.Entities
{
    public class WindowsRepairLogs()
    {
        public string DISM { get; set; } = string.Empty;
        public string SFC { get; set; } = string.Empty;
        public string CHKDSK { get; set; } = string.Empty;
        public string Error { get; set; } = string.Empty;
    }
}
