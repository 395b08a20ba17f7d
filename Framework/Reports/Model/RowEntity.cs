/*
 * Represents one row of a report table: its cells from left to right, a fresh random RowID for
 * each instance, and header, subtotal, hidden and ignored flags. ToArray copies each cell's Value
 * into an array in cell order.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.Reports.Model
{
	public class RowEntity
	{
		public Guid RowID { get; set; }
		public bool Hidden { get; set; }
		public List<CellEntity> Cells { get; set; }
		public bool Subtotal { get; set; }
		public bool IsHeader { get; set; }
		public int Index { get; set; }
        public bool IsIgnored { get; set; }
		public object[] ToArray()
		{
			List<object> ret = new List<object>();
			foreach(var c in Cells)
			{
				ret.Add(c.Value);
			}
			return ret.ToArray();
		}
		public RowEntity()
		{
			RowID = Guid.NewGuid();
			Index = -1;
			IsHeader = false;
			Subtotal = false;
			Cells = new List<CellEntity>();
		}
	}
}
