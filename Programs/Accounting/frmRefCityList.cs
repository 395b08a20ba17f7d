/*
 * Lists City records in a resizable window, filtered by the name typed in the text box. It is also
 * used as a picker when SelectMode is set. Each reload follows one path: a handler opens a shared
 * frmWait, sets _action and starts timerForm. The tick then stops the timer, calls LoadCityList
 * with the current filter and closes the wait form. _isLoading keeps LoadCityList and the tick
 * from running again while a load is in progress. After New, Details or Delete, _selectedIndex
 * stores a city Id so the matching row is selected again once the list reloads.
 */
#region using...
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Accounting.ClassLibrary;
#endregion

namespace Accounting
{
	/// <summary>
	/// Summary description for frmRefCityList.
	/// </summary>
	public class frmRefCityList : System.Windows.Forms.Form
	{
		#region Properties...
		/// <summary>
		/// In select mode, holds the city chosen with Select, loaded with its details. It is set
		/// only when Select completes.
		/// </summary>
		public Accounting.ClassLibrary.City TheCity
		{
			get { return _city; }
			set { _city = value; }
		}

		/// <summary>
		/// Must be set before the form loads. When false, the Select button is hidden, and
		/// double-click and Space open Details instead.
		/// </summary>
		public bool SelectMode
		{
			get { return _isSelectMode; }
			set { _isSelectMode = value; }
		}
		#endregion

		#region Fields...
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonDetails;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listViewCity;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.StatusBar statusBarForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelCount;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.CheckBox checkBoxWholeWord;

		/// <summary>
		/// Flips on each column-header click, so the first click sorts ascending and the next one
		/// descending.
		/// </summary>
		private bool _isOrderAsc = true; // sorting order flag
		/// <summary>
		/// The last known width and height. SizeChanged uses them to work out how far the form grew
		/// or shrank.
		/// </summary>
		private int _widthForm = 0; // window width
		private int _heightForm = 0; // window height
		private Accounting.ClassLibrary.City _city = null;
		private bool _isSelectMode = false;
		
		/// <summary>
		/// The wait window shown while a reload is pending. A handler creates one only if none is
		/// open, and timerForm_Tick closes it and sets it back to null.
		/// </summary>
		private frmWait _frm = null;
		private bool _isLoading = false;
		/// <summary>
		/// Holds a City Id, not a list position. LoadCityList compares it with each city's Id to
		/// choose the row to select.
		/// </summary>
		private int _selectedIndex = -1;
		/// <summary>
		/// Tells timerForm_Tick what to do. Load is the only value.
		/// </summary>
		private Action _action = Action.Load;
		
		private System.Windows.Forms.Timer timerForm;
		#endregion

		#region Constructor/Dispose...
		public frmRefCityList()
		{
			Log.Write(this, "frmRefCityList");

			InitializeComponent();
		} 

