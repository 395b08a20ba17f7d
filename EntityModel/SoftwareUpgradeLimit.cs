/*
 * One upgrade limit rule: a cap, OEM filter, weekday number, start and end times, update stamp,
 * soft-delete flag, and Count and RejectedByLimit counters. The constructor sets only a fresh id;
 * every other field keeps its default.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    public class SoftwareUpgradeLimit
    {
        public Guid SoftwareUpgradeLimitID { get; set; }
        public Guid GroupID { get; set; }
        public int Limit { get; set; }
        public string OEMfilter { get; set; }
        public int DayOfTheWeek { get; set; }
        public DateTime TimeStart { get; set; }
        public DateTime TimeEnd { get; set; }
        public DateTime DateUpdated { get; set; }
        public string UpdatedBy { get; set; }
        public bool IsDeleted { get; set; }

        public int Count { get; set; }
        public int RejectedByLimit { get; set; }

        public SoftwareUpgradeLimit()
        {
            SoftwareUpgradeLimitID = Guid.NewGuid();
        }
    }
}
