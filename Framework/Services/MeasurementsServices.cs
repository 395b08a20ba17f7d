using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.Framework.Model;
using Newtonsoft.Json;

namespace LANDAVEL.Client.Framework.Model
{
    /// <summary>A report's roll widths (inches) for the cuts of one pattern type: a cut's width is rounded up to the next roll.</summary>
    public class RollWidthRoundingRule
    {
        public int ReportID { get; set; }
        public string PatternType { get; set; }
        public double[] RollWidths { get; set; }
    }
}

namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>The roll-width rounding rules of the reports, kept in RollWidthRoundingRules.json in the client data folder.</summary>
    public class MeasurementsServices
    {
        public static string RulesFile
        {
            get { return Path.Combine(LANDAVELClientFolders.ClientDataPath, "RollWidthRoundingRules.json"); }
        }

        public List<RollWidthRoundingRule> GetRollWidthRoundingRules()
        {
            return File.Exists(RulesFile) ? JsonConvert.DeserializeObject<List<RollWidthRoundingRule>>(File.ReadAllText(RulesFile)) : new List<RollWidthRoundingRule>();
        }
    }
}

namespace LANDAVEL.Client.Framework.Helpers
{
    public static class MeasurementsHelper
    {
        /// <summary>The roll widths by pattern type (ascending), as the builders look them up by the [Type] of a cut title.</summary>
        public static Dictionary<string, double[]> GetRollWithdsByTypes(List<RollWidthRoundingRule> rules)
        {
            return (rules ?? new List<RollWidthRoundingRule>()).GroupBy(r => r.PatternType ?? "")
                .ToDictionary(g => g.Key, g => g.SelectMany(r => r.RollWidths ?? new double[0]).Distinct().OrderBy(w => w).ToArray());
        }
    }
}
