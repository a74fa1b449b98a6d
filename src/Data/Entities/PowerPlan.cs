/*
 * Plain holder pairing a power plan's Guid and name with its PowerPlanType category.
 */
using System;
using Wintoys.Core.Constants;

namespace Wintoys.Data.Entities
{
    public class PowerPlan()
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public PowerPlanType Type { get; set; }
    }
}
