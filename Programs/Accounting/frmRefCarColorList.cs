/*
 * Lists car colors in a dialog, filtered by the name text box and the whole-word check box, and
 * lets the user add, edit, delete or (in select mode) pick one. Reloads are deferred: load, edit,
 * delete and filter handlers show a wait window, set _action and enable timerForm, and
 * timerForm_Tick then disables the timer, runs LoadCarColorList and closes the wait window.
 * _isLoading keeps the load path from re-entering itself. _selectedIndex carries the Id of the
 * color to reselect once the list is rebuilt. In select mode the chosen color is handed back
 * through TheCarColor with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace Accounting
{
	public class frmRefCarColorList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonDetails;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listViewCarColor;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.StatusBar statusBarForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelCount;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.CheckBox checkBoxWholeWord;
		private System.Windows.Forms.Timer timerForm;

		/// <summary>
		/// Set by buttonSelect_Click to the selected item's CarColor after LoadCarColor has run on
		/// it; otherwise it keeps whatever the caller assigned, null by default.
		/// </summary>
		public Accounting.ClassLibrary.CarColor TheCarColor
		{
			get { return _color; }
			set { _color = value; }
		}

		/// <summary>
		/// Must be set before the form loads, because Load reads it to hide the Select button and
		/// choose the minimum size; double-click and Space also read it to pick select over
		/// details.
		/// </summary>
		public bool SelectMode
		{
			get { return _isSelectMode; }
			set { _isSelectMode = value; }
		}

		#region Private

		/// <summary>
		/// Direction used by the next column click; it is flipped after each click, so repeated
		/// clicks alternate ascending and descending.
		/// </summary>
		bool _isOrderAsc = true;

		/// <summary>
		/// Last accepted form size, captured in Load; resizing moves controls by the difference
		/// from these values.
		/// </summary>
		Int32 _widthForm = 0;
		Int32 _heightForm = 0;

		Accounting.ClassLibrary.CarColor 	_color = null;
		
		bool				_isSelectMode = false;
		/// <summary>
		/// Wait window; every creator checks for null first, so at most one exists, and
		/// timerForm_Tick closes it, disposes it and clears it.
		/// </summary>
		frmWait 			_frm = null;
		/// <summary>
		/// While true, LoadCarColorList, timerForm_Tick and textBoxName_TextChanged return without
		/// doing anything.
		/// </summary>
		Boolean 			_isLoading = false;
		/// <summary>
		/// Holds a CarColor Id, not a list position; LoadCarColorList selects the item whose Id
		/// equals it, and -1 selects none unless an Id is -1.
		/// </summary>
		int     			_selectedIndex = -1;

		#region Enums

		/// <summary>
		/// Work the timer tick performs; Load is the only member, so every tick that runs reloads
		/// the list.
		/// </summary>
		enum Action
		{
			Load
		}

		#endregion

		#region Classes

		/// <summary>
		/// Sorts list items by the CarColor stored in each Tag; only column 0 (Name) is compared,
		/// and any other column yields 0 for every pair.
		/// </summary>
		private class ListViewItemComparer : IComparer
		{
			private int _col = 0;
			private bool _isOrderAsc = false;

			public ListViewItemComparer(int column, bool isOrderAsc) 
			{
				_col = column;
				_isOrderAsc = isOrderAsc;
			}

			public int Compare(object x, object y) 
			{
				int i = 0;

				Accounting.ClassLibrary.CarColor 	cx = (Accounting.ClassLibrary.CarColor)((ListViewItem)x).Tag;
				Accounting.ClassLibrary.CarColor 	cy = (Accounting.ClassLibrary.CarColor)((ListViewItem)y).Tag;

				// Name
				if (_col == 0)
				{
					String sx = cx.Name;
					String sy = cy.Name;

					// String.Compare treats a null Name as smaller than any non-null one.
					i = String.Compare(sx, sy); 
				}

				// Descending order negates the result, so a comparison giving 1 becomes -1.
				if (!_isOrderAsc)
					i = -i;
			
				return i;
			}
		}

		#endregion

		#endregion

		private Action _action = Action.Load;

		public frmRefCarColorList()
		{
			Accounting.ClassLibrary.Log.Write(this, "frmRefCarColorList");

			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			Accounting.ClassLibrary.Log.Write(this, "Dispose");

			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRefCarColorList));
			this.listViewCarColor = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonDetails = new System.Windows.Forms.Button();
			this.buttonNew = new System.Windows.Forms.Button();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.statusBarForm = new System.Windows.Forms.StatusBar();
			this.statusBarPanelCount = new System.Windows.Forms.StatusBarPanel();
			this.buttonSelect = new System.Windows.Forms.Button();
			this.checkBoxWholeWord = new System.Windows.Forms.CheckBox();
			this.timerForm = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).BeginInit();
			this.SuspendLayout();
			// 
			// listViewCarColor
			// 
			this.listViewCarColor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName});
			this.listViewCarColor.FullRowSelect = true;
			this.listViewCarColor.GridLines = true;
			this.listViewCarColor.Location = new System.Drawing.Point(0, 32);
			this.listViewCarColor.MultiSelect = false;
			this.listViewCarColor.Name = "listViewCarColor";
			this.listViewCarColor.Size = new System.Drawing.Size(472, 360);
			this.listViewCarColor.TabIndex = 3;
			this.listViewCarColor.UseCompatibleStateImageBehavior = false;
			this.listViewCarColor.View = System.Windows.Forms.View.Details;
			this.listViewCarColor.SelectedIndexChanged += new System.EventHandler(this.listViewCarColor_SelectedIndexChanged);
			this.listViewCarColor.DoubleClick += new System.EventHandler(this.listViewCarColor_DoubleClick);
			this.listViewCarColor.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCarColor_ColumnClick);
			this.listViewCarColor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewCarColor_MouseMove);
			this.listViewCarColor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewCarColor_KeyDown);
			this.listViewCarColor.Enter += new System.EventHandler(this.listViewCarColor_Enter);
			this.listViewCarColor.Click += new System.EventHandler(this.listViewCarColor_Click);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 440;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(8, 400);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Location = new System.Drawing.Point(232, 400);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(75, 23);
			this.buttonDelete.TabIndex = 6;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonDetails
			// 
			this.buttonDetails.Location = new System.Drawing.Point(312, 400);
			this.buttonDetails.Name = "buttonDetails";
			this.buttonDetails.Size = new System.Drawing.Size(75, 23);
			this.buttonDetails.TabIndex = 7;
			this.buttonDetails.Text = "Details";
			this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
			// 
			// buttonNew
			// 
			this.buttonNew.Location = new System.Drawing.Point(392, 400);
			this.buttonNew.Name = "buttonNew";
			this.buttonNew.Size = new System.Drawing.Size(75, 23);
			this.buttonNew.TabIndex = 8;
			this.buttonNew.Text = "New";
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(56, 6);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(104, 20);
			this.textBoxName.TabIndex = 1;
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(8, 8);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(38, 13);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Name:";
			// 
			// statusBarForm
			// 
			this.statusBarForm.Location = new System.Drawing.Point(0, 431);
			this.statusBarForm.Name = "statusBarForm";
			this.statusBarForm.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelCount});
			this.statusBarForm.ShowPanels = true;
			this.statusBarForm.Size = new System.Drawing.Size(472, 22);
			this.statusBarForm.TabIndex = 9;
			// 
			// statusBarPanelCount
			// 
			this.statusBarPanelCount.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelCount.Name = "statusBarPanelCount";
			this.statusBarPanelCount.Text = "Count:";
			this.statusBarPanelCount.Width = 455;
			// 
			// buttonSelect
			// 
			this.buttonSelect.Location = new System.Drawing.Point(152, 400);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(75, 23);
			this.buttonSelect.TabIndex = 5;
			this.buttonSelect.Text = "Select";
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// checkBoxWholeWord
			// 
			this.checkBoxWholeWord.Location = new System.Drawing.Point(168, 4);
			this.checkBoxWholeWord.Name = "checkBoxWholeWord";
			this.checkBoxWholeWord.Size = new System.Drawing.Size(120, 24);
			this.checkBoxWholeWord.TabIndex = 2;
			this.checkBoxWholeWord.Text = "Match Whole Word";
			this.checkBoxWholeWord.CheckedChanged += new System.EventHandler(this.checkBoxWholeWord_CheckedChanged);
			// 
			// timerForm
			// 
			this.timerForm.Tick += new System.EventHandler(this.timerForm_Tick);
			// 
			// frmRefCarColorList
			// 
			this.AcceptButton = this.buttonNew;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(472, 453);
			this.Controls.Add(this.checkBoxWholeWord);
			this.Controls.Add(this.buttonSelect);
			this.Controls.Add(this.statusBarForm);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.buttonNew);
			this.Controls.Add(this.buttonDetails);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.listViewCarColor);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 200);
			this.Name = "frmRefCarColorList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "References: Color List";
			this.Load += new System.EventHandler(this.frmRefCarColorList_Load);
			this.SizeChanged += new System.EventHandler(this.frmRefCarColor_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Load does not query data itself; it shows the wait window and starts the timer, so the
		/// list is filled on the first tick.
		/// </summary>
		private void frmRefCarColorList_Load(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "frmRefCarColor_Load");
			
			try
			{
				_isLoading = true;
				
				_widthForm = this.Width;
				_heightForm = this.Height;

				// check control state
				if (!_isSelectMode)
				{
					buttonSelect.Visible = false;
					buttonSelect.Enabled = false;
					this.MinimumSize = new Size(350, 200);
				}
				else
					this.MinimumSize = new Size(420, 200);

				// The wait window is shown before the timer starts so it is visible while the
				// first load runs.
				if (_frm == null)
				{
					_frm = new frmWait();
					_frm.Show();
				}

				_isLoading = false;
				
				_action = Action.Load;
				timerForm.Enabled = true;
			}
			catch (Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "frmRefCarColorList_Load", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// Clears the flag even when setup throws, so later timer ticks can still load.
				_isLoading = false;
			}
		}

		private void frmRefCarColor_SizeChanged(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "frmRefCarColor_SizeChanged");

			try
			{
				// Heights under 100 are ignored without updating the stored size, so the next
				// accepted size is measured against the last accepted one.
				if (this.Height < 100) return;

				Int32 width = this.Width;
				Int32 height = this.Height;

				// Example: width 472 to 572 gives incX 100; the list view and its Name column
				// widen by 100 (440 to 540), the Select, Delete, Details, New buttons and status
				// bar shift right by 100, Cancel only moves down, and the filter controls stay
				// put.
				Int32 incX = width - _widthForm;
				Int32 incY = height - _heightForm;

				_widthForm = width;
				_heightForm = height;

				foreach (Control c in this.Controls)
				{
					if (c.Name == "listViewCarColor")
					{
						c.Width += incX;
						c.Height += incY;

						foreach (ColumnHeader ch in ((ListView)c).Columns)
							ch.Width += incX;

						continue;
					}
					else if (c.Name == "labelName") continue;
					else if (c.Name == "textBoxName") continue;
					else if (c.Name == "checkBoxWholeWord") continue;
					else if (c.Name == "buttonCancel") { c.Top +=incY; continue; }

					c.Left += incX;
					c.Top += incY; 
				}
			}
			catch (Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "frmRefCarColor_SizeChanged", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "buttonCancel_Click");

			try
			{
				DialogResult = DialogResult.Cancel;
				this.Close();
			}
			catch (Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "buttonCancel_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		private void LoadCarColorList(String name, bool isWholeMatch)
		{
			Accounting.ClassLibrary.Log.Write(this, "LoadCarColorList");

			// Guards against re-entry while a load is already in progress; the finally below
			// resets the flag even if loading throws.
			if (_isLoading) return;
			_isLoading = true;

			try
			{

			// Clearing the items removes any selection, so the selection-dependent buttons are
			// disabled to match.
			listViewCarColor.Items.Clear();
			
			buttonDelete.Enabled = false;
			buttonDetails.Enabled = false;
			buttonSelect.Enabled = false;
			
			Accounting.ClassLibrary.CarColor			rt = new Accounting.ClassLibrary.CarColor();
			// The filter text and whole-word flag are passed straight to LoadCarColors, which
			// returns the matching colors.
			Accounting.ClassLibrary.CarColorCollection 	c = rt.LoadCarColors(name, isWholeMatch);
			
			if (c.Count > 0)
            {
				foreach (Accounting.ClassLibrary.CarColor carColor in c)
                {
					ListViewItem li = new ListViewItem(carColor.Name);
					li.Tag = carColor;

					// Reselects the color last created, edited or chosen as the neighbor of a
					// deleted one.
					if (carColor.Id == _selectedIndex)
					{
						li.Selected = true;
						li.Focused = true;
					}
					
					listViewCarColor.Items.Add(li);
				}
			}
			
			statusBarForm.Panels[0].Text = "Count: " + listViewCarColor.Items.Count.ToString();
			}
			finally
			{
			
				_isLoading = false;
			}
		}

		private void listViewCarColor_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			try
			{
				// The comparer is built with the current direction before it is flipped, so the
				// first click sorts ascending; assigning ListViewItemSorter sorts the items at
				// once.
				listViewCarColor.ListViewItemSorter = new ListViewItemComparer(e.Column, _isOrderAsc);
				_isOrderAsc = !_isOrderAsc;
			}
			catch (Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "listViewCarColor_ColumnClick", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Enables Delete, Details and Select only while an item is selected, the same rule Buttons
		/// applies.
		/// </summary>
		private void listViewCarColor_Click(object sender, System.EventArgs e)
		{
			try
			{
				buttonDelete.Enabled = false;
				buttonDetails.Enabled = false;
				buttonSelect.Enabled = false;

				if (listViewCarColor.SelectedItems.Count > 0)
                {
					buttonDelete.Enabled = true;
					buttonDetails.Enabled = true;
					buttonSelect.Enabled = true;
                }
			}
			catch (Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "listViewCarColor_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Opens the editor on a fresh CarColor; Cancel discards it, otherwise the saved color's Id
		/// is remembered so the reload selects it.
		/// </summary>
		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "buttonNew_Click");

			try
			{
				Accounting.ClassLibrary.CarColor rt = new Accounting.ClassLibrary.CarColor();

				frmRefCarColor frm = new frmRefCarColor();
				frm.TheCarColor = rt;

				DialogResult dr = frm.ShowDialog(this);
				if (dr == DialogResult.Cancel)
				{
					frm.Dispose();
					return;
				}

				rt = frm.TheCarColor;
				_selectedIndex = rt.Id;
	
				frm.Dispose();

				if (_frm == null)
				{
					_frm = new frmWait();
					_frm.Show();
				}

				listViewCarColor.Focus();

				_action = Action.Load;
				timerForm.Enabled = true;
			}
			catch (Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "buttonNew_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// The item's Tag object is refreshed with LoadCarColor and that same instance is edited,
		/// so changes show on it before the reload.
		/// </summary>
		private void buttonDetails_Click(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "buttonDetails_Click");

			try
			{
				if (listViewCarColor.SelectedItems.Count > 0)
				{
					Accounting.ClassLibrary.CarColor rt = new Accounting.ClassLibrary.CarColor();
					rt = (Accounting.ClassLibrary.CarColor)listViewCarColor.SelectedItems[0].Tag;
					rt.LoadCarColor();

					frmRefCarColor frm = new frmRefCarColor();
					frm.TheCarColor = rt;

					DialogResult dr = frm.ShowDialog(this);
					frm.Dispose();

					if (dr == DialogResult.Cancel) return;
					_selectedIndex = rt.Id;
					
					if (_frm == null)
					{
						_frm = new frmWait();
						_frm.Show();
					}

					listViewCarColor.Focus();
					
					_action = Action.Load;
					timerForm.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "buttonDetails_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Does nothing outside select mode or with no selection; otherwise it loads the chosen
		/// color, stores it for TheCarColor and hides the form with DialogResult.OK.
		/// </summary>
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			if (_isSelectMode) 
			{
				if (listViewCarColor.SelectedItems.Count > 0)
				{
					_color = (Accounting.ClassLibrary.CarColor)listViewCarColor.SelectedItems[0].Tag;
					_color.LoadCarColor();
					
					DialogResult = DialogResult.OK;
					this.Hide();
				}
			}
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "buttonDelete_Click");

			try
			{
				if (listViewCarColor.SelectedItems.Count > 0)
				{
					System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show("Are you sure you wish to delete this CarColor?", "Delete Confirmation", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
					if (dr == DialogResult.Yes)
					{
						Accounting.ClassLibrary.CarColor rt = (Accounting.ClassLibrary.CarColor)listViewCarColor.SelectedItems[0].Tag;
						rt.DeleteCarColor();

						// Picks a neighbor to reselect after deletion: the item above, or the one
						// below if the first was deleted, falling back to 0. Example: deleting
						// index 0 of 3 gives -1, then 1; deleting index 2 gives 1.
						Int32 i = listViewCarColor.SelectedItems[0].Index - 1;
						if (i < 0) i = listViewCarColor.SelectedItems[0].Index + 1;
						if (listViewCarColor.Items.Count <= i) i = 0;

						rt = (Accounting.ClassLibrary.CarColor)listViewCarColor.Items[i].Tag;
						rt.LoadCarColor();
						_selectedIndex = rt.Id;

						if (_frm == null)
						{
							_frm = new frmWait();
							_frm.Show();
						}

						listViewCarColor.Focus();
						
						_action = Action.Load;
						timerForm.Enabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "buttonDelete_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		private void listViewCarColor_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click acts as Details normally and as Select in select mode.
			if (!_isSelectMode) buttonDetails_Click(sender, e);
			else buttonSelect_Click(sender, e);
		}

		/// <summary>
		/// A tick is skipped while a load runs, leaving the timer enabled so a later tick retries.
		/// </summary>
		private void timerForm_Tick(object sender, System.EventArgs e)
		{
			if (_isLoading) return;

			try
			{
				// The timer is disabled first so each request produces a single reload.
				timerForm.Enabled = false;

				switch (_action)
				{
					case Action.Load: 
						String name = textBoxName.Text.Trim();
						bool isWholeMatch = checkBoxWholeWord.Checked;
						LoadCarColorList(name, isWholeMatch);
						break;
				}
			
				// The wait window is closed on both success and failure so it never stays open
				// after a tick finishes.
				if (_frm != null)
				{
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}
			}
			catch (Exception ex)
			{
				if (_frm != null)
				{
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}

				Accounting.ClassLibrary.Log.Error(this, "timerForm_Tick", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}	
		}

		/// <summary>
		/// Each text change schedules a full reload through the timer rather than loading directly.
		/// </summary>
		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			if (_isLoading) return;

			if (_frm == null)
			{
				_frm = new frmWait();
				_frm.Show();
			}

			textBoxName.Focus();

			_action = Action.Load;
			timerForm.Enabled = true;
		}

		/// <summary>
		/// Toggling whole-word matching reloads with the same filter text under the new matching
		/// rule.
		/// </summary>
		private void checkBoxWholeWord_CheckedChanged(object sender, System.EventArgs e)
		{
			textBoxName_TextChanged(sender, e);
		}

		/// <summary>
		/// Delete triggers deletion with confirmation; Space opens details, or selects in select
		/// mode. The handlers receive null arguments and do not read them.
		/// </summary>
		private void listViewCarColor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Delete: buttonDelete_Click(null, null); break;
				case Keys.Space:
					if (!_isSelectMode) buttonDetails_Click(null, null); 
					else buttonSelect_Click(null, null); 
					break;
			}
		}

		/// <summary>
		/// Mouse movement, selection change and focus entry all resync button states through
		/// Buttons.
		/// </summary>
		private void listViewCarColor_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "listViewCarColor_MouseMove", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		private void listViewCarColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "listViewCarColor_SelectedIndexChanged", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		private void listViewCarColor_Enter(object sender, System.EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "listViewCarColor_Enter", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Enables Delete, Details and Select together when at least one item is selected and
		/// disables all three otherwise.
		/// </summary>
		private void Buttons()
		{
			if (listViewCarColor.SelectedItems.Count <= 0)
			{
				buttonDelete.Enabled = false;
				buttonDetails.Enabled = false;
				buttonSelect.Enabled = false;
				return;
			}

			buttonDelete.Enabled = true;
			buttonDetails.Enabled = true;
			buttonSelect.Enabled = true;
		}
	}
}
