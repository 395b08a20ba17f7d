/*
 * Wraps a read-only DataGridView with four columns, filled row by row through PopulateMessage with
 * an icon, the time, the source and the joined message. A double click passes the Time, Source and
 * Message values, but not the icon, to OnGridDoubleClick. Clear in the context menu removes all
 * rows, then calls OnLogClear with an empty array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LANDAVEL.Client.EntityModel;
using TalneVan.Helpers;

namespace IxvoTia.Controls
{
    /// <summary>
    /// A log of messages (newest last): kind, time, source, text. A double click hands the row's values to
    /// OnGridDoubleClick; "Clear" in the context menu empties the log and calls OnLogClear.
    /// </summary>
    public class LANDAVELLogGrid : UserControl
    {
        private readonly DataGridView grid = new DataGridView();

        public LANDAVELDelegates.ActionFired OnGridDoubleClick { get; set; }
        public LANDAVELDelegates.ActionFired OnLogClear { get; set; }

        public LANDAVELLogGrid()
        {
            this.grid.Dock = DockStyle.Fill;
            this.grid.AllowUserToAddRows = false;
            this.grid.ReadOnly = true;
            this.grid.RowHeadersVisible = false;
            this.grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Column names are the keys the double-click handler reads cells by, so renaming one
            // breaks it.
            this.grid.Columns.Add(new DataGridViewImageColumn { Name = "Type", HeaderText = "", Width = 24 });
            this.grid.Columns.Add("Time", "Time");
            this.grid.Columns.Add("Source", "Source");
            this.grid.Columns.Add("Message", "Message");
            // Message takes the width left over by the other columns.
            this.grid.Columns["Message"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.grid.CellDoubleClick += this.grid_CellDoubleClick;
            this.grid.ContextMenuStrip = new ContextMenuStrip();
            this.grid.ContextMenuStrip.Items.Add("Clear", null, this.clear_Click);
            this.Controls.Add(this.grid);
        }

        /// <summary>Adds a row: the data joined as the message. Any thread may call it.</summary>
        public void PopulateMessage(object[] data, string source, LANDAVELLogGridMsgType type)
        {
            // Error maps to the error icon, Information to the info icon, and any other type falls
            // back to the help icon.
            Image icon = type == LANDAVELLogGridMsgType.Error ? Properties.Resources.error
                : type == LANDAVELLogGridMsgType.Information ? Properties.Resources.info : Properties.Resources.help;
            // "T" is the culture's long time pattern without a date. Data {"Cut", 3, "done"}
            // becomes "Cut 3 done"; null data makes string.Join throw.
            AsyncFormHelper.DataGridAddRow(this.grid, new object[] { icon, DateTime.Now.ToString("T"), source, string.Join(" ", data) });
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double click on the column header, which is ignored.
            if (e.RowIndex >= 0 && this.OnGridDoubleClick != null)
            {
                var cells = this.grid.Rows[e.RowIndex].Cells;
                this.OnGridDoubleClick(new object[] { cells["Time"].Value, cells["Source"].Value, cells["Message"].Value });
            }
        }

        private void clear_Click(object sender, EventArgs e)
        {
            this.grid.Rows.Clear();
            if (this.OnLogClear != null)
            {
                // The handler always gets an empty array, never null.
                this.OnLogClear(new object[0]);
            }
        }
    }
}
