/*
 * Serializable statistics sample: a UTC timestamp, a cut count and an area stored as a double.
 */
using System;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class StatisticsItem : LANDAVELBaseInfo
    {
        public DateTime TimeStampUTC { get; set; }
        public int CutsCount { get; set; }
        public double SqFt { get; set; }
    }
}
