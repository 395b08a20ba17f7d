/*
 * Report table block that keeps every cell in two places at once, as the same CellEntity object in
 * its row's Cells and in its column's Cells. AddRow, AddColumn and the InsertRowAt and InsertColAt
 * overloads update both lists and then call RebuildIndexs. RebuildIndexs stamps each cell with its
 * position taken from the column lists. The indexer and the lookups by cell ID rely on those lists
 * and stamps.
 */
using System;
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Reports.Interfaces;

namespace LANDAVEL.Client.Reports.Model
{
	public class TableEntity : LANDAVELBaseInfo, IReportBlock
    {
		public bool DoNotSplitToPages { get; set; }
		public Guid BlockID { get; set; }
		public string Name { get; set; }
		public string Title { get; set; }
		
		public bool RenderAsList { get; set; }
		public List<ColumnEntity> Columns { get; set; }
		public List<RowEntity> Rows { get; set; }
		/// <summary>
		/// Takes [row, column] but reads through Columns, so it needs the column lists to be
		/// complete; out-of-range indexes throw.
		/// </summary>
		public CellEntity this[int rowIndex, int colIndex]{
			get
			{
				return this.Columns[colIndex].Cells[rowIndex];
				}}
		public bool HighlightHaeder { get; set; }
		public double WidthMm { get; set; }
		public double HeightMm { get; set; }
		public double MarginTopMm { get; set; }
		public double MarginLeftMm { get; set; }

        /// <summary>
        /// Pads the row with empty cells up to the column count, e.g. a one-cell row in a
        /// three-column table gets two more; cells beyond the column count stay only in the row.
        /// </summary>
        public RowEntity AddRow(RowEntity row)
	    {
	        RowEntity ret=null;
			if(row.Cells.Count<Columns.Count)
			{
				for (int i=row.Cells.Count;i<Columns.Count;i++)
				{
					row.Cells.Add(new CellEntity());
				}
			}
			Rows.Add(row);
			ret = Rows[Rows.Count-1];

			//каждая ячейка ряда должна ссылаться на столбец, в который его вставили
			for (int i=0;i<Columns.Count;i++)
			{
				// A cell that sets IgnoreParentFormat keeps its own format; all others share the
				// column's format object.
				if (!ret.Cells[i].CellFormat.IgnoreParentFormat)
				{
					ret.Cells[i].CellFormat = Columns[i].CellFormat;
				}
                ret.Cells[i].Hidden = Columns[i].Hidden;

				// Adding a placeholder and then replacing it amounts to appending the row's own
				// cell to the column.
				Columns[i].Cells.Add(new CellEntity());
				Columns[i].Cells[Columns[i].Cells.Count - 1] = ret.Cells[i];    
			}
			RebuildIndexs();
			return ret;
		}
		
		/// <summary>
		/// New column width: the columns are padded to the longest one and the rows are rebuilt
		/// from them, e.g. a five-cell column added to a 2x3 table pads both old columns to five
		/// and creates rows 3 and 4.
		/// </summary>
		public ColumnEntity AddColumn(ColumnEntity column)
		{
			column.Index = this.Columns.Count;
			for(int i=0;i<column.Cells.Count;i++)
			{
				column.Cells[i].ColumnIndex = column.Index;
			}

			Columns.Add(column);
			//на случай если добавляется столбец больший чем любой из имеющихся -добваляем пустые ячейки для остальных
			int maxSize = 0;
			foreach(ColumnEntity c in Columns)
			{
				if(c.Cells.Count>maxSize)
				{
					maxSize = c.Cells.Count;
				}
			}
			foreach(ColumnEntity c in Columns)
			{
				if(c.Cells.Count<maxSize)
				{
					while(c.Cells.Count<maxSize)
					{
						// Each padding cell gets its own new GroupID.
						c.Cells.Add(new CellEntity() { GroupID = Guid.NewGuid().ToString() });
					}
				}
			}

			for(int r=0;r<Columns[0].Cells.Count;r++)
			{
				RowEntity row = r < Rows.Count ? Rows[r] : new RowEntity();
				// The row's list is replaced by the column cells, so any cell held only by the row
				// is dropped.
				row.Cells.Clear();
				for(int c=0;c<Columns.Count;c++)
				{
					row.Cells.Add(Columns[c].Cells[r]);
				}
				if (r >= Rows.Count)
				{
					Rows.Add(row);
				}
			}

			RebuildIndexs();
			return Columns[Columns.Count - 1];
		}
		
