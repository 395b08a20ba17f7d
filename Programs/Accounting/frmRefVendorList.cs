/*
 * Shows a resizable vendor list that can also act as a picker, and opens frmRefVendor to create or
 * edit a vendor. Every reload request works the same way: the Load event, name-box edits, and
 * successful New, Details or Delete actions set _action to Load, open a frmWait if none is
 * showing, and enable timerForm. The tick then turns the timer off, calls LoadVendorList with the
 * trimmed name text, and closes the wait form. The _isLoading flag stops ticks and name-box edits
 * from starting a second load while one is running. SelectMode must be set before the form loads,
 * because Load reads it to hide Delete and Details and turn New into OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Accounting
{
	public class frmRefVendorList : System.Windows.Forms.Form
	{
		#region Controls
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonDetails;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listViewVendor;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Timer timerForm;
		private System.Windows.Forms.StatusBar statusBarForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelCount;
		#endregion

		#region Properties
		/// <summary>
		/// Its Name, if set, seeds the name box on Load. In select mode, after OK it holds the
		/// chosen vendor, already refreshed by LoadVendor.
		/// </summary>
		public Accounting.ClassLibrary.Vendor TheVendor
		{
			get{ return _vendor;}
			set{ _vendor = value;}
		}
		/// <summary>
		/// Read only in Load and in the click handlers, so changing it after the form is shown does
		/// not reconfigure the buttons.
		/// </summary>
		public bool SelectMode
		{
			get{ return _isSelectMode;}
			set{ _isSelectMode = value;}
		}
		#endregion

		#region Constructor
		public frmRefVendorList()
		{
			Accounting.ClassLibrary.Log.Write(this, "frmRefVendorList");

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			Accounting.ClassLibrary.Log.Write(this, "Dispose");

			if( disposing ){
				if( components != null ){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
		private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRefVendorList));
            this.listViewVendor = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonDetails = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.timerForm = new System.Windows.Forms.Timer(this.components);
            this.statusBarForm = new System.Windows.Forms.StatusBar();
            this.statusBarPanelCount = new System.Windows.Forms.StatusBarPanel();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).BeginInit();
            this.SuspendLayout();
            // 
            // listViewVendor
            // 
            this.listViewVendor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName});
            this.listViewVendor.FullRowSelect = true;
            this.listViewVendor.GridLines = true;
            this.listViewVendor.Location = new System.Drawing.Point(0, 32);
            this.listViewVendor.MultiSelect = false;
            this.listViewVendor.Name = "listViewVendor";
            this.listViewVendor.Size = new System.Drawing.Size(536, 208);
            this.listViewVendor.TabIndex = 2;
            this.listViewVendor.UseCompatibleStateImageBehavior = false;
            this.listViewVendor.View = System.Windows.Forms.View.Details;
            this.listViewVendor.SelectedIndexChanged += new System.EventHandler(this.listViewVendor_SelectedIndexChanged);
            this.listViewVendor.DoubleClick += new System.EventHandler(this.listViewVendor_DoubleClick);
            this.listViewVendor.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewVendor_ColumnClick);
            this.listViewVendor.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewVendor_MouseMove);
            this.listViewVendor.Click += new System.EventHandler(this.listViewVendor_Click);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 506;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(8, 248);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(288, 248);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonDelete.TabIndex = 5;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonDetails
            // 
            this.buttonDetails.Location = new System.Drawing.Point(368, 248);
            this.buttonDetails.Name = "buttonDetails";
            this.buttonDetails.Size = new System.Drawing.Size(75, 23);
            this.buttonDetails.TabIndex = 6;
            this.buttonDetails.Text = "Details";
            this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(448, 248);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(75, 23);
            this.buttonNew.TabIndex = 7;
            this.buttonNew.Text = "New";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(8, 8);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 7;
            this.labelName.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(48, 6);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(100, 20);
            this.textBoxName.TabIndex = 1;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // timerForm
            // 
            this.timerForm.Tick += new System.EventHandler(this.timerForm_Tick);
            // 
            // statusBarForm
            // 
            this.statusBarForm.Location = new System.Drawing.Point(0, 279);
            this.statusBarForm.Name = "statusBarForm";
            this.statusBarForm.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelCount});
            this.statusBarForm.ShowPanels = true;
            this.statusBarForm.Size = new System.Drawing.Size(536, 22);
            this.statusBarForm.TabIndex = 9;
            // 
            // statusBarPanelCount
            // 
            this.statusBarPanelCount.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanelCount.Name = "statusBarPanelCount";
            this.statusBarPanelCount.Text = "Count:";
            this.statusBarPanelCount.Width = 519;
            // 
            // frmRefVendorList
            // 
            this.AcceptButton = this.buttonNew;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(536, 301);
            this.Controls.Add(this.statusBarForm);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonDetails);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.listViewVendor);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "frmRefVendorList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "References:  Vendor List";
            this.Load += new System.EventHandler(this.frmRefVendor_Load);
            this.SizeChanged += new System.EventHandler(this.frmRefVendor_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#endregion

		#region EventHandling
		private void frmRefVendor_Load(object sender, System.EventArgs e)
		{			
			Accounting.ClassLibrary.Log.Write(this, "frmRefVendor_Load");
			try{
				// Stores the starting size so that SizeChanged can work out how much the form grew
				// or shrank.
				_widthForm = this.Width;
				_heightForm = this.Height;

				if(_isSelectMode){
					buttonDelete.Visible = false;
					buttonDelete.Enabled = false;
					buttonDetails.Visible = false;
					buttonDetails.Enabled = false;
					buttonNew.Text = "OK";
					// OK stays disabled until SelectedIndexChanged fires, so it cannot be pressed
					// with nothing picked.
					buttonNew.Enabled = false;
				}
				if(_vendor != null){
					// Setting Text can raise TextChanged, which opens the wait form and enables
					// the timer first; the null check below then stops a second wait form from
					// opening.
					textBoxName.Text = _vendor.Name;
				}
				if(_frm == null){
					_frm = new frmWait();
					_frm.Show();
				}
				// The load runs on a later timer tick rather than here, so Load returns and the
				// form and wait window can appear before the vendor query runs.
				_action = Action.Load;
				timerForm.Enabled = true;
			}
			catch(Exception x){
				Accounting.ClassLibrary.Log.Error(this, "frmRefVendor_Load", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}
		}
		private void frmRefVendor_SizeChanged(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "frmRefVendor_SizeChanged");
			try{
				// Small heights such as a minimized window are ignored and not stored, so on
				// restore the size change is measured from the last normal size.
				if(this.Height < 100) return;

				int width = this.Width;
				int height = this.Height;
				// Example: if the width goes from 552 to 652, widthInc is 100. The list widens by
				// 100, Cancel only moves down by heightInc, the name label and box stay still, and
				// every other control moves right by 100 and down by heightInc.
				int widthInc = width - _widthForm;
				int heightInc = height - _heightForm;
				_widthForm = width;
				_heightForm = height;

				foreach(Control ctrl in this.Controls){
					if(ctrl.Name == "listViewVendor"){
						ctrl.Width = ctrl.Width + widthInc;
						ctrl.Height = ctrl.Height + heightInc;
					}
					else if(ctrl.Name == "buttonCancel"){
						ctrl.Top = ctrl.Top + heightInc;
					}
					else if(ctrl.Name == "labelName"){
						continue;
					}
					else if(ctrl.Name == "textBoxName"){
						continue;
					}
					else{
						ctrl.Left = ctrl.Left + widthInc;
						ctrl.Top = ctrl.Top + heightInc;
					}
				}
			}
			catch(Exception x){
				Accounting.ClassLibrary.Log.Error(this, "frmRefVendor_SizeChanged", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}		
		}
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "buttonCancel_Click");
			try{
				// In select mode the caller gets Cancel and the form is hidden before Close.
				if(_isSelectMode){
					DialogResult = DialogResult.Cancel;
					this.Hide();
				}
				this.Close();
			}
			catch(Exception x){
				Accounting.ClassLibrary.Log.Error(this, "buttonCancel_Click", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}
		}
		private void listViewVendor_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			try{
				// The comparer takes the current direction, and the flag is then flipped, so
				// repeated clicks alternate. The first click sorts ascending because the field
				// starts true.
				listViewVendor.ListViewItemSorter = new ListViewItemComparer(e.Column, _isOrderAsc);
				_isOrderAsc = !_isOrderAsc;
			}
			catch(Exception x){
				Accounting.ClassLibrary.Log.Error(this, "listViewVendor_ColumnClick", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}
		}

	    /// <summary>
	    /// Sorts the rows by the Vendor stored in each item's Tag. Only column 0, by name, is
	    /// compared; any other column gives 0 for every pair.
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
	            int returnVal = 0;
			    Accounting.ClassLibrary.Vendor objXRow = (Accounting.ClassLibrary.Vendor)((ListViewItem)x).Tag;
			    Accounting.ClassLibrary.Vendor objYRow = (Accounting.ClassLibrary.Vendor)((ListViewItem)y).Tag;

                if (_col == 0)
                {
                    string strX = objXRow.Name;
                    string strY = objYRow.Name;
                    // String.Compare is culture-sensitive and sorts a null name before any string.
                    returnVal = String.Compare(strX, strY);
                }				

			    // Negating the result reverses the order for a descending sort.
			    if(!_isOrderAsc) returnVal = -returnVal;		
			    return returnVal;
	        }
	    }
		private void listViewVendor_Click(object sender, System.EventArgs e)
		{
			try{
				// The buttons are disabled first and re-enabled only while a row is selected.
				buttonDelete.Enabled = false;
				buttonDetails.Enabled = false;
				if(listViewVendor.SelectedItems.Count > 0){
					buttonDelete.Enabled = true;
					buttonDetails.Enabled = true;
				}
			}
			catch(Exception x){
				Accounting.ClassLibrary.Log.Error(this, "listViewVendor_Click", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}
		}
		#endregion
		
		#region Support Functions
		/// <summary>
		/// Names the work the next timer tick should do; Load is the only case.
		/// </summary>
		private enum Action
		{
			Load
		}
		/// <summary>
		/// Direction used by the next column click, not the direction currently shown.
		/// </summary>
		private bool _isOrderAsc = true;

		private int _widthForm = 0;
		private int _heightForm = 0;
		private frmWait _frm = null;
		/// <summary>
		/// True only while LoadVendorList is running.
		/// </summary>
		private bool _isLoading = false;
		private bool _isSelectMode = false;
		private Accounting.ClassLibrary.Vendor _vendor = null;
		private Action _action = Action.Load;

		/// <summary>
		/// Rebuilds the list from Vendor.LoadVendors(name) and tags each item with its Vendor,
		/// which the sorter and the button handlers read back. The finally block clears _isLoading
		/// even when loading throws; the exception then reaches the catch in timerForm_Tick.
		/// </summary>
		private void LoadVendorList(string name)
		{
			Accounting.ClassLibrary.Log.Write(this, "LoadVendorList");
			if(_isLoading) return;
			_isLoading = true;
			try
			{
			listViewVendor.Items.Clear();
			// The old selection is gone after Clear, so the buttons that act on it are disabled.
			buttonDelete.Enabled = false;
			buttonDetails.Enabled = false;
				
			Accounting.ClassLibrary.Vendor objVendors = new Accounting.ClassLibrary.Vendor();
			Accounting.ClassLibrary.VendorCollection cltVendors = objVendors.LoadVendors(name);
			if(cltVendors.Count > 0){
				ListViewItem item;
				foreach(Accounting.ClassLibrary.Vendor o in cltVendors){
					item = new ListViewItem(o.Name);
					item.Tag  = o;
					listViewVendor.Items.Add(item);
				}
			}
			// With an empty result the panel reads "Count: 0".
			statusBarForm.Panels[0].Text = "Count: " + listViewVendor.Items.Count.ToString();
			}
			finally
			{
				_isLoading = false;
			}
		}
		
		private void timerForm_Tick(object sender, System.EventArgs e)
		{
			// During a load the timer stays enabled, so the work is tried again on a later tick.
			if(_isLoading) return;
			try{
				// Disabled first so that each request runs only one load.
				timerForm.Enabled = false;

				string name;
				switch(_action){
					case Action.Load:
						name = textBoxName.Text.Trim();
						this.LoadVendorList(name);
						break;
				}
				if(_frm != null){
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}
			}
			catch(Exception x){
				// The wait form is closed on failure as well, so it does not stay open after an
				// error.
				if(_frm != null){
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}
				Accounting.ClassLibrary.Log.Error(this, "timerForm_Tick", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}		
		}
		private void listViewVendor_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try{
				// This only disables the buttons; enabling them again is left to the Click
				// handler.
				if(listViewVendor.SelectedItems.Count == 0){
					buttonDelete.Enabled = false;
					buttonDetails.Enabled = false;
				}
			}
			catch(Exception x){
				Accounting.ClassLibrary.Log.Error(this, "listViewVendor_MouseMove", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}		
		}
		/// <summary>
		/// Has two roles. In select mode it works as OK: it needs a selected row, refreshes that
		/// vendor with LoadVendor, stores it in TheVendor, and hides the form with DialogResult OK.
		/// Otherwise it opens frmRefVendor with a fresh Vendor and IsNew set, and reloads the list
		/// unless that dialog was cancelled.
		/// </summary>
		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "buttonNew_Click");
			try{
				if(_isSelectMode){
					if(listViewVendor.SelectedItems.Count <= 0){
						MessageBox.Show("You must select any item at first!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					_vendor = (Accounting.ClassLibrary.Vendor)listViewVendor.SelectedItems[0].Tag;
					_vendor.LoadVendor();
					DialogResult = DialogResult.OK;
					this.Hide();
				}
				// The first branch does not change _isSelectMode, so only one of these two blocks
				// runs.
				if(!_isSelectMode){
					Accounting.ClassLibrary.Vendor theVendor = new Accounting.ClassLibrary.Vendor();
					frmRefVendor frm = new frmRefVendor();
					frm.IsNew = true;
					frm.TheVendor = theVendor;
					DialogResult rs = frm.ShowDialog(this);
					frm.Dispose();
					if(rs == DialogResult.Cancel) return;
		
					if(_frm == null){
						_frm = new frmWait();
						_frm.Show();
					}
					// Returning focus to the name box keeps the filter ready for typing after the
					// dialog closes.
					textBoxName.Focus();
					_action = Action.Load;
					timerForm.Enabled = true;
				}		
			}
			catch(Exception x){
				Accounting.ClassLibrary.Log.Error(this, "buttonNew_Click", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}		
		}
		private void buttonDetails_Click(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "buttonDetails_Click");
			try{
				if(listViewVendor.SelectedItems.Count > 0){
					// This new instance is replaced at once by the selected row's Vendor, which
					// LoadVendor then refreshes before editing.
					Accounting.ClassLibrary.Vendor o = new Accounting.ClassLibrary.Vendor();
					o = (Accounting.ClassLibrary.Vendor)listViewVendor.SelectedItems[0].Tag;
					o.LoadVendor();

					frmRefVendor frm = new frmRefVendor();
					frm.TheVendor = o;
					DialogResult rs = frm.ShowDialog(this);
					frm.Dispose();
					// A cancelled edit leaves the list as it is, with no reload.
					if(rs == DialogResult.Cancel) return;
		
					if(_frm == null){
						_frm = new frmWait();
						_frm.Show();
					}
					textBoxName.Focus();
					_action = Action.Load;
					timerForm.Enabled = true;
				}		
			}
			catch(Exception x){
				Accounting.ClassLibrary.Log.Error(this, "buttonDetails_Click", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}		
		}
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			Accounting.ClassLibrary.Log.Write(this, "buttonDelete_Click");
			try{
				if(listViewVendor.SelectedItems.Count > 0){
					DialogResult result = MessageBox.Show("Are you sure you wish to delete this Vendor?", "Delete Confirmation", MessageBoxButtons.YesNo,   MessageBoxIcon.Question); 
					if(result == DialogResult.Yes){

						Accounting.ClassLibrary.Vendor o = (Accounting.ClassLibrary.Vendor)listViewVendor.SelectedItems[0].Tag;
						// The list is reloaded only after the delete call returns; if it throws,
						// the catch below reports the error and nothing is reloaded.
						o.DeleteVendor();
		
						if(_frm == null){
							_frm = new frmWait();
							_frm.Show();
						}
						textBoxName.Focus();
						_action = Action.Load;
						timerForm.Enabled = true;
					}
				}
			}
			catch(Exception x){
				Accounting.ClassLibrary.Log.Error(this, "buttonDelete_Click", x);
				MessageBox.Show(x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally{
			}
		}
		private void listViewVendor_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click picks the row in select mode and opens its details otherwise.
			if(_isSelectMode){
				buttonNew_Click(sender, e);
			}
			if(!_isSelectMode){
				buttonDetails_Click(sender, e);
			}
		}
		/// <summary>
		/// Each edit asks for a reload filtered by the new text; edits made during a load are
		/// ignored.
		/// </summary>
		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			if(_isLoading) return;
			if(_frm == null){
				_frm = new frmWait();
				_frm.Show();
			}
			textBoxName.Focus();
			_action = Action.Load;
			timerForm.Enabled = true;		
		}
		private void listViewVendor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Enables OK on any selection change; nothing here disables it again.
			if(_isSelectMode) buttonNew.Enabled = true;			
		}

		#endregion
	}
}
