/*
 * Forms the base of the reference lists. It builds a search panel, a details ListView, a row of
 * buttons and a status bar, and it calls the derived hooks. Load, and each change of the search
 * text or the whole-word box, runs LoadList, which gets rows from LoadItems and their columns from
 * ItemTexts and keeps each item in Tag. New, Details and Delete call EditItem or DeleteItem and
 * then reload. Select gathers the checked or selected Tags for SelectItems. Each action runs
 * through Run, which logs errors and shows them in a message box.
 */
#region using...
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Accounting.ClassLibrary;
#endregion

namespace Accounting
{
	/// <summary>
	/// A reference list as frmRefCityList is one: search by name (prefix, or whole word), sort by a column,
	/// New / Details / Delete, and in SelectMode a Select button that closes it with OK. The derived list says
	/// what it loads, shows, edits and deletes (Labor, Material, Customer, the users).
	/// </summary>
	public abstract class frmRefList : System.Windows.Forms.Form
	{
		#region Fields...
		protected System.Windows.Forms.TextBox textBoxName;
		protected System.Windows.Forms.CheckBox checkBoxWholeWord;
		protected System.Windows.Forms.ListView listViewItems;
		protected System.Windows.Forms.Button buttonNew;
		protected System.Windows.Forms.Button buttonDetails;
		protected System.Windows.Forms.Button buttonDelete;
		protected System.Windows.Forms.Button buttonSelect;
		protected System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Panel panelSearch;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.StatusBar statusBarForm;
		/// <summary>
		/// The sort column and direction persist between header clicks, so a second click on the
		/// same column reverses the order.
		/// </summary>
		private int _sortColumn = 0;
		private bool _isOrderAsc = true;
		private bool _isSelectMode = false;
		#endregion

		protected frmRefList(string caption, params string[] columns)
		{
			Log.Write(this, GetType().Name);
			InitializeComponent();
			this.Text = "References:  " + caption;
			foreach (string column in columns)
				this.listViewItems.Columns.Add(column, column == columns[0] ? 180 : 100);
		}

		public bool SelectMode
		{
			get { return this._isSelectMode; }
			set { this._isSelectMode = value; }
		}

		/// <summary>The rows to show (name: the search text).</summary>
		protected abstract IEnumerable LoadItems(string name, bool isWholeMatch);
		/// <summary>The texts of a row's columns.</summary>
		protected abstract string[] ItemTexts(object item);
		/// <summary>Opens the dialog of item (null: a new one); true when it was saved.</summary>
		protected abstract bool EditItem(object item);
		protected abstract void DeleteItem(object item);
		/// <summary>Takes the rows chosen in SelectMode; false keeps the list open.</summary>
		protected virtual bool SelectItems(List<object> items)
		{
			// By default any chosen row is enough, and the chosen item is not kept.
			return items.Count > 0;
		}

