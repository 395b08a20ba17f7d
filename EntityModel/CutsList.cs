/*
 * A list of cuts with a target count. It can sum their area, report whether the target count is
 * reached, number the cuts from NextOrderId and collect their distinct materials.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
    [System.Serializable ]
    public class CutsList : List<CutInfo>
    {
        private int _cutsNeeded;

        public double SqFt
        {
            get
            {
                double totalSqft = 0.0;
                for (int i = 0; i < this.Count; i++) totalSqft += this[i].SqFt;
                return totalSqft;
            }
        }

        public int CutsNeeded { get { return _cutsNeeded; } set { _cutsNeeded = value; } }
        /// <summary>
        /// True once Count reaches CutsNeeded, so a target of 0 makes even an empty list complete.
        /// </summary>
        public bool Complete { get { return this.Count >= _cutsNeeded; } }

       
        public int NextOrderId { get; set; }

        public CutsList(int cutsNeeded)
        {
            _cutsNeeded = cutsNeeded;
        }

        public void AssignOrder(CutOrderType orderType, bool overwriteExistingOnes)
        {
            // Numbers by list position: with NextOrderId 100 and three cuts where the second
            // already has OrderId 7, overwrite false gives 100, 7, 102. Cuts that are skipped also
            // keep their OrderType.
            for (int i = 0; i < Count; i++)
                if (this[i].OrderId <= 0 || overwriteExistingOnes)
                {
                    this[i].OrderId = NextOrderId + i;
                    this[i].OrderType = orderType;
                }
        }

        public List<MaterialInfo> GetDistinctMaterialList()
        {
            var result = new List<MaterialInfo>();
            foreach (CutInfo cut in this)
            {
                // Materials are told apart by Name with case-sensitive comparison, and the first
                // material seen for a name is kept.
                var matl = result.Find(m => m.Name == cut.Material.Name);
                if (matl == null) result.Add(cut.Material);
            }
            return result;
        }
    }
}
