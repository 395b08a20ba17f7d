/*
 * A list of patterns that keeps a count of how many it holds in each pattern state. The
 * constructor seeds the counter dictionary with zero for seven states. The enumerable constructor
 * passes every pattern through the counting Add.
 */
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.EntityModel
{
    public class PatternsList : List<PatternInfo>
    {
        public IDictionary<PatternState, int> Counters { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string FodlerName { get; set; }
        /// <summary>
        /// Hides List.Add rather than overriding it, so Counters updates only when Add is called
        /// through a PatternsList reference. AddRange, Insert, Remove and calls through a
        /// List&lt;PatternInfo&gt; reference leave Counters unchanged. A state missing from the
        /// dictionary makes the increment throw KeyNotFoundException before the item is added.
        /// </summary>
        public new void Add(PatternInfo item)
        {
            Counters[item.State]++;
            base.Add(item);
        }

        public PatternsList()
            : base()
        {
            Counters = new Dictionary<PatternState, int>() 
            { 
                { PatternState.NeedClarify, 0 },
                { PatternState.NeedCut, 0 },
                { PatternState.NeedKits, 0 },
                { PatternState.ReadyForImport, 0 },
                { PatternState.ImportApproved, 0 },
                { PatternState.ImportRejected, 0 },
                { PatternState.Error, 0 }
            };
        }

        public PatternsList(IEnumerable<PatternInfo> patternsBase)
            : this()
        {
            foreach (var pattern in patternsBase)
            {
                this.Add(pattern);
            }
        }
    }
}
