/*
 * Holds PowerShell cmdlet names, execution-policy parameter names and a ready-made script as
 * string constants, grouped in nested static classes so callers write paths such as
 * Powershell.Commands.SetExecutionPolicy.
 */
namespace Wintoys.Core.Constants;

public static class Powershell
{
    public static class Commands
    {
        public const string GetExecutionPolicy = "Get-ExecutionPolicy";
        public const string SetExecutionPolicy = "Set-ExecutionPolicy";
    }

    public static class Parameters
    {
        public static class ExecutionPolicy
        {
            public const string Scope = "Scope";
            public const string Policy = "ExecutionPolicy";
            public const string Force = "Force";
            public const string Confirm = "Confirm";
        }
    }

    public static class Scripts
    {
        /// <summary>
        /// In a verbatim string each doubled quote is one literal quote, so this is a WMI query
        /// over the SystemRestore class in the root\DEFAULT namespace.
        /// </summary>
        public const string RestorePoints = @"Get-WmiObject -namespace ""root\DEFAULT"" -Query ""SELECT * FROM SystemRestore""";
    }
}
