/*
 * Holds one system statistic's type, value and string arrays, which start empty rather than null.
 */
using System;
using Wintoys.Core.Constants;

namespace Wintoys.Data.Entities
{
    public class SystemStatistic()
    {
        private Exception error;
        public SystemStatisticType Type { get; set; }
        public string Value { get; set; }
        public string[] Info { get; set; } = [];
        public string[] Details { get; set; } = [];
        /// <summary>
        /// Assigning Error, even to null, sets Failed to true, and nothing here clears Failed
        /// again.
        /// </summary>
        public Exception Error
        {
            get => error;
            set
            {
                error = value;
                Failed = true;
            }
        }
        public bool Failed { get; set; }
    }
}