		protected override void Dispose( bool disposing )
		{
			Log.Write(this, "Dispose");
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Designer generated code...
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRefCityList));
			this.listViewCity = new System.Windows.Forms.ListView();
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
			// listViewCity
			// 
			this.listViewCity.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName});
			this.listViewCity.FullRowSelect = true;
			this.listViewCity.GridLines = true;
			this.listViewCity.Location = new System.Drawing.Point(0, 32);
			this.listViewCity.MultiSelect = false;
			this.listViewCity.Name = "listViewCity";
			this.listViewCity.Size = new System.Drawing.Size(472, 360);
			this.listViewCity.TabIndex = 3;
			this.listViewCity.UseCompatibleStateImageBehavior = false;
			this.listViewCity.View = System.Windows.Forms.View.Details;
			this.listViewCity.SelectedIndexChanged += new System.EventHandler(this.listViewCity_SelectedIndexChanged);
			this.listViewCity.DoubleClick += new System.EventHandler(this.listViewCity_DoubleClick);
			this.listViewCity.Enter += new System.EventHandler(this.listViewCity_Enter);
			this.listViewCity.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCity_ColumnClick);
			this.listViewCity.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewCity_MouseMove);
			this.listViewCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewCity_KeyDown);
			this.listViewCity.Click += new System.EventHandler(this.listViewCity_Click);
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
			// frmRefCityList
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
			this.Controls.Add(this.listViewCity);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 200);
			this.Name = "frmRefCityList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "References: City List";
			this.Load += new System.EventHandler(this.frmRefCityList_Load);
			this.SizeChanged += new System.EventHandler(this.frmRefCity_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Events...
		private void frmRefCityList_Load(object sender, System.EventArgs e)
		{
			Log.Write(this, "frmRefCity_Load");
			try
			{
				// The flag is raised during setup so that control events fired here cannot start a
				// reload. It is cleared again before the timer is enabled.
				this._isLoading = true;
				this._widthForm = this.Width;
				this._heightForm = this.Height;

				if (!_isSelectMode)
				{
					this.buttonSelect.Visible = false;
					this.buttonSelect.Enabled = false;
					// Select mode needs a wider minimum size so that the extra Select button still
					// fits in the bottom row.
					this.MinimumSize = new Size(350, 200);
				}
				else
				{
					this.MinimumSize = new Size(420, 200);
				}

				if (_frm == null)
				{
					_frm = new frmWait();
					_frm.Show();
				}
				this._isLoading = false;
				_action = Action.Load;
				this.timerForm.Enabled = true;
			}
			catch (Exception ex)
			{
				Log.Error(this, "frmRefCityList_Load", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this._isLoading = false;
			}
		}

		private void frmRefCity_SizeChanged(object sender, System.EventArgs e)
		{
			Log.Write(this, "frmRefCity_SizeChanged");
			try
			{
				// Heights under 100 are ignored, and the stored size is not updated in that case.
				if (this.Height < 100) return;
				int width = this.Width;
				int height = this.Height;
				// Only the change since the last call is applied. For example, if the form goes
				// from 480 to 580 wide, widthDelta is 100: the list and its column grow by 100 and
				// the right-hand buttons move 100 to the right.
				int widthDelta = width - _widthForm;
				int heightDelta = height - _heightForm;
				this._widthForm = width;
				this._heightForm = height;
				foreach (Control ctrl in this.Controls)
				{
					// The list stretches in both directions. The filter controls stay at the top
					// left, Cancel moves only downward, and every other control moves right and
					// down.
					if (ctrl.Name == "listViewCity")
					{
						ctrl.Width += widthDelta;
						ctrl.Height += heightDelta;
						foreach (ColumnHeader columns in ((ListView)ctrl).Columns)
							columns.Width += widthDelta;
					}
					else if (ctrl.Name == "labelName") continue;
					else if (ctrl.Name == "textBoxName") continue;
					else if (ctrl.Name == "checkBoxWholeWord") continue;
					else if (ctrl.Name == "buttonCancel")
						ctrl.Top += heightDelta;
					else
					{
						ctrl.Left += widthDelta;
						ctrl.Top += heightDelta;
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error(this, "frmRefCity_SizeChanged", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonCancel_Click");
			try
			{
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
				Close();
			}
			catch (Exception ex)
			{
				Log.Error(this, "buttonCancel_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		private void LoadCityList(string name, bool isWholeMatch)
		{
			Log.Write(this, "LoadCityList");
			// A call made while a load is already running returns at once and does nothing.
			if (this._isLoading) return;
			this._isLoading = true;
			
			// There is no catch block here. Errors go up to timerForm_Tick, which closes the wait
			// form and reports them, while finally always clears the flag.
			try
			{
			// Clearing the list removes the selection, so the buttons that act on a selected row
			// are disabled until a row is picked again.
			this.listViewCity.Items.Clear();
			this.buttonDelete.Enabled = false;
			this.buttonDetails.Enabled = false;
			this.buttonSelect.Enabled = false;
			
			Accounting.ClassLibrary.City city = new Accounting.ClassLibrary.City();
			CityCollection cities = city.LoadCitys(name, isWholeMatch);
			if (cities.Count > 0)
			{
				foreach(Accounting.ClassLibrary.City cityItem in cities)
				{
					ListViewItem listViewItem = new ListViewItem(cityItem.Name);
					// The City object is stored on the row. Details, Delete, Select and the sort
					// comparer all read it back from Tag.
					listViewItem.Tag = cityItem;
					// This selects again the city that was just added, edited, or chosen as the
					// neighbour of a deleted row.
					if (cityItem.Id == _selectedIndex)
					{
						listViewItem.Selected = true;
						listViewItem.Focused = true;
					}

					listViewCity.Items.Add(listViewItem);
				}
			}
			statusBarForm.Panels[0].Text = "Count: " + listViewCity.Items.Count.ToString();

			}
			finally
			{
				_isLoading = false;
			}
		}
		
		private void listViewCity_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				// Set the ListViewItemSorter property to a new ListViewItemComparer object. 
				this.listViewCity.ListViewItemSorter = new ListViewItemComparer(e.Column, this._isOrderAsc);

				// change the order
				if (this._isOrderAsc) this._isOrderAsc = false;
				else this._isOrderAsc = true;
			}
			catch (Exception ex)
			{
				Log.Error(this, "listViewCity_ColumnClick", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		private void listViewCity_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.buttonDelete.Enabled = false;
				this.buttonDetails.Enabled = false;
				this.buttonSelect.Enabled = false;

				if (this.listViewCity.SelectedItems.Count > 0)
				{
					this.buttonDelete.Enabled = true;
					this.buttonDetails.Enabled = true;
					this.buttonSelect.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				Log.Error(this, "listViewCity_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonNew_Click");
			try
			{
				Accounting.ClassLibrary.City city = new Accounting.ClassLibrary.City();
				frmRefCity frm = new frmRefCity();
				frm.TheCity = city;
				DialogResult result = frm.ShowDialog(this);
				// After Cancel nothing was saved, so the list is not reloaded.
				if (result == DialogResult.Cancel)
				{
					frm.Dispose();
					return;
				}
				else
					city = frm.TheCity;
				// The new city's Id is kept so that its row is selected after the reload.
				_selectedIndex = city.Id;

				frm.Dispose();

				if (this._frm == null)
				{
					this._frm = new frmWait();
					this._frm.Show();
				}
				this.listViewCity.Focus();
				_action = Action.Load;
				this.timerForm.Enabled = true;
			}
			catch (Exception ex)
			{
				Log.Error(this, "buttonNew_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		private void buttonDetails_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonDetails_Click");
			try
			{
				if (this.listViewCity.SelectedItems.Count > 0)
				{
					// Get the detailed information
					Accounting.ClassLibrary.City city = new Accounting.ClassLibrary.City();
					// The object from the row's Tag is used directly, so LoadCity and any edits in
					// the dialog apply to that same instance.
					city = (Accounting.ClassLibrary.City)this.listViewCity.SelectedItems[0].Tag;
					city.LoadCity(); // get details

					frmRefCity frm = new frmRefCity();
					frm.TheCity = city;
					DialogResult result = frm.ShowDialog(this);
					frm.Dispose();
					// The dialog was already disposed above, but the result was saved first, so
					// Cancel still skips the reload.
					if (result == DialogResult.Cancel) return;
					_selectedIndex = city.Id;
					if (this._frm == null)
					{
						this._frm = new frmWait();
						this._frm.Show();
					}
					this.listViewCity.Focus();
					_action = Action.Load;
					this.timerForm.Enabled = true;
				}
			}
			catch (Exception ex)
			{
				Log.Error(this, "buttonDetails_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			if (this._isSelectMode)
			{
				if (listViewCity.SelectedItems.Count > 0)
				{
					// Get the detailed information
					_city = (Accounting.ClassLibrary.City)this.listViewCity.SelectedItems[0].Tag;
					// Details are loaded before returning, so the caller gets a full record rather
					// than the list entry alone.
					_city.LoadCity(); // get details

					DialogResult = System.Windows.Forms.DialogResult.OK;
					Hide();
				}
			}
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonDelete_Click");
			try
			{
				if (listViewCity.SelectedItems.Count > 0)
				{
					DialogResult result = MessageBox.Show("Are you sure you wish to delete this City?", "Delete Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (result == DialogResult.Yes)
					{
						Accounting.ClassLibrary.City city = (Accounting.ClassLibrary.City)listViewCity.SelectedItems[0].Tag;
						city.DeleteCity();

						// The row to select after the reload is a neighbour in the list, which
						// still holds the deleted row at this point. Deleting row 2 gives row 1,
						// and deleting row 0 gives row 1; if that position is past the end, row 0
						// is used.
						int index = this.listViewCity.SelectedItems[0].Index -1;
						if (index < 0) index = this.listViewCity.SelectedItems[0].Index +1;
						if (!(this.listViewCity.Items.Count > index)) index = 0;
						city = (Accounting.ClassLibrary.City)this.listViewCity.Items[index].Tag;
						city.LoadCity(); // get details
						_selectedIndex = city.Id;

						if (this._frm == null)
						{
							this._frm = new frmWait();
							this._frm.Show();
						}
						this.listViewCity.Focus();
						_action = Action.Load;
						this.timerForm.Enabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error(this, "buttonDelete_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		private void listViewCity_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click does the same as Space in listViewCity_KeyDown: Details in normal mode,
			// Select in select mode.
			if (!this._isSelectMode) buttonDetails_Click(sender, e);
			else buttonSelect_Click(sender, e);
		}

		private void timerForm_Tick(object sender, System.EventArgs e)
		{
			// While a load is running, the tick returns without disabling the timer, so it tries
			// again on the next tick.
			if (this._isLoading) return;
			try
			{
				// The timer is stopped first so that each request produces a single load.
				this.timerForm.Enabled = false;
				switch (_action)
				{
					case Action.Load:
						string name = this.textBoxName.Text.Trim();
						bool isWholeMatch = this.checkBoxWholeWord.Checked;
						this.LoadCityList(name, isWholeMatch);
						break;
				}

				// The wait form is closed on both the success and the error path, so a failed load
				// does not leave it open.
				if (this._frm != null)
				{
					this._frm.Close();
					this._frm.Dispose();
					this._frm = null;
				}
			}
			catch (Exception ex)
			{
				if (this._frm != null)
				{
					this._frm.Close();
					this._frm.Dispose();
					this._frm = null;
				}
				Log.Error(this, "timerForm_Tick", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		/// <summary>
		/// Each edit of the filter schedules a full reload. Changing the check box comes through
		/// here too.
		/// </summary>
		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			if (this._isLoading) return;

			if (this._frm == null)
			{
				this._frm = new frmWait();
				this._frm.Show();
			}
			// Focus is put back on the text box so that typing in the filter can continue after
			// the wait window opens.
			this.textBoxName.Focus();
			_action = Action.Load;
			this.timerForm.Enabled = true;
		}

		private void checkBoxWholeWord_CheckedChanged(object sender, System.EventArgs e)
		{
			textBoxName_TextChanged(sender, e);
		}

		private void listViewCity_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Delete:
					// Null sender and arguments are passed because the called handlers do not use
					// them.
					buttonDelete_Click(null, null);
					break;
				case Keys.Space:
					if (!this._isSelectMode) buttonDetails_Click(null, null);
					else buttonSelect_Click(null, null);
					break;
			}
		}

		private void listViewCity_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (Exception ex)
			{
				Log.Error(this, "listViewCity_MouseMove", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		private void listViewCity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (Exception ex)
			{
				Log.Error(this, "listViewCity_SelectedIndexChanged", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		private void listViewCity_Enter(object sender, System.EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (Exception ex)
			{
				Log.Error(this, "listViewCity_Enter", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{}
		}

		/// <summary>
		/// Enables Delete, Details and Select only while a row is selected. It is called on mouse
		/// move, on selection change and when the list gets focus.
		/// </summary>
		private void Buttons()
		{
			if (listViewCity.SelectedItems.Count <= 0)
			{
				this.buttonDelete.Enabled = false;
				this.buttonDetails.Enabled = false;
				this.buttonSelect.Enabled = false;
			}
			else
			{
				this.buttonDelete.Enabled = true;
				this.buttonDetails.Enabled = true;
				this.buttonSelect.Enabled = true;
			}
		}
		#endregion

		#region ListViewItemComparer
		/// <summary>
		/// Sorts rows by the City stored in each row's Tag. Column 0 compares names with
		/// String.Compare, and any other column treats every pair as equal.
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
				Accounting.ClassLibrary.City line1 = (Accounting.ClassLibrary.City)(((ListViewItem)x).Tag);
				Accounting.ClassLibrary.City line2 = (Accounting.ClassLibrary.City)(((ListViewItem)y).Tag);
				switch (_col)
				{
					case 0: // Name
						string name1 = line1.Name;
						string name2 = line2.Name;
						i = String.Compare(name1, name2);
						break;
				}

				// Descending order is produced by negating the ascending result, so a result of -1
				// for "Austin" before "Boston" becomes 1.
				if (!_isOrderAsc) i = -i; // invert comparison

				// Return the results of the comparison.
				return i;
			}
		}
		#endregion

		#region Enumerations...
		/// <summary>
		/// The kinds of work timerForm_Tick can perform. Load is currently the only one.
		/// </summary>
		private enum Action
		{
			Load     = 0,
		}
		#endregion
	}
}
