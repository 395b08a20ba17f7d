/*
 * Holds one cell of a report grid: its value or Excel formula, its format, its role flags (column
 * or row header, data, subtotal, total), its position and reference, its border and any linked
 * cells. The constructor makes every new cell a unique, unplaced, plain data-less cell.
 */
using System;
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel.Enum;


namespace LANDAVEL.Client.Reports.Model
{
    public class CellEntity
    {
        public Guid CellID { get; set; }
        public bool Hidden { get; set; }
        public object Value { get; set; }
        public String ExcelFormula { get; set; }
        public CellFormatEntity CellFormat { get; set; }
        public bool IsColumnHeader { get; set; }
        public bool IsRowHeader { get; set; }
        public bool IsSubtotal { get; set; }
        public bool IsTotal { get; set; }
        public bool IsData { get; set; }
        public List<CellEntity> LinkedCells { get; set; }
        public String GroupID { get; set; }
        public String CellReference { get; set; }
        public int ColumnIndex { get; set; }
        public int RowIndex { get; set; }
        public int? SharedStringIndex { get; set; }
        public CellBorder Border { get; set; }

        /// <summary>
        /// Each cell gets a fresh Guid, so two cells never share an ID by default. Both indexes
        /// start at -1 until a caller assigns them. LinkedCells and CellFormat are created empty,
        /// so callers can add to them or change them without a null check.
        /// </summary>
        public CellEntity()
        {
            this.CellID = Guid.NewGuid();
            this.IsColumnHeader = false;
            this.IsRowHeader = false;
            this.IsData = false;
            this.IsTotal = false;
            this.IsSubtotal = false;
            this.CellFormat = new CellFormatEntity();
            this.Value = null;
            this.Hidden = false;
            this.LinkedCells = new List<CellEntity>();
            this.GroupID = null;
            this.CellReference = null;
            this.ColumnIndex = -1;
            this.RowIndex = -1;
            this.SharedStringIndex = null;
            this.Border = CellBorder.Left;
        }
    }
}
