namespace Wintoys.Data;

public static class Const
{
    public static class Registry
    {
        /// <summary>
        /// The forms an Uninstall key's InstallDate is written in, read with the invariant culture.
        /// </summary>
        public static readonly string[] DateFormats = ["yyyyMMdd", "yyyy-MM-dd", "M/d/yyyy", "MM/dd/yyyy"];
    }
}
