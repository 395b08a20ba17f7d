/*
 * Bundles a material, a pattern and the history of optimizer steps. History starts as an empty
 * list and MaterialCanBeApplied starts true.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
    [Serializable]
    public class CutOptimizerResultInfo : LANDAVELBaseInfo
    {
        public CutOptimizerResultInfo()
        {
            History = new CutOptimizerHistoryList();
            MaterialCanBeApplied = true;
        }

        public MaterialInfo Material { get; set; }
        public PatternInfo Pattern { get; set; }
        public CutOptimizerHistoryList History { get; set; }
        public bool MaterialCanBeApplied { get; set; }
    }
}
