/*
 * Serializable price tag with a dealer, custom pattern-type definitions and lot fields: number,
 * price, description, VIN and a LotInfo string. The constructor creates an empty dealer and an
 * empty list, so both start non-null.
 */
using System;
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class PriceTagInfo : LANDAVELBaseInfo
    {
        public DealerInfo Dealer { get; set; }

        public List<PatternTypeDefInfo> CustomDefinitions { get; set; }

        public string LotInfo { get; set; } /* all properties*/

        public string LotNumber { get; set; }

        public double LotPrice { get; set; }

        public string LotDescription { get; set; }

        public string LotVIN { get; set; }

        public PriceTagInfo()
        {
            Dealer = new DealerInfo();
            CustomDefinitions = new List<PatternTypeDefInfo>();
        }
    }
}
