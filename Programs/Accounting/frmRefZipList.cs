/*
 * Lists zip records filtered by name, optionally as a whole word, and lets the user create, edit,
 * delete or, in select mode, pick one. Loading is deferred: each trigger shows a wait window, sets
 * _action to Load and enables timerForm, and the tick reads the filter box and checkbox, calls
 * LoadZipList, then closes the wait window. _isLoading keeps loads from overlapping and stops
 * filter events raised during a load from queuing another. _selectedIndex carries the Id of the
 * record to reselect after each reload. In select mode the chosen record is left in TheZip with
 * DialogResult OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Accounting.ClassLibrary;

namespace Accounting
{
	/// <summary>
	/// Summary description for frmRefZipList.
	/// </summary>
	public class frmRefZipList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonDetails;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listViewZip;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.StatusBar statusBarForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelCount;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.CheckBox checkBoxWholeWord;
		private System.Windows.Forms.Timer timerForm;
		/// <summary>
		/// Direction for the next column click; it is flipped after each click, so the first sort
		/// is ascending and repeated clicks alternate.
		/// </summary>
		private bool _isOrderAsc = true;
		/// <summary>
		/// Last accepted form size; frmRefZip_SizeChanged moves controls by the difference from
		/// these and then updates them.
		/// </summary>
		private int _widthForm = 0;
		private int _heightForm = 0;
		private Zip _zip = null;
		private bool _isSelectMode = false;
		/// <summary>
		/// Wait window shown while a load is pending; null when none is open, and closed by
		/// timerForm_Tick whether the load succeeds or throws.
		/// </summary>
		private frmWait _frm = null;
		private bool _isLoading = false;
		/// <summary>
		/// Holds a record Id, not a list position; LoadZipList compares it with each row's Id.
		/// </summary>
		private int _selectedIndex = -1;
		/// <summary>
		/// Tells timerForm_Tick what to run; Load is its only value.
		/// </summary>
		private enum Action
		{
			Load,
		}
		private Action _action = Action.Load;


		#region ListViewItemComparer: Sorts the item

		/// <summary>
		/// This class is an implementation of the 'IComparer' interface.
		/// </summary>
		private class ListViewItemComparer : IComparer 
		{
			private int _col=0;
			private bool _isOrderAsc=false;

			public ListViewItemComparer(int column, bool isOrderAsc) 
			{
				_col=column;
				_isOrderAsc = isOrderAsc; 
			}
            public int Compare(object x, object y)
            {
                int retval = 0;

                Zip rowX = (Zip)((ListViewItem)x).Tag;
                Zip rowY = (Zip)((ListViewItem)y).Tag;

                // Only column 0 compares names; any other column leaves retval at 0, so all items
                // count as equal.
                if (_col == 0)
                {
                    string nameX = rowX.Name;
                    string nameY = rowY.Name;

                    retval = string.Compare(nameX, nameY);
                }

                // Descending order negates the result; for names "A" and "B", -1 becomes 1.
                if (_isOrderAsc == false)
                    retval = -retval;

                return retval;
            }
		}
		#endregion
		/// <summary>
		/// In select mode, holds the record chosen by buttonSelect_Click for the caller to read
		/// once the dialog returns OK.
		/// </summary>
		public Zip TheZip
		{
			get
			{
				return _zip;
			}
			set
			{
				_zip = value;
			}
		}

		/// <summary>
		/// Must be set before the form loads, because frmRefZipList_Load hides the Select button
		/// based on it.
		/// </summary>
		public bool SelectMode
		{
			get
			{
				return _isSelectMode;
			}
			set
			{
				_isSelectMode = value;
			}
		}

		public frmRefZipList()
		{
			Log.Write(this, "frmRefZipList");

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			Log.Write(this, "Dispose");

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRefZipList));
			this.listViewZip = new System.Windows.Forms.ListView();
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
			// listViewZip
			// 
			this.listViewZip.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName});
			this.listViewZip.FullRowSelect = true;
			this.listViewZip.GridLines = true;
			this.listViewZip.Location = new System.Drawing.Point(0, 32);
			this.listViewZip.MultiSelect = false;
			this.listViewZip.Name = "listViewZip";
			this.listViewZip.Size = new System.Drawing.Size(472, 360);
			this.listViewZip.TabIndex = 3;
			this.listViewZip.UseCompatibleStateImageBehavior = false;
			this.listViewZip.View = System.Windows.Forms.View.Details;
			this.listViewZip.SelectedIndexChanged += new System.EventHandler(this.listViewZip_SelectedIndexChanged);
			this.listViewZip.DoubleClick += new System.EventHandler(this.listViewZip_DoubleClick);
			this.listViewZip.Enter += new System.EventHandler(this.listViewZip_Enter);
			this.listViewZip.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewZip_ColumnClick);
			this.listViewZip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewZip_MouseMove);
			this.listViewZip.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewZip_KeyDown);
			this.listViewZip.Click += new System.EventHandler(this.listViewZip_Click);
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
			// frmRefZipList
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
			this.Controls.Add(this.listViewZip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 200);
			this.Name = "frmRefZipList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "References: Zip List";
			this.Load += new System.EventHandler(this.frmRefZipList_Load);
			this.SizeChanged += new System.EventHandler(this.frmRefZip_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Records the starting size as the resize baseline, adjusts the Select button and minimum
		/// size to the mode, then schedules the first load through the timer so the list fills
		/// after the form appears.
		/// </summary>
		private void frmRefZipList_Load(object sender, System.EventArgs e)
		{
			Log.Write(this, "frmRefZip_Load");

			try
			{
				_isLoading = true;

				_widthForm = this.Width;
				_heightForm = this.Height;

				// Outside select mode the Select button is hidden and disabled, and the form may
				// shrink to a narrower minimum.
				if(_isSelectMode == false)
				{
					buttonSelect.Visible = false;
					buttonSelect.Enabled = false;
					this.MinimumSize = new Size(350,200);
				}
				else
				{
					this.MinimumSize = new Size(420,200);
				}
				
				if(_frm == null)
				{
					_frm = new frmWait();
					_frm.Show();
				}

				_isLoading = false;

				_action = Action.Load;
				timerForm.Enabled = true;				
			}
			catch(Exception ex)
			{
				Log.Error(this, "frmRefZipList_Load", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
			finally
			{
				_isLoading = false;
			}
		}

		/// <summary>
		/// Moves controls by the change in form size. Example: widening from 480 to 530 gives
		/// widthOffset 50, so the list and its column grow by 50, the filter row stays put, Cancel
		/// only moves down, and every other control shifts right 50 and down by the height change.
		/// </summary>
		private void frmRefZip_SizeChanged(object sender, System.EventArgs e)
		{
			Log.Write(this, "frmRefZip_SizeChanged");

			try
			{
				// Heights below 100 are ignored without updating the baseline, so the next
				// accepted size is measured against the last accepted one.
				if(this.Height < 100)
					return;

				int width = this.Width;
				int height = this.Height;

				int widthOffset = width - _widthForm;
				int heightOffset = height - _heightForm;

				_widthForm = width;
				_heightForm = height;

				// Controls are matched by their Name strings; renaming one in the designer drops
				// it into the final branch.
				foreach (Control c in this.Controls)
				{
					if(c.Name == "listViewZip")
					{
						c.Width = c.Width + widthOffset;
						c.Height = c.Height + heightOffset;

						foreach (ColumnHeader ch in ((ListView)c).Columns)
							ch.Width = ch.Width + widthOffset;
					}
					else if(c.Name == "labelName")
					{
						continue;
					}
					else if(c.Name == "textBoxName")
					{
						continue;
					}
					else if(c.Name == "checkBoxWholeWord")
					{
						continue;
					}
					else if(c.Name == "buttonCancel")
					{
						c.Top = c.Top + heightOffset;
					}
					else
					{
						c.Left = c.Left + widthOffset;
						c.Top = c.Top + heightOffset;
					}
				}

			}
			catch(Exception ex)
			{
				Log.Error(this, "frmRefZip_SizeChanged", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
			finally
			{
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonCancel_Click");

			try
			{
				DialogResult = DialogResult.Cancel;			
				Close();
			}
			catch(Exception ex)
			{
				Log.Error(this, "buttonCancel_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
			finally
			{
			}
		}

		#region LoadZipList
		/// <summary>
		/// Rebuilds the list from Zip.LoadZips. It returns at once if a load is running, and the
		/// finally block clears the flag even when the query throws, letting the exception reach
		/// timerForm_Tick.
		/// </summary>
		private void LoadZipList(string name, bool isWholeMatch)
		{
			Log.Write(this, "LoadZipList");

			if(_isLoading)  return;
			_isLoading = true;
			try
			{

			listViewZip.Items.Clear();	

			// Clearing the list drops any selection, so the action buttons start disabled.
			buttonDelete.Enabled = false;
			buttonDetails.Enabled = false;
			buttonSelect.Enabled = false;

			Zip zip = new Zip();
			ZipCollection zipCollection = zip.LoadZips(name, isWholeMatch);

			if(zipCollection.Count > 0)
			{				
				foreach (Zip row in zipCollection)
				{
					ListViewItem item = new ListViewItem(row.Name);
					// The Zip in Tag is what the comparer, Details, Select and Delete read back.
					item.Tag = row;

					// Reselects the record just created, edited or chosen as the neighbour of a
					// deleted one.
					if(row.Id == _selectedIndex)
					{
						item.Selected = true;
						item.Focused = true;
					}

					listViewZip.Items.Add(item);
				}
			}
		
			statusBarForm.Panels[0].Text = "Count: " + listViewZip.Items.Count.ToString();
			
			}
			finally
			{
				_isLoading = false;
			}
		}
		#endregion

		private void listViewZip_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				// Setting a new sorter sorts the list at once with the current direction; the flag
				// is toggled only afterwards.
				listViewZip.ListViewItemSorter = new ListViewItemComparer(e.Column, _isOrderAsc);
				_isOrderAsc = !_isOrderAsc;
			}
			catch(Exception ex)
			{
				Log.Error(this, "listViewZip_ColumnClick", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
			finally
			{
			}
		}

		private void listViewZip_Click(object sender, System.EventArgs e)
		{
			try
			{
				buttonDelete.Enabled = false;
				buttonDetails.Enabled = false;
				buttonSelect.Enabled = false;

				if(listViewZip.SelectedItems.Count > 0)
				{
					buttonDelete.Enabled = true;
					buttonDetails.Enabled = true;
					buttonSelect.Enabled = true;
				}
			}
			catch(Exception ex)
			{
				Log.Error(this, "listViewZip_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
			finally
			{
			}
		}

		/// <summary>
		/// Edits a blank Zip in frmRefZip; Cancel discards it without reloading. Otherwise the
		/// saved record's Id is kept so the reload selects it, and TheZip is read before the dialog
		/// is disposed.
		/// </summary>
		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonNew_Click");

			try
			{
				Zip zip = new Zip();

				frmRefZip refZipForm = new frmRefZip();
				refZipForm.TheZip = zip;

				DialogResult result = refZipForm.ShowDialog(this);

				if(result == DialogResult.Cancel)
				{
					refZipForm.Dispose();
					return;
				}
				zip = refZipForm.TheZip;

                _selectedIndex = zip.Id;

				refZipForm.Dispose();

				if(_frm == null)
				{
					_frm = new frmWait();
					_frm.Show();
				}

				listViewZip.Focus();
				
				_action = Action.Load;
				timerForm.Enabled = true;
			}
			catch(Exception ex)
			{
				Log.Error(this, "buttonNew_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
			finally
			{
			}
		}

		/// <summary>
		/// Refreshes the selected record with LoadZip, edits it in frmRefZip, and reloads the list
		/// unless the dialog was cancelled.
		/// </summary>
		private void buttonDetails_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonDetails_Click");

			try
			{
				if(listViewZip.SelectedItems.Count > 0)
				{
					Zip zip = new Zip();
					zip = (Zip)listViewZip.SelectedItems[0].Tag;
					zip.LoadZip();

					frmRefZip refZipForm = new frmRefZip();
					refZipForm.TheZip = zip;
					
					DialogResult result = refZipForm.ShowDialog(this);
								
					refZipForm.Dispose();

					if(result == DialogResult.Cancel) 
						return;

                    _selectedIndex = zip.Id;

					if(_frm == null)
					{
						_frm = new frmWait();
						_frm.Show();
					}

					listViewZip.Focus();

					_action = Action.Load;
					timerForm.Enabled = true;				
				}
			}
			catch(Exception ex)
			{
				Log.Error(this, "buttonDetails_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
			finally
			{
			}
		}
		
		/// <summary>
		/// Does nothing outside select mode or without a selection; otherwise it stores the fully
		/// loaded record in _zip and returns OK to the caller.
		/// </summary>
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			if(_isSelectMode)
			{
				if(listViewZip.SelectedItems.Count > 0)
				{
					_zip = (Zip)listViewZip.SelectedItems[0].Tag;
					_zip.LoadZip();

					DialogResult = DialogResult.OK;
					this.Hide();
				}

			}
		}

		/// <summary>
		/// After confirmation, deletes the selected record and picks a neighbour to reselect after
		/// the reload, while the deleted row is still in the list.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonDelete_Click");

			try
			{
				if (listViewZip.SelectedItems.Count > 0)
				{
					DialogResult result = MessageBox.Show("Are you sure you wish to delete this Zip?",
						"Delete Confirmation", 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question);

					if(result != DialogResult.Yes)										
						return;

					Zip zipDelete = (Zip)listViewZip.SelectedItems[0].Tag;
					zipDelete.DeleteZip();
					
					// Prefers the previous row, then the next, then the first. Example: deleting
					// index 0 of 3 gives -1, then 1, which is below Count 3, so row 1 is kept.
					int index = listViewZip.SelectedItems[0].Index - 1;
					if(index < 0)
						index = listViewZip.SelectedItems[0].Index + 1;
					if(listViewZip.Items.Count <= index)
						index = 0;

					Zip zip = (Zip)listViewZip.Items[index].Tag;
					zip.LoadZip();
					_selectedIndex = zip.Id;

					if(_frm == null)
					{
						_frm = new frmWait();
						_frm.Show();
					}

					listViewZip.Focus();

					_action = Action.Load;
					timerForm.Enabled = true;
				}
			}
			catch(Exception ex)
			{
				Log.Error(this, "buttonDelete_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
			finally
			{
			}
		}
	
		/// <summary>
		/// Double-click opens details, or picks the record in select mode.
		/// </summary>
		private void listViewZip_DoubleClick(object sender, System.EventArgs e)
		{
			if(_isSelectMode == false)
				buttonDetails_Click(sender, e);
			else
				buttonSelect_Click(sender, e);
		}

		/// <summary>
		/// While a load runs it returns with the timer still enabled, so it retries on the next
		/// tick. Otherwise it disables the timer first so each request loads once.
		/// </summary>
		private void timerForm_Tick(object sender, System.EventArgs e)
		{
			if(_isLoading) return;
			
			try
			{
				timerForm.Enabled = false;
			
				switch(_action)
				{
					case Action.Load:
						string name = textBoxName.Text.Trim();
						bool isWholeMatch = checkBoxWholeWord.Checked;

						LoadZipList(name,isWholeMatch);
						break;
				}

				if(_frm != null) 
				{
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}
			}
			catch(Exception ex)
			{
				if(_frm != null)
				{
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}

				Log.Error(this, "timerForm_Tick", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
			finally
			{
			}
		}

		/// <summary>
		/// Each filter change shows the wait window and arms the timer; changes made while a load
		/// runs are ignored.
		/// </summary>
		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			if(_isLoading) return;

			if(_frm == null)
			{
				_frm = new frmWait();
				_frm.Show();
			}

			textBoxName.Focus();
			
			_action = Action.Load;
			timerForm.Enabled = true;
		}

		/// <summary>
		/// Toggling whole-word matching reloads through the same path as typing.
		/// </summary>
		private void checkBoxWholeWord_CheckedChanged(object sender, System.EventArgs e)
		{
			textBoxName_TextChanged(sender, e);
		}

		/// <summary>
		/// Delete acts like the Delete button, and Space acts like a double-click; the handlers
		/// ignore the null arguments.
		/// </summary>
		private void listViewZip_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Delete:
					buttonDelete_Click(null,null);
					break;
				case Keys.Space:
					if(_isSelectMode == false)
						buttonDetails_Click(null,null);
					else
						buttonSelect_Click(null,null);
					break;
			}
		}

		private void listViewZip_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				Buttons();
			}
			catch(Exception ex)
			{
				Log.Error(this, "listViewZip_MouseMove", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
			finally
			{
			}
		}

		private void listViewZip_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch(Exception ex)
			{
				Log.Error(this, "listViewZip_SelectedIndexChanged", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
			finally
			{
			}
		}

		private void listViewZip_Enter(object sender, System.EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch(Exception ex)
			{
				Log.Error(this, "listViewZip_Enter", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);			
			}
			finally
			{
			}
		}

		/// <summary>
		/// Enables Delete, Details and Select only while a row is selected.
		/// </summary>
		private void Buttons()
		{
			if(listViewZip.SelectedItems.Count <= 0)
			{
				buttonDelete.Enabled = false;
				buttonDetails.Enabled = false;
				buttonSelect.Enabled = false;
			}
			else
			{
				buttonDelete.Enabled = true;
				buttonDetails.Enabled = true;
				buttonSelect.Enabled = true;
			}
		}

	}
}