		/// <summary>
		/// Puts each of the row's cells into the matching column at rowIndex; a row with more cells
		/// than there are columns throws.
		/// </summary>
		public RowEntity InsertRowAt(int rowIndex,RowEntity row	)
		{
			Rows.Insert(rowIndex, row);
			for(int i=0;i<row.Cells.Count;i++)
			{
				Columns[i].Cells.Insert(rowIndex, row.Cells[i]);
			}
			RebuildIndexs();
			return row;
		}
		
		public RowEntity InsertRowAt(Guid cellID,RowEntity row)
		{
			// Indexes are refreshed first so the RowIndex read from the matching cell is current.
			RebuildIndexs();
			int rowIndex = 0;
			foreach(ColumnEntity col in Columns)
			{
				CellEntity cell = col.Cells.Find((CellEntity c) => { return c.CellID == cellID; });
				if(cell!=null)
				{
					rowIndex = cell.RowIndex;
					break;
				}
			}
			// When no cell has cellID, rowIndex stays 0 and the row goes to the top.
			RowEntity ret = InsertRowAt(rowIndex, row);
			return ret;
		}
		
		/// <summary>
		/// Mirror of InsertRowAt: Rows must hold at least as many rows as the column has cells.
		/// </summary>
		public ColumnEntity InsertColAt(int colIndex,ColumnEntity col	)
		{
			Columns.Insert(colIndex, col);
			for(int i=0;i<col.Cells.Count;i++)
			{
				Rows[i].Cells.Insert(colIndex, col.Cells[i]);
			}
			RebuildIndexs();
			return col;
		}
		
		public ColumnEntity InsertColAt(Guid cellID,ColumnEntity col)
		{
			RebuildIndexs();
			int colIndex = 0;
			foreach(RowEntity row in Rows)
			{
				CellEntity cell = row.Cells.Find((CellEntity c) => { return c.CellID == cellID; });
				if (cell!=null)
				{
					colIndex = cell.ColumnIndex;
					break;
				}
			}
			// When no cell has cellID, the column goes in at index 0.
			ColumnEntity ret = InsertColAt(colIndex, col);
			return ret;
		}

		/// <summary>
		/// Cell positions come from the column lists only; a cell held only by a row is not
		/// renumbered.
		/// </summary>
		public void RebuildIndexs()
		{
			for (int c=0;c<Columns.Count;c++)
			{
				for (int r = 0; r < Columns[c].Cells.Count; r++)
				{
					Columns[c].Cells[r].ColumnIndex = c;
					Columns[c].Cells[r].RowIndex = r;
				}
			}
		}
		
		public int GetColIndexByName(string name)
		{
			// Returns the first column with that name, or -1 when there is none.
			return Columns.FindIndex(delegate(ColumnEntity col) { return col.Name== name; });
		}
		//создать пустой ряд, совместимый с таблицей (с колонками) 
		public RowEntity CreateRowWithEmptyCells()
		{
			RowEntity ret = new RowEntity();
			for(int i=0;i<Columns.Count;i++)
			{
				ret.Cells.Add(new CellEntity());
			}
			return ret;
		}
        public TableEntity()
        {
            Columns = new List<ColumnEntity>();
            Rows = new List<RowEntity>();
			HighlightHaeder = false;
			// New tables are kept on one page unless a caller clears this flag.
			DoNotSplitToPages = true;
        }
    }
}
