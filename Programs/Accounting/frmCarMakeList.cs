/*
 * Shows car makes in a list filtered by name, optionally by whole word, and in select mode lets a
 * parent form take one. Loading is deferred: Load and any filter change show a wait form, set
 * _action and enable timerForm, and the tick reads the filter, calls LoadCarMakeList and closes
 * the wait form. _isLoading stops the handlers and the tick from starting a load while one is
 * running. Choosing an item stores its CarMake in TheCarMake, calls LoadCarMake on it and sets
 * DialogResult to OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Accounting.ClassLibrary;
using Accounting.Properties;

namespace Accounting
{
	/// <summary>
	/// Summary description for frmCarMakeList.
	/// </summary>
	public class frmCarMakeList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listViewCarMake;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.StatusBar statusBarForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelCount;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.CheckBox checkBoxWholeWord;
		private System.Windows.Forms.Timer timerForm;

		/// <summary>
		/// Direction for the next column-click sort, flipped after each click, so the first click
		/// sorts ascending and the second descending.
		/// </summary>
		private bool _isOrderAsc = true;
		/// <summary>
		/// Last form width and height, set in Load and compared on each resize to get how far the
		/// controls must move.
		/// </summary>
		private int _widthForm = 0;
		private int _heightForm = 0;
		/// <summary>
		/// Set/Get the "selected" car make.
		/// </summary>
		public CarMake TheCarMake
		{
			get {return _carMake;}
			set {_carMake = value;}
		}
		/// <summary>
		/// To know if the form is in select mode (from a parent form).
		/// </summary>
		public bool SelectMode
		{
			get {return _isSelectMode;}
			set {_isSelectMode = value;}
		}
		/// <summary>
		/// Set/Get the "selected" car make.
		/// </summary>
		private ClassLibrary.CarMake _carMake = null;
		/// <summary>
		/// To know if the form is in select mode (from a parent form).
		/// </summary>
		private bool _isSelectMode = false;

		/// <summary>
		/// Wait form, created only when null and closed, disposed and nulled by the timer tick, so
		/// at most one is open at a time.
		/// </summary>
		private frmWait _frm = null;
		/// <summary>
		/// True while Load runs or LoadCarMakeList fills the list; TextChanged and the timer tick
		/// return early while it is set.
		/// </summary>
		private bool _isLoading = false;
        /// <summary>
        /// Work for the next timer tick; Load is the only value.
        /// </summary>
        private Action _action = Action.Load;
		private enum Action
		{
			Load = 0
		}
        public frmCarMakeList()
		{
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCarMakeList));
            this.components = new System.ComponentModel.Container();
            this.listViewCarMake = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.buttonCancel = new System.Windows.Forms.Button();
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
            // listViewCarMake
            // 
            this.listViewCarMake.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName});
            this.listViewCarMake.FullRowSelect = true;
            this.listViewCarMake.GridLines = true;
            this.listViewCarMake.Location = new System.Drawing.Point(0, 32);
            this.listViewCarMake.MultiSelect = false;
            this.listViewCarMake.Name = "listViewCarMake";
            this.listViewCarMake.Size = new System.Drawing.Size(472, 360);
            this.listViewCarMake.TabIndex = 3;
            this.listViewCarMake.View = System.Windows.Forms.View.Details;
            this.listViewCarMake.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewCarMake_KeyDown);
            this.listViewCarMake.Click += new System.EventHandler(this.listViewCarMake_Click);
            this.listViewCarMake.DoubleClick += new System.EventHandler(this.listViewCarMake_DoubleClick);
            this.listViewCarMake.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCarMake_ColumnClick);
            this.listViewCarMake.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewCarMake_MouseMove);
            this.listViewCarMake.Enter += new System.EventHandler(this.listViewCarMake_Enter);
            this.listViewCarMake.SelectedIndexChanged += new System.EventHandler(this.listViewCarMake_SelectedIndexChanged);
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
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(56, 6);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(104, 20);
            this.textBoxName.TabIndex = 1;
            this.textBoxName.Text = "";
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(8, 8);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 16);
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
            this.statusBarPanelCount.Text = "Count:";
            this.statusBarPanelCount.Width = 456;
            // 
            // buttonSelect
            // 
            this.buttonSelect.Location = new System.Drawing.Point(392, 400);
            this.buttonSelect.Name = "buttonSelect";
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
            // frmCarMakeList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(472, 453);
            this.Controls.Add(this.checkBoxWholeWord);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.statusBarForm);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.listViewCarMake);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "frmCarMakeList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Car Make List";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.SizeChanged += new System.EventHandler(this.frmRefCarMake_SizeChanged);
            this.Load += new System.EventHandler(this.frmCarMakeList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		#region Form Events

		#region frmCarMakeList_Load

		private void frmCarMakeList_Load(object sender, System.EventArgs e)
		{
			try
			{
				_isLoading = true;
				_widthForm = this.Width;
				_heightForm = this.Height;
			
				// Outside select mode the Select button is hidden and disabled, and the minimum
				// width drops from 420 to 350.
				if (!_isSelectMode)
				{
					buttonSelect.Visible = false;
					buttonSelect.Enabled = false;
					this.MinimumSize = new System.Drawing.Size(350, 200);
				}
				else
				{
					this.MinimumSize = new System.Drawing.Size(420, 200);
				}

				if (_frm == null)
				{
					_frm = new frmWait();
					_frm.Show();
				}

				_isLoading = false;
				_action = Action.Load;
				// The list is not filled here but on the first timer tick.
				timerForm.Enabled = true;
				
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            finally
			{
				// Clears the flag even if setup threw, so later text changes and ticks are not
				// blocked.
				_isLoading = false;
			}
		}

		#endregion

		#region frmRefCarMake_SizeChanged

		private void frmRefCarMake_SizeChanged(object sender, System.EventArgs e)
		{
			try
			{	
				// Heights under 100 are skipped without updating the stored size, so the next
				// accepted resize is measured from the last size of 100 or more.
				if (this.Height < 100) return;
				int width = this.Width;
				int height = this.Height;

				// Example: going from 472 to 572 wide gives widthDiff 100, so the list and its
				// column grow by 100, Select moves 100 right and Cancel does not move sideways.
				int widthDiff = width - _widthForm;
				int heightDiff = height - _heightForm;

				_widthForm = width;
				_heightForm = height;

				#region size / move
				// The filter row keeps its top-left place, Cancel only moves down, and every other
				// control, such as Select and the status bar, moves right and down.
				foreach (Control c in this.Controls)
				{
					if (c.Name == "listViewCarMake")
					{
						c.Width += widthDiff;
						c.Height += heightDiff;

						foreach (ColumnHeader h in ((ListView)(c)).Columns)
							h.Width += widthDiff;
					}
					else if (c.Name == "labelName")
					{
						continue;
					}
                    else if (c.Name == "textBoxName")
					{
						continue;
					}
					else if (c.Name == "checkBoxWholeWord")
					{
						continue;
					}
					else if (c.Name == "buttonCancel")
					{
						c.Top += heightDiff;
					}
					else
					{
						c.Left += widthDiff;
						c.Top += heightDiff;
					}
				}
				#endregion
			}
			catch (Exception err)
			{
                MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            finally
			{
			}
		}

		#endregion

		#region buttonCancel_Click

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			try
			{	

				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            finally
			{
			}
		}

		#endregion

		#endregion

		#region Methods

		#region LoadCarMakeList

		/// <summary>
        /// Load the car make.
		/// </summary>
        private void LoadCarMakeList(string name, bool isWholeMatch)
		{
			// A call made while a load is running returns at once; the finally clears the flag
			// even when the load throws, and the exception reaches the timer tick's catch.
			if (_isLoading) return;

			_isLoading = true;
			try
			{
			listViewCarMake.Items.Clear();

			// The list was just cleared, so nothing is selected; Buttons turns Select back on once
			// an item is selected.
			buttonSelect.Enabled = false;

			//Look for options
			Options options = new Options(Program.CurrentUser.Username);

			//Load user options
			options.LoadOptionsPath();

			CarMake car = new CarMake();
			// The loader and each returned item get the path from the current user's options.
			car.FullPath = options.LandavelPath;

            CarMakeCollection carMakeCollection = car.LoadCarMakes(name, isWholeMatch);
			
			if (carMakeCollection.Count > 0)
			{
				ListViewItem item;

				foreach (CarMake c in carMakeCollection)
				{
					item = new ListViewItem(c.Name);
					c.FullPath = options.LandavelPath;
					// The CarMake rides in Tag; the sort comparer and the Select handler read it
					// back from there.
					item.Tag = c;

					listViewCarMake.Items.Add(item);
				}
			}

			// Shows "Count: 0" when nothing matches.
			statusBarForm.Panels[0].Text = "Count: " + listViewCarMake.Items.Count.ToString();
			}
			finally
			{
				_isLoading = false;
			}
		}

		#endregion

		#endregion

		#region Events

		private void listViewCarMake_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				// Assigning a new comparer makes the list sort itself at once in the current
				// direction.
				this.listViewCarMake.ListViewItemSorter = new ListViewItemComparer(e.Column, _isOrderAsc);
				_isOrderAsc = !_isOrderAsc;
			}
			catch (Exception err)
			{
				Log.Error(this, "listViewCarMake_ColumnClick", err);
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            finally
			{
			}
		}
		//sort the data deferent depending on colomn and order.
		private class ListViewItemComparer : IComparer
		{
			private int _col = 0;
			private bool _isOrderAsc = false;
			public ListViewItemComparer(int column, bool isOrderAsc)
			{
				_col = column;
				_isOrderAsc = isOrderAsc;
			}

			/// <summary>
			/// Only column 0 is compared; any other column gives 0 for every pair. Example: names
			/// "A" and "B" give a negative result, which becomes positive when descending.
			/// </summary>
			public int Compare(object x, object y)
			{
				int result = 0;
				CarMake carx = (CarMake)(((ListViewItem)x).Tag);
				CarMake cary = (CarMake)(((ListViewItem)y).Tag);
				
				if (_col == 0) // sort by name
				{
					string strx = carx.Name;
					string stry = cary.Name;

					// String.Compare with no options compares by the current culture, and case
					// matters.
					result = String.Compare(strx, stry);
				}

				//Decending if false
				if (!_isOrderAsc)
					result = -result;

				return result;
			}
		}
		#region listViewCarMake_Click

		private void listViewCarMake_Click(object sender, System.EventArgs e)
		{
			try
			{
				buttonSelect.Enabled = false;
				
				if (listViewCarMake.SelectedItems.Count > 0)
				{
					buttonSelect.Enabled = true;
				}
			}
			catch (Exception err)
			{
				Log.Error(this, "listViewCarMake_Click", err);
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            finally
			{
			}
		}

		#endregion

		#region buttonSelect_Click

		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			if (_isSelectMode)
			{
				if (listViewCarMake.SelectedItems.Count > 0)
				{
					// MultiSelect is off, so the first selected item is the only one.
					_carMake = (CarMake)(listViewCarMake.SelectedItems[0].Tag);
					_carMake.LoadCarMake();
					this.DialogResult = DialogResult.OK;
					// The form is hidden with DialogResult OK, so a parent can still read
					// TheCarMake.
					this.Hide();
				}
			}
		}

		#endregion

		#region listViewCarMake_DoubleClick

		private void listViewCarMake_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click acts like the Select button and does nothing outside select mode.
			buttonSelect_Click(sender, e);
		}

		#endregion

		#region timerForm_Tick

		private void timerForm_Tick(object sender, System.EventArgs e)
		{
			// While a load runs the tick returns and leaves the timer on, so the load is tried
			// again on a later tick.
			if (_isLoading) return;

			try
			{	
				// The timer is turned off first, so each trigger gives one load.
				timerForm.Enabled = false;
				switch (_action)
				{
					case Action.Load:
                        // Leading and trailing spaces are trimmed before filtering.
                        string name = this.textBoxName.Text.Trim();
						bool isWholeMatch = this.checkBoxWholeWord.Checked;
                        this.LoadCarMakeList(name, isWholeMatch);

						break;
				}

				// The wait form is closed here and also in the catch, so it does not stay open
				// after a failed load.
				if (_frm != null)
				{
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}
			}
			catch(Exception err)
			{
				if (_frm != null)
				{
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}
				Log.Error(this, "timerForm_Tick", err);
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            finally
			{
			}
		}

		#endregion

		#region textBoxName_TextChanged

		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			if (_isLoading) return;
			
			if (_frm == null)
			{
				_frm = new frmWait();
				_frm.Show();
			}

			// Puts focus back in the name box after the wait form is shown.
			textBoxName.Focus();
			_action = Action.Load;
			// Asks for a reload on the next timer tick.
			timerForm.Enabled = true;
		}

		#endregion

		#region checkBoxWholeWord_CheckedChanged

		private void checkBoxWholeWord_CheckedChanged(object sender, System.EventArgs e)
		{
			// Toggling whole-word matching runs the same reload path as typing a name.
			textBoxName_TextChanged(sender, e);
		}

		#endregion

		#region listViewCarMake_KeyDown

		private void listViewCarMake_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch((Keys)e.KeyCode)
			{
				case Keys.Return: 
				case Keys.Space:
				{
					// Return and Space select the item; the null arguments are never read by
					// buttonSelect_Click.
					buttonSelect_Click(null, null);

					break;
				}
			}
		}

		#endregion

		#region listViewCarMake_MouseMove

		private void listViewCarMake_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (Exception err)
			{
				Log.Error(this, "listViewCarMake_MouseMove", err);
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            finally
			{
			}
		}

		#endregion

		#region listViewCarMake_SelectedIndexChanged

		private void listViewCarMake_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (Exception err)
			{
				Log.Error(this, "listViewCarMake_SelectedIndexChanged", err);
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            finally
			{
			}
		}

		#endregion

		#region listViewCarMake_Enter

		private void listViewCarMake_Enter(object sender, System.EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (Exception err)
			{
				Log.Error(this, "listViewCarMake_Enter", err);
				MessageBox.Show(err.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            finally
			{
			}
		}

		#endregion

		#region Buttons

		/// <summary>
		/// Enable/Disable buttons
		/// </summary>
		private void Buttons()
		{
			// Select is enabled only while an item is selected; outside select mode the button
			// stays hidden either way.
			if (!(listViewCarMake.SelectedItems.Count > 0))
			{
				buttonSelect.Enabled = false;
			}
			else
			{
				buttonSelect.Enabled = true;
			}
		}
		#endregion
		
		#endregion
	}
}
