/*
 * Describes a link from a pattern to another vehicle entry, grouped by GroupID. ToString combines
 * make, VehicleModel, VehicleTrimLevel and the year range; for example, "Ford Focus SE 2015-2018".
 * It uses VehicleModel rather than Model. The constructor sets nothing, so the years start at 0.
 */
using System;
using System.Linq;

namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Contains info about link to one another VehicleID from the array.
    /// </summary>
    [Serializable()]
    public class PatternLinkInfo : LANDAVELBaseInfo
    {
        public string GroupID { get; set; }

        public string PatternID { get; set; }
        public string Make { get; set; }

        public string Model { get; set; }

        public string VehicleModel { get; set; }

        public string VehicleTrimLevel { get; set; }

        public int YearFrom { get; set; }

        public int YearTo { get; set; }

        public string OriginalID { get; set; }

        public override string ToString()
        {
            return (string.Format("{0} {1} {2} {3}-{4}", this.Make, this.VehicleModel, this.VehicleTrimLevel, this.YearFrom, this.YearTo));
        }

        public PatternLinkInfo()
        {

        }
    }
}
