/*
 * Describes one column of a report table: its cells from top to bottom, a format object that
 * TableEntity.AddRow hands to new cells, a hidden flag and linked columns. Index stays -1 until
 * TableEntity.AddColumn sets it.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.Reports.Model
{
	public class ColumnEntity 
	{
		public int Index { get; set; }
		public string Name { get; set; }
		public bool Hidden { get; set; }
		public List<CellEntity> Cells { get; set; }
		public CellFormatEntity CellFormat { get; set; }
		
		public string ExcelRangeRef { get; set; }

		public List<ColumnEntity> LinkedColumns { get; set;}

		public ColumnEntity()
		{
			Index = -1;
			CellFormat = new CellFormatEntity();
			Cells = new List<CellEntity>();
			Hidden = false;
			LinkedColumns = new List<ColumnEntity>();
		}
	}
}
