/*
 * Group of software upgrade limits with a title, description, active flag, position and update
 * stamp. The constructor gives each new group a fresh Guid and an empty limit list; nothing ties
 * each limit's GroupID to this group's GroupID.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    public class SoftwareUpgradeGroup
    {
        public Guid GroupID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public bool IsAvtive { get; set; }
        public int Position { get; set; }
        public DateTime UpdatedAt { get; set; }
        public string UpdatedBy { get; set; }
        public List<SoftwareUpgradeLimit> UpgradeLimits { get; set; }


        public SoftwareUpgradeGroup()
        {
            GroupID = Guid.NewGuid();
            UpgradeLimits = new List<SoftwareUpgradeLimit>(); 
        }
    }
}
