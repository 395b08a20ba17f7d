/*
 * A list of optimizer history items with two running totals over every entry. Both totals are
 * recomputed on each read and are 0 for an empty list.
 */
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    [System.Serializable]
    public class CutOptimizerHistoryList : List<CutOptimizerHistoryItemInfo>
    {
        /// <summary>
        /// Sqft waste
        /// </summary>
        public double WasteSqft
        {
            get
            {
                double wasteSqft = 0;
                // Adds each item's WasteSqft, so wastes 1.5 and 2 give 3.5.
                foreach (CutOptimizerHistoryItemInfo historyItem in this) { wasteSqft += historyItem.WasteSqft; }
                return wasteSqft;
            }
        }
        /// <summary>
        /// Sqft cuts
        /// </summary>
        public double CutsSqft
        {
            get
            {
                double wasteSqft = 0;
                // Adds each item's Cut.SqFt, so every item needs a non-null Cut.
                foreach (CutOptimizerHistoryItemInfo historyItem in this) { wasteSqft += historyItem.Cut.SqFt; }
                return wasteSqft;
            }
        }
    }
}
