/*
 * A Windows Forms window that lists car models, filtered by name text, whole-word matching and
 * make, and that can also act as a picker. Load fills the make combo, preselects MakeFilter, shows
 * a frmWait window and starts the timer. The timer tick reads the filter controls, calls
 * LoadCarModelList, then closes the wait window. Each filter change goes back through the same
 * wait-window-and-timer path. The _isLoading flag makes handlers return early while the combo is
 * bound or a reload runs, and SelectMode and MakeFilter must be set before the form loads because
 * Load reads them.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Accounting
{
	public class frmCarModelList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listViewCarModel;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.StatusBar statusBarForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelCount;
		private System.Windows.Forms.Button buttonSelect;
		private System.Windows.Forms.CheckBox checkBoxWholeWord;
		private System.Windows.Forms.Timer timerForm;
		private System.Windows.Forms.ComboBox comboBoxMake;
		private System.Windows.Forms.Label labelMake;

		/// <summary>
		/// Direction given to the next column-click sorter; it flips after each click, so clicks
		/// alternate ascending and descending.
		/// </summary>
		private bool _isOrderAsc = true;
		/// <summary>
		/// Last accepted form width and height, set in Load; SizeChanged measures how far controls
		/// move or grow against them.
		/// </summary>
		private int _widthForm = 0;
		private int _heightForm = 0;
		/// <summary>
		/// Make name to preselect, matched exactly against the combo's display text in Load; empty
		/// means no preselection.
		/// </summary>
		private string _makeFilter = "";
		/// <summary>
		/// The model chosen through Select; stays null until a selection succeeds.
		/// </summary>
		private ClassLibrary.CarModel _carModel = null;
		private bool _isSelectMode = false;
		/// <summary>
		/// Wait window shown while a reload is pending; the handlers or Load create it, and the
		/// timer tick closes and disposes it.
		/// </summary>
		private frmWait _frm = null;
		/// <summary>
		/// While true, the combo and filter handlers and the timer tick do nothing, and
		/// LoadCarModelList returns at once instead of re-entering.
		/// </summary>
		private bool _isLoading = false;
		/// <summary>
		/// Work the timer tick performs; Load is the only value.
		/// </summary>
		private Action _action = Action.Load;
		private ClassLibrary.Options _options = null;
		private enum Action
		{
			Load,
		}

		public frmCarModelList()
		{
			ClassLibrary.Log.Write(this, "frmCarModelList");
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Load Options
			_options = new ClassLibrary.Options(Program.CurrentUser.Username);
			// Gives Load the LandavelPath it needs to read car makes.
			_options.LoadOptionsPath();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCarModelList));
            this.components = new System.ComponentModel.Container();
            this.listViewCarModel = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.statusBarForm = new System.Windows.Forms.StatusBar();
            this.statusBarPanelCount = new System.Windows.Forms.StatusBarPanel();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.comboBoxMake = new System.Windows.Forms.ComboBox();
            this.checkBoxWholeWord = new System.Windows.Forms.CheckBox();
            this.timerForm = new System.Windows.Forms.Timer(this.components);
            this.labelMake = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).BeginInit();
            this.SuspendLayout();
            // 
            // listViewCarModel
            // 
            this.listViewCarModel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName});
            this.listViewCarModel.FullRowSelect = true;
            this.listViewCarModel.GridLines = true;
            this.listViewCarModel.Location = new System.Drawing.Point(0, 32);
            this.listViewCarModel.MultiSelect = false;
            this.listViewCarModel.Name = "listViewCarModel";
            this.listViewCarModel.Size = new System.Drawing.Size(472, 360);
            this.listViewCarModel.TabIndex = 3;
            this.listViewCarModel.View = System.Windows.Forms.View.Details;
            this.listViewCarModel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewCarModel_KeyDown);
            this.listViewCarModel.Click += new System.EventHandler(this.listViewCarModel_Click);
            this.listViewCarModel.DoubleClick += new System.EventHandler(this.listViewCarModel_DoubleClick);
            this.listViewCarModel.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCarModel_ColumnClick);
            this.listViewCarModel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewCarModel_MouseMove);
            this.listViewCarModel.Enter += new System.EventHandler(this.listViewCarModel_Enter);
            this.listViewCarModel.SelectedIndexChanged += new System.EventHandler(this.listViewCarModel_SelectedIndexChanged);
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
            // comboBoxMake
            // 
            this.comboBoxMake.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMake.Location = new System.Drawing.Point(344, 8);
            this.comboBoxMake.Name = "comboBoxMake";
            this.comboBoxMake.Size = new System.Drawing.Size(121, 21);
            this.comboBoxMake.TabIndex = 7;
            this.comboBoxMake.SelectedIndexChanged += new System.EventHandler(this.comboBoxMake_SelectedIndexChanged);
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
            // labelMake
            // 
            this.labelMake.AutoSize = true;
            this.labelMake.Location = new System.Drawing.Point(304, 10);
            this.labelMake.Name = "labelMake";
            this.labelMake.Size = new System.Drawing.Size(32, 16);
            this.labelMake.TabIndex = 10;
            this.labelMake.Text = "Make";
            // 
            // frmCarModelList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(472, 453);
            this.Controls.Add(this.labelMake);
            this.Controls.Add(this.checkBoxWholeWord);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.statusBarForm);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.listViewCarModel);
            this.Controls.Add(this.comboBoxMake);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "frmCarModelList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Car Model List";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.SizeChanged += new System.EventHandler(this.frmRefCarModel_SizeChanged);
            this.Load += new System.EventHandler(this.frmCarModelList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

		private void frmCarModelList_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Set before binding DataSource and SelectedIndex, which raise
				// comboBoxMake_SelectedIndexChanged; without it that handler would show a wait
				// window and start the timer early.
				_isLoading = true;
				_widthForm = this.Width;
				_heightForm = this.Height;

				ClassLibrary.CarMake make = new ClassLibrary.CarMake();
				make.FullPath = _options.LandavelPath;

				ClassLibrary.CarMakeCollection col = make.LoadCarMakes();

				// A blank make at index 0 is the first choice in the combo and the fallback when
				// MakeFilter matches nothing.
				col.Insert(0, new ClassLibrary.CarMake());

				comboBoxMake.DataSource = col;
				comboBoxMake.ValueMember = "Id";
				comboBoxMake.DisplayMember = "Name";

				if (_makeFilter.Length > 0)
				{
					int index = comboBoxMake.FindStringExact(_makeFilter);

					// FindStringExact returns -1 when no display text matches, so the blank entry
					// is chosen instead.
					if (index == -1) index = 0;

					comboBoxMake.SelectedIndex = index;
				}

				// Outside select mode the Select button is hidden and disabled, and the form may
				// shrink narrower.
				if (!_isSelectMode)
				{
					buttonSelect.Visible = false;
					buttonSelect.Enabled = false;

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

				// Must be cleared before the timer starts, because the tick returns early while it
				// is true; the finally block also clears it if an exception skips this line.
				_isLoading = false;
				_action = Action.Load;
				// The model list is filled on the first timer tick rather than here.
				timerForm.Enabled = true;
			}
			catch (System.Exception ex)
			{
				ClassLibrary.Log.Error(this, "frmCarModelList_Load", ex);
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
				_isLoading = false;
			}
		}

		private void frmRefCarModel_SizeChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Heights below 100 are ignored without updating the stored size, so the next
				// change is measured from the last accepted size.
				if (this.Height < 100)
					return;

				int widthForm = this.Width;
				int heightForm = this.Height;
				// For example, widening the form from 472 to 572 gives newWidth 100: the list and
				// its column grow by 100 and the make label and combo move right by 100.
				int newWidth = widthForm - _widthForm;
				int newHeight = heightForm - _heightForm;

				_widthForm = widthForm;
				_heightForm = heightForm;

				// Layout follows control names: the list stretches, the make controls follow the
				// right edge, Cancel follows the bottom, the name label, text box and checkbox
				// stay put, and any other control moves both right and down.
				foreach (Control c in this.Controls)
				{
					if (c.Name == "listViewCarModel")
					{
						c.Width += newWidth;
						c.Height += newHeight;

						ListView lvs = (ListView)c;

						foreach (ColumnHeader ch in lvs.Columns)
							ch.Width += newWidth;
					}
					else if (c.Name == "labelName")
					{
					}
					else if (c.Name == "textBoxName")
					{
					}
					else if (c.Name == "checkBoxWholeWord")
					{
					}
					else if (c.Name == "comboBoxMake")
					{
						c.Left += newWidth;
					}
					else if (c.Name == "labelMake")
					{
						c.Left += newWidth;
					}
					else if (c.Name == "buttonCancel")
					{
						c.Top += newHeight;
					}
					else
					{
						c.Left += newWidth;
						c.Top += newHeight;
					}
				}
			}
			catch (System.Exception ex)
			{
				ClassLibrary.Log.Error(this, "frmRefCarModel_SizeChanged", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Orders list items by the Name of the CarModel in each item's Tag. Only column 0 compares
		/// names; any other column yields 0, and descending order negates the result.
		/// </summary>
		private class ListViewItemComparer : System.Collections.IComparer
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
				int returnVal = 0;
				ClassLibrary.CarModel carModelClassX =
					(ClassLibrary.CarModel)((ListViewItem)x).Tag;
				ClassLibrary.CarModel carModelClassY =
					(ClassLibrary.CarModel)((ListViewItem)y).Tag;

				if (_col == 0)
				{
					string textX = carModelClassX.Name;
					string textY = carModelClassY.Name;
					returnVal = String.Compare(textX, textY);
				}
				if (!_isOrderAsc)
					returnVal = -returnVal;

				return returnVal;
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			ClassLibrary.Log.Write(this, "buttonCancel_Click");

			try
			{
				DialogResult = DialogResult.Cancel;
				Close();
			}
			catch (System.Exception ex)
			{
				ClassLibrary.Log.Error(this, "buttonCancel_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Clears the list, disables Select, loads matching models and adds one item per model with
		/// the model in its Tag, then shows the count, which is "Count: 0" when nothing matches. It
		/// returns at once if another load is running.
		/// </summary>
		private void LoadCarModelList(string name, bool isWholeMatch, string makeId)
		{
			ClassLibrary.Log.Write(this, "LoadCarModelList");

			if (_isLoading)
				return;

			_isLoading = true;
			try
			{

			listViewCarModel.Items.Clear();
			buttonSelect.Enabled = false;

			// Options are read again here rather than taken from _options.
			ClassLibrary.Options options = new ClassLibrary.Options(Program.CurrentUser.Username);
			options.LoadOptionsPath();

			ClassLibrary.CarModel themodel = new ClassLibrary.CarModel();
			themodel.FullPath = options.LandavelPath;

			ClassLibrary.CarModelCollection cols = themodel.LoadCarModels(name, isWholeMatch, makeId);

			if (cols.Count > 0)
			{
				ListViewItem lvItem;

				foreach (ClassLibrary.CarModel c in cols)
				{
					lvItem = new ListViewItem(c.Name);

					// Gives each model the data path, so LoadCarModel in buttonSelect_Click reads
					// from the same location.
					c.FullPath = options.LandavelPath;
					lvItem.Tag = c;

					listViewCarModel.Items.Add(lvItem);
				}
			}

			statusBarForm.Panels[0].Text = "Count: " + listViewCarModel.Items.Count.ToString();

			}
			finally
			{
				_isLoading = false;
			}
		}

		private void listViewCarModel_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try
			{
				// Set the ListViewItemSorter property to a new ListViewItemComparer object. 
				this.listViewCarModel.ListViewItemSorter = new frmCarModelList.ListViewItemComparer(e.Column, _isOrderAsc);
				// Flipped after the sorter is built, and one flag serves all columns, so switching
				// columns still alternates direction.
				_isOrderAsc = !_isOrderAsc;
			}
			catch (System.Exception ex)
			{
				ClassLibrary.Log.Error(this, "listViewCarModel_ColumnClick", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
			}
		}

		private void listViewCarModel_Click(object sender, System.EventArgs e)
		{
			try
			{
				buttonSelect.Enabled = false;

				if (listViewCarModel.SelectedItems.Count > 0)
				{
					buttonSelect.Enabled = true;
				}
			}
			catch (System.Exception ex)
			{
				ClassLibrary.Log.Error(this, "listViewCarModel_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Only in select mode and with a selected item: stores the model, loads its details, sets
		/// OK and hides the form so the caller can read TheCarModel. Otherwise nothing happens.
		/// </summary>
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			if (_isSelectMode)
			{
				if (listViewCarModel.SelectedItems.Count > 0)
				{
					_carModel = (ClassLibrary.CarModel)listViewCarModel.SelectedItems[0].Tag;

					_carModel.LoadCarModel();

					DialogResult = DialogResult.OK;

					this.Hide();
				}
			}
		}

		private void listViewCarModel_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click takes the same path as the Select button.
			buttonSelect_Click(sender, e);
		}

		/// <summary>
		/// While a load is running, the tick returns with the timer still enabled and tries again
		/// on the next tick. Otherwise the timer is disabled first so the work runs once, and the
		/// wait window is closed on both success and error.
		/// </summary>
		private void timerForm_Tick(object sender, System.EventArgs e)
		{
			if (_isLoading)
				return;

			try
			{
				timerForm.Enabled = false;


				switch (_action)
				{
					case Action.Load:
						{
							string name = textBoxName.Text.Trim();
							bool isWholeMatch = checkBoxWholeWord.Checked;
							// SelectedValue is the selected make's Id, set through ValueMember in
							// Load.
							string makeId = comboBoxMake.SelectedValue.ToString();

							LoadCarModelList(name, isWholeMatch, makeId);
						}

						break;
				}

				if (_frm != null)
				{
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}
			}
			catch (System.Exception ex)
			{
				if (_frm != null)
				{
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}

				ClassLibrary.Log.Error(this, "timerForm_Tick", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Instead of loading directly, shows the wait window if it is not already shown and leaves
		/// the reload to the timer.
		/// </summary>
		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			if (_isLoading)
				return;

			if (_frm == null)
			{
				_frm = new frmWait();
				_frm.Show();
			}

			textBoxName.Focus();

			_action = Action.Load;
			timerForm.Enabled = true;
		}

		private void checkBoxWholeWord_CheckedChanged(object sender, System.EventArgs e)
		{
			// A change to whole-word matching reloads through the same path as a change to the
			// name text.
			textBoxName_TextChanged(sender, e);
		}

		private void listViewCarModel_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Enter:
				case Keys.Space:
					// Enter or Space in the list acts like the Select button.
					buttonSelect_Click(null, null);
					break;
			}
		}

		private void listViewCarModel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (System.Exception ex)
			{
				ClassLibrary.Log.Error(this, "listViewCarModel_MouseMove", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
			}
		}

		private void listViewCarModel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (System.Exception ex)
			{
				ClassLibrary.Log.Error(this, "listViewCarModel_SelectedIndexChanged", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
			}
		}

		private void listViewCarModel_Enter(object sender, System.EventArgs e)
		{
			try
			{
				Buttons();
			}
			catch (System.Exception ex)
			{
				ClassLibrary.Log.Error(this, "listViewCarModel_Enter", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
			}
		}

		/// <summary>
		/// Keeps the Select button enabled exactly when the list has a selection; mouse move,
		/// selection change and focus all call it.
		/// </summary>
		private void Buttons()
		{
			if (listViewCarModel.SelectedItems.Count <= 0)
			{
				buttonSelect.Enabled = false;
			}
			else
			{
				buttonSelect.Enabled = true;
			}
		}

		private void comboBoxMake_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (_isLoading)
				return;

			if (_frm == null)
			{
				_frm = new frmWait();
				_frm.Show();
			}

			comboBoxMake.Focus();

			// Does not set _action and relies on the value it already holds.
			timerForm.Enabled = true;
		}

		/// <summary>
		/// Read only in Load, so a value set after the form has loaded has no effect.
		/// </summary>
		public string MakeFilter
		{
			get { return _makeFilter; }
			set { _makeFilter = value; }
		}

		/// <summary>
		/// Holds the chosen model after an OK result in select mode.
		/// </summary>
		public ClassLibrary.CarModel TheCarModel
		{
			get { return _carModel; }
			set { _carModel = value; }
		}

		/// <summary>
		/// Read in Load to decide whether the Select button is shown.
		/// </summary>
		public bool SelectMode
		{
			get { return _isSelectMode; }
			set { _isSelectMode = value; }
		}
	}
}
