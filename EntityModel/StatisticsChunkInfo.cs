/*
 * Serializable batch of statistics items for an affiliate, with a DaysStep integer. The
 * constructor makes StatItems an empty list, so adding items needs no null check.
 */
using System;
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class StatisticsChunkInfo : LANDAVELBaseInfo
    {
        /// <summary>
        /// Affiliate ID who get this chunk
        /// </summary>
        public string AffiliateID { get; set; }
        
        public int DaysStep { get; set; }

        public List<StatisticsItem> StatItems { get; set; }

        public StatisticsChunkInfo()
        {
            StatItems = new List<StatisticsItem>();
        }
    }
}
