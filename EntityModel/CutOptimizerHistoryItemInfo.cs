/*
 * Records one cut optimizer step: the action, the cut it applied to, a comment and the waste area.
 * All four values come through the constructor.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class CutOptimizerHistoryItemInfo : LANDAVELBaseInfo
    {
        public CutOptimizerHistoryItemInfo(CutOptimizerAction action, CutInfo cut, string comment, double waste)
        {
            Action = action;
            Cut = cut;
            Comment = comment;
            WasteSqft = waste;
        }

        public CutOptimizerAction Action { get; set; }
        public string Comment { get; set; }
        public CutInfo Cut { get; set; }
        public double WasteSqft { get; set; }
    }
}
