/*
 * Shows a resizable list of CarYear records read through Accounting.ClassLibrary and, in select
 * mode, hands back the one the user picks. Loading is deferred: the Load event and each edit of
 * the name box show a frmWait form, set _action and enable timerForm, and the timer tick parses
 * the box text as a number, calls LoadCarYearList and closes frmWait. The _isLoading flag is
 * shared by these handlers, so ticks and text edits are ignored while a load is running. Callers
 * set SelectMode before the form loads; Select stores the chosen record in TheCarYear, sets
 * DialogResult.OK and hides the form.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Accounting
{
	/// <summary>
	/// Summary description for frmCarYearList.
	/// </summary>
	public class frmCarYearList : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView listViewCarYear;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.StatusBar statusBarForm;
        private System.Windows.Forms.StatusBarPanel statusBarPanelCount;
        private System.Windows.Forms.Button buttonSelect;
        private System.Windows.Forms.Timer timerForm;
        private System.Windows.Forms.TextBox textBoxName;

        #region Instance Constants

        /// <summary>
        /// Direction handed to the next ListViewItemComparer; flipped after each column click, so
        /// the first click sorts ascending and the next descending.
        /// </summary>
        private bool _isOrderAsc = true;
        /// <summary>
        /// Last recorded form width and height; SizeChanged resizes and moves controls by the
        /// difference from these, then stores the new size.
        /// </summary>
        private int _widthForm = 0;
        private int _heightForm = 0;

        #endregion

        // Instance Variables ================================================

        private Accounting.ClassLibrary.CarYear _carYear = null;
        /// <summary>
        /// Read only in Load and buttonSelect_Click, so it must be set before the form is shown to
        /// take effect.
        /// </summary>
        private bool _isSelectMode = false;
        /// <summary>
        /// The frmWait instance shown while a timer-driven load is pending; it is created only when
        /// none exists and is closed, disposed and nulled after the tick.
        /// </summary>
        private frmWait _frm = null;
        /// <summary>
        /// Re-entrancy guard: LoadCarYearList, timerForm_Tick and textBoxName_TextChanged all
        /// return early while it is true.
        /// </summary>
        private bool _isLoading = false;
        /// <summary>
        /// Tells timerForm_Tick which job to run on its next tick.
        /// </summary>
        Action _action = Action.Load;

        /// <summary>
        /// After a successful Select this holds the record taken from the selected item's Tag,
        /// already refreshed by LoadCarYear.
        /// </summary>
        public Accounting.ClassLibrary.CarYear TheCarYear
        {
            set
            {
                _carYear = value;
            }
            get
            {
                return _carYear;
            }
        }

        public bool SelectMode
        {
            set
            {
                _isSelectMode = value;
            }
            get
            {
                return _isSelectMode;
            }
        }

        private enum Action
        {
            Load
        }

        // Constructor =======================================================
        
        public frmCarYearList()
		{
			Accounting.ClassLibrary.Log.Write(this, "frmCarYearList");
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            
        }

		// Dispose ===========================================================

		protected override void Dispose( bool disposing )
		{
			Accounting.ClassLibrary.Log.Write(this, "Dispose");
			if( disposing )
			{
				if (components != null) 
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCarYearList));
            this.components = new System.ComponentModel.Container();
            this.listViewCarYear = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelName = new System.Windows.Forms.Label();
            this.statusBarForm = new System.Windows.Forms.StatusBar();
            this.statusBarPanelCount = new System.Windows.Forms.StatusBarPanel();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.timerForm = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).BeginInit();
            this.SuspendLayout();
            // 
            // listViewCarYear
            // 
            this.listViewCarYear.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName});
            this.listViewCarYear.FullRowSelect = true;
            this.listViewCarYear.GridLines = true;
            this.listViewCarYear.Location = new System.Drawing.Point(0, 32);
            this.listViewCarYear.MultiSelect = false;
            this.listViewCarYear.Name = "listViewCarYear";
            this.listViewCarYear.Size = new System.Drawing.Size(472, 360);
            this.listViewCarYear.TabIndex = 3;
            this.listViewCarYear.View = System.Windows.Forms.View.Details;
            this.listViewCarYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewCarYear_KeyDown);
            this.listViewCarYear.Click += new System.EventHandler(this.listViewCarYear_Click);
            this.listViewCarYear.DoubleClick += new System.EventHandler(this.listViewCarYear_DoubleClick);
            this.listViewCarYear.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCarYear_ColumnClick);
            this.listViewCarYear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewCarYear_MouseMove);
            this.listViewCarYear.Enter += new System.EventHandler(this.listViewCarYear_Enter);
            this.listViewCarYear.SelectedIndexChanged += new System.EventHandler(this.listViewCarYear_SelectedIndexChanged);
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
            this.textBoxName.Size = new System.Drawing.Size(168, 20);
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
            // timerForm
            // 
            this.timerForm.Tick += new System.EventHandler(this.timerForm_Tick);
            // 
            // frmCarYearList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(472, 453);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.statusBarForm);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.listViewCarYear);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "frmCarYearList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Car Make List";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.SizeChanged += new System.EventHandler(this.frmRefCarYear_SizeChanged);
            this.Load += new System.EventHandler(this.frmCarYearList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        // Form Events =======================================================

        private void frmCarYearList_Load(object sender, System.EventArgs e)
		{
			// Records the starting size for later resize deltas, fits the Select button and
			// minimum size to the mode, then queues the first load on the timer.
			Accounting.ClassLibrary.Log.Write(this, "frmRefCarYear_Load");
            
			try
			{
                _isLoading = true;
                _widthForm = this.Width;
                _heightForm = this.Height;

                // Outside select mode the Select button is hidden and disabled, and the form may
                // shrink narrower (350 instead of 420).
                if (_isSelectMode == false)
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

                _isLoading = false;
                _action = Action.Load;
                // The list is not filled here; timerForm_Tick does it once the timer fires, after
                // frmWait is shown.
                this.timerForm.Enabled = true;
			}
			catch(Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "frmCarYearList_Load", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            finally
            {
                _isLoading = false;
            }
		}

		/// <summary>
		/// Keeps the layout anchored by hand: for example, widening the form from 480 to 580 gives
		/// xAdjust 100, so the list and its Name column each grow by 100 and the Select button
		/// moves 100 to the right.
		/// </summary>
		private void frmRefCarYear_SizeChanged(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "frmRefCarYear_SizeChanged");
            
			try
			{
                // A very short form (such as a minimized one) is skipped without updating the
                // stored size, so the next real resize is measured from the last normal size.
                if (this.Height < 100)
                    return;
                
                int width = this.Width;
                int height = this.Height;

                int xAdjust = width - _widthForm;
                int yAdjust = height - _heightForm;
                
                _widthForm = width;
                _heightForm = height;

                foreach(Control item in this.Controls)
                {
                    if(item.Name == "listViewCarYear")
                    {
                        item.Width += xAdjust;
                        item.Height += yAdjust;

                        foreach (ColumnHeader col in ((ListView)item).Columns)
                            col.Width += xAdjust;
                    }
                    else if(item.Name == "labelName")
                    {
                        // The label and text box keep their top-left position.
                        continue;
                    }
                    else if (item.Name == "textBoxName")
                    {
                        continue;
                    }
                    else if(item.Name == "buttonCancel")
                    {
                        // Cancel sits at the bottom-left, so it moves down only.
                        item.Top += yAdjust;
                    }
                    else
                    {
                        // Every other control, such as the Select button, moves with the
                        // bottom-right corner.
                        item.Left += xAdjust;
                        item.Top += yAdjust;
                    }
                }
            }
			catch(Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "frmRefCarYear_SizeChanged", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

        #region Click Events

        private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "buttonCancel_Click");
            
			try
			{
                // CancelButton is also set to this button, so Escape reaches this path too.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
			}
			catch(Exception ex)
			{
				Accounting.ClassLibrary.Log.Error(this, "buttonCancel_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
			}
		}

        #endregion

        /// <summary>
        /// Rebuilds the list from scratch for the given number: clears items, disables Select,
        /// loads records through a CarYear loader pointed at the user's options path, and tags each
        /// item with its record.
        /// </summary>
        private void LoadCarYearList(int name)
		{
			Accounting.ClassLibrary.Log.Write(this, "LoadCarYearList");

            // A call made during another load is dropped, not queued.
            if (_isLoading == true)
                return;

            _isLoading = true;
            try
            {
            listViewCarYear.Items.Clear();
            buttonSelect.Enabled = false;

            // The path comes from the current user's options and is applied to the loader and to
            // every loaded record, so later calls such as LoadCarYear on a selected record use the
            // same location.
            Accounting.ClassLibrary.Options options = new Accounting.ClassLibrary.Options(Program.CurrentUser.Username);
            options.LoadOptionsPath();
                
            Accounting.ClassLibrary.CarYear loader = new Accounting.ClassLibrary.CarYear();
            loader.FullPath = options.LandavelPath;
            Accounting.ClassLibrary.CarYearCollection carYrs = loader.LoadCarYears(name);   
            if (carYrs.Count > 0)
            {
                ListViewItem item;

                foreach (Accounting.ClassLibrary.CarYear carYr in carYrs)
                {
                    item = new ListViewItem(carYr.Name.ToString());
                    carYr.FullPath = options.LandavelPath;
                    // The Tag carries the full record; ListViewItemComparer and buttonSelect_Click
                    // both cast it back to CarYear.
                    item.Tag = carYr;
                    listViewCarYear.Items.Add(item);
                }
            }

            // Updated even when no records come back, which shows "Count: 0".
            this.statusBarForm.Panels[0].Text = "Count: " + listViewCarYear.Items.Count.ToString();
            }
            finally
            {
            _isLoading = false;
            }
        }

        /// <summary>
        /// Orders list items by their CarYear Name values, compared as integers, flipping the sign
        /// for descending order.
        /// </summary>
        private class ListViewItemComparer : IComparer
        {
            // Instance Variables ================================================

            private int _col = 0;
            private bool _isOrderAsc = false;

            // Constructor =======================================================

            public ListViewItemComparer(int column, bool isOrderAsc)
            {
                _col = column;
                _isOrderAsc = isOrderAsc;

            }

            // Listview Sorter ===================================================

            public int Compare(object x, object y)
            {
                Int32 result = 0;

                Accounting.ClassLibrary.CarYear cyX = (Accounting.ClassLibrary.CarYear)((ListViewItem)x).Tag;
                Accounting.ClassLibrary.CarYear cyY = (Accounting.ClassLibrary.CarYear)((ListViewItem)y).Tag;

                // Only column 0 is compared; any other column gives 0 and leaves items equal.
                if (_col == 0)
                {
                    int oXName = cyX.Name;
                    int oYName = cyY.Name;
                    result = oXName.CompareTo(oYName);
                }

                if (!_isOrderAsc)
                    result = -result;

                return result;
            }
        }

        /// <summary>
        /// Does nothing outside select mode or with no selection; otherwise takes the record from
        /// the selected item, refreshes it with LoadCarYear and returns OK.
        /// </summary>
        private void buttonSelect_Click(object sender, System.EventArgs e)
        {
            if (_isSelectMode == false)
                return;

            if (listViewCarYear.SelectedItems.Count > 0)
            {
                _carYear = (Accounting.ClassLibrary.CarYear)listViewCarYear.SelectedItems[0].Tag;
                _carYear.LoadCarYear();

                this.DialogResult = DialogResult.OK;
                // Hiding leaves the form alive, so TheCarYear can still be read after the dialog
                // returns.
                this.Hide();
            }
        }

        private void listViewCarYear_DoubleClick(object sender, System.EventArgs e)
        {
            buttonSelect_Click(sender, e);
        }

        /// <summary>
        /// Runs the queued action once per enable: the timer is switched off first, and frmWait is
        /// closed on both success and failure.
        /// </summary>
        private void timerForm_Tick(object sender, System.EventArgs e)
        {
            // Returning before the timer is disabled leaves it running, so the action is retried
            // on a later tick once the current load ends.
            if (_isLoading == true)
                return;

            try
            {
                this.timerForm.Enabled = false;

                switch (_action)
                {
                    case Action.Load:
                        
                        // Text that does not parse falls back to 0, and negatives lose their sign:
                        // " 1998 " gives 1998, "-5" gives 5, and "" or "abc" give 0.
                        string strName = textBoxName.Text.Trim();
                        int intName = 0;

                        try
                        {
                            intName = int.Parse(strName);
                            intName = Math.Abs(intName);
                        }
                        catch { }

                        LoadCarYearList(intName);
                        break;
                }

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
        /// Each edit shows frmWait if it is not already up and re-arms the timer, so the reload
        /// happens on a tick rather than inside the keystroke.
        /// </summary>
        private void textBoxName_TextChanged(object sender, System.EventArgs e)
        {
            if (_isLoading == true)
                return;

            if (_frm == null)
            {
                _frm = new frmWait();
                _frm.Show();
            }

            // Keeps keyboard focus in the box after frmWait is shown, so typing can continue.
            textBoxName.Focus();

            _action = Action.Load;
            timerForm.Enabled = true;
        }

        /// <summary>
        /// Return and Space act like the Select button; the null arguments are fine because
        /// buttonSelect_Click does not read them.
        /// </summary>
        private void listViewCarYear_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                case Keys.Space:
                    buttonSelect_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// MouseMove, SelectedIndexChanged and Enter all resync the Select button to the current
        /// selection through Buttons.
        /// </summary>
        private void listViewCarYear_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                this.Buttons();
            }
            catch (Exception ex)
            {
                Accounting.ClassLibrary.Log.Error(this, "listViewCarYear_MouseMove", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        private void listViewCarYear_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.Buttons();
            }
            catch(Exception ex)
            {
                Accounting.ClassLibrary.Log.Error(this, "listViewCarYear_SelectedIndexChanged", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        private void listViewCarYear_Enter(object sender, System.EventArgs e)
        {
            try
            {
                this.Buttons();
            }
            catch(Exception ex)
            {
                Accounting.ClassLibrary.Log.Error(this, "listViewCarYear_Enter", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        private void listViewCarYear_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.buttonSelect.Enabled = false;

                if(listViewCarYear.SelectedItems.Count > 0)
                {
                    this.buttonSelect.Enabled = true;
                }
            }
            catch(Exception ex)
            {
                Accounting.ClassLibrary.Log.Error(this, "listViewCarYear_Click", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Setting ListViewItemSorter makes the ListView sort its items with the new comparer right
        /// away.
        /// </summary>
        private void listViewCarYear_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                listViewCarYear.ListViewItemSorter = new ListViewItemComparer(e.Column, _isOrderAsc);
                _isOrderAsc = !_isOrderAsc;
            }
            catch(Exception ex)
            {
                Accounting.ClassLibrary.Log.Error(this, "listViewCarYear_ColumnClick", ex);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
            }
        }

        // Instance Methods =================================================

        private void Buttons()
        {
            // Select is enabled only while at least one item is selected.
            if (listViewCarYear.SelectedItems.Count <= 0)
            {
                buttonSelect.Enabled = false;
            }
            else
            {
                buttonSelect.Enabled = true;
            }
        }
    }
}