		#region Windows Designer generated code
		/// <summary>
		/// The button loop in the body reads the button fields, so they must be created first, as
		/// they are at the top.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelSearch = new System.Windows.Forms.Panel();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.checkBoxWholeWord = new System.Windows.Forms.CheckBox();
			this.listViewItems = new System.Windows.Forms.ListView();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.buttonNew = new System.Windows.Forms.Button();
			this.buttonDetails = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonSelect = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.statusBarForm = new System.Windows.Forms.StatusBar();
			this.panelSearch.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelSearch
			// 
			this.panelSearch.Controls.Add(this.textBoxName);
			this.panelSearch.Controls.Add(this.checkBoxWholeWord);
			this.panelSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSearch.Height = 32;
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(4, 6);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(220, 20);
			this.textBoxName.TabIndex = 0;
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
			// 
			// checkBoxWholeWord
			// 
			this.checkBoxWholeWord.Location = new System.Drawing.Point(236, 6);
			this.checkBoxWholeWord.Name = "checkBoxWholeWord";
			this.checkBoxWholeWord.Size = new System.Drawing.Size(140, 20);
			this.checkBoxWholeWord.TabIndex = 1;
			this.checkBoxWholeWord.Text = "Match whole word";
			this.checkBoxWholeWord.CheckedChanged += new System.EventHandler(this.textBoxName_TextChanged);
			// 
			// listViewItems
			// 
			this.listViewItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewItems.FullRowSelect = true;
			this.listViewItems.GridLines = true;
			this.listViewItems.HideSelection = false;
			this.listViewItems.MultiSelect = false;
			this.listViewItems.Name = "listViewItems";
			this.listViewItems.TabIndex = 2;
			this.listViewItems.View = System.Windows.Forms.View.Details;
			this.listViewItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewItems_ColumnClick);
			this.listViewItems.DoubleClick += new System.EventHandler(this.listViewItems_DoubleClick);
			this.listViewItems.SelectedIndexChanged += new System.EventHandler(this.listViewItems_SelectedIndexChanged);
			// 
			// panelButtons
			// 
			Button[] buttons = { buttonNew, buttonDetails, buttonDelete, buttonSelect, buttonClose };
			string[] texts = { "New", "Details", "Delete", "Select", "Close" };
			EventHandler[] clicks = { buttonNew_Click, buttonDetails_Click, buttonDelete_Click, buttonSelect_Click, buttonClose_Click };
			for (int i = 0; i < buttons.Length; i++)
			{
				buttons[i].Location = new System.Drawing.Point(4 + i * 80, 6);
				buttons[i].Size = new System.Drawing.Size(75, 23);
				buttons[i].TabIndex = i;
				buttons[i].Text = texts[i];
				buttons[i].Name = "button" + texts[i];
				buttons[i].Click += clicks[i];
				this.panelButtons.Controls.Add(buttons[i]);
			}
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Height = 36;
			// 
			// statusBarForm
			// 
			this.statusBarForm.Name = "statusBarForm";
			this.statusBarForm.Panels.Add(new StatusBarPanel { AutoSize = StatusBarPanelAutoSize.Spring });
			this.statusBarForm.ShowPanels = true;
			// 
			// frmRefList
			// 
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(560, 420);
			this.Controls.Add(this.listViewItems);
			this.Controls.Add(this.panelSearch);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.statusBarForm);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmRefList_Load);
			this.panelSearch.ResumeLayout(false);
			this.panelSearch.PerformLayout();
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>Reloads the rows for the search text (keeps the row of the same first column selected).</summary>
		protected void LoadList()
		{
			// The selection is remembered by first-column text, so a row whose name was changed by
			// editing comes back unselected.
			string selected = this.listViewItems.SelectedItems.Count > 0 ? this.listViewItems.SelectedItems[0].Text : null;
			this.listViewItems.BeginUpdate();
			this.listViewItems.Items.Clear();
			foreach (object item in LoadItems(this.textBoxName.Text.Trim(), this.checkBoxWholeWord.Checked))
			{
				ListViewItem row = new ListViewItem(ItemTexts(item));
				row.Tag = item;
				row.Selected = row.Text == selected;
				this.listViewItems.Items.Add(row);
			}
			this.listViewItems.EndUpdate();
			this.statusBarForm.Panels[0].Text = "Count: " + this.listViewItems.Items.Count.ToString();
			// This refreshes the Details and Delete buttons for the new rows; for example, both
			// are disabled when the search finds nothing.
			listViewItems_SelectedIndexChanged(this, EventArgs.Empty);
		}

		#region Events...
		private void frmRefList_Load(object sender, EventArgs e)
		{
			Log.Write(this, "frmRefList_Load");
			// SelectMode is read only here, so it must be set before the form is shown.
			this.buttonSelect.Visible = this._isSelectMode;
			// Enter triggers Select only while picking; otherwise Enter has no default button.
			this.AcceptButton = this._isSelectMode ? this.buttonSelect : null;
			Run("frmRefList_Load", LoadList);
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			// Each keystroke queries LoadItems again.
			Run("textBoxName_TextChanged", LoadList);
		}

		private void listViewItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			bool any = this.listViewItems.SelectedItems.Count > 0;
			this.buttonDetails.Enabled = any;
			this.buttonDelete.Enabled = any;
		}

		private void listViewItems_DoubleClick(object sender, EventArgs e)
		{
			if (this._isSelectMode) buttonSelect_Click(sender, e);
			else buttonDetails_Click(sender, e);
		}

		private void listViewItems_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// A click on the same column toggles the direction, and a click on a new column starts
			// ascending. For example, two clicks on column 2 give ascending, then descending.
			this._isOrderAsc = e.Column == this._sortColumn ? !this._isOrderAsc : true;
			this._sortColumn = e.Column;
			this.listViewItems.ListViewItemSorter = new ListViewItemComparer(e.Column, this._isOrderAsc);
			this.listViewItems.Sort();
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			// The list reloads only when the dialog reports that it saved.
			Run("buttonNew_Click", delegate { if (EditItem(null)) LoadList(); });
		}

		private void buttonDetails_Click(object sender, EventArgs e)
		{
			if (this.listViewItems.SelectedItems.Count == 0) return;
			Run("buttonDetails_Click", delegate { if (EditItem(this.listViewItems.SelectedItems[0].Tag)) LoadList(); });
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (this.listViewItems.SelectedItems.Count == 0) return;
			// Any answer but Yes leaves the item in place.
			if (MessageBox.Show("Are you sure you want to delete the selected item?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			Run("buttonDelete_Click", delegate { DeleteItem(this.listViewItems.SelectedItems[0].Tag); LoadList(); });
		}

		private void buttonSelect_Click(object sender, EventArgs e)
		{
			Run("buttonSelect_Click", delegate
			{
				List<object> items = new List<object>();
				// When the list shows checkboxes, only checked rows count; otherwise the selected
				// row does.
				foreach (ListViewItem row in this.listViewItems.CheckBoxes ? (IList)this.listViewItems.CheckedItems : this.listViewItems.SelectedItems)
					items.Add(row.Tag);
				// When nothing is checked, the highlighted row is used instead.
				if (items.Count == 0 && this.listViewItems.SelectedItems.Count > 0) items.Add(this.listViewItems.SelectedItems[0].Tag);
				if (!SelectItems(items))
				{
					MessageBox.Show("You must select any item at first!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				this.DialogResult = DialogResult.OK;
				// DialogResult.OK is set before hiding, so the caller can read the pick from the
				// still-undisposed form.
				this.Hide();
			});
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Logs the action name and then runs the action. An exception is logged and shown with the
		/// form's title, and the form stays open.
		/// </summary>
		private void Run(string method, MethodInvoker action)
		{
			Log.Write(this, method);
			try
			{
				action();
			}
			catch (Exception ex)
			{
				Log.Error(this, method, ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		#region ListViewItemComparer
		private class ListViewItemComparer : IComparer
		{
			private readonly int _col;
			private readonly bool _isOrderAsc;
			public ListViewItemComparer(int column, bool isOrderAsc)
			{
				_col = column;
				_isOrderAsc = isOrderAsc;
			}

			public int Compare(object x, object y)
			{
				string a = ((ListViewItem)x).SubItems[_col].Text, b = ((ListViewItem)y).SubItems[_col].Text;
				double da, db;
				// Both texts are compared as numbers when both parse, and otherwise as
				// case-insensitive text. For example, "9.50" comes before "10.00" as numbers, but
				// as text "10.00" would come first.
				int retval = double.TryParse(a, out da) && double.TryParse(b, out db) ? da.CompareTo(db) : string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
				// Negating the result reverses the order for descending sorts.
				return _isOrderAsc ? retval : -retval;
			}
		}
		#endregion
	}
}
