/*
 * Holds the inputs for running a report: the date range, whether today's cuts are skipped, filters
 * on pattern types, makes, models and author codes, a grouping key, an image option and a
 * PricingParameters set with pricing-table and roll-size choices.
 */
using System;
using System.Collections.Generic;
using LANDAVEL.Client.Reports.Model.Enum;

namespace LANDAVEL.Client.Reports.Model
{
    public class PricingParameters
    {
        public bool UsePricingTable { get; set; }
        public Guid PricingTableID { get; set; }
        public double AdjustCutLength { get; set; }
        public double TrimWidth { get; set; }
        public bool RoundRollSize { get; set; }
        public double[] AvailableRollSizes { get; set; }
    }
    
    /// <summary>
    /// No constructor runs, so the lists and PricingPrms stay null until a caller assigns them.
    /// </summary>
    public class ReportParameters
    {
        public Enum.Reports Report { get; set; }
        public DateTime LastRun { get; set; }
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }        
        public bool IgnoreTodaysCuts { get; set; }
        public bool UseLastRunAsStartDate { get; set; }
        public List<string> PattternTypes { get; set; }
        public List<string> Makes { get; set; }
        public List<string> Models { get; set; }
        public List<string> AuthorCodes { get; set; }
        public PricingParameters PricingPrms { get; set; }
        public string GroupBy { get; set; }
        //Image
        public bool TintFirst { get; set; }
    }
}
