/*
 * Shows users in a list view, filtered by the name text box and the whole-word check box, with a
 * Details button that opens the selected user in a modal dialog. Loading is deferred: the Load
 * handler, text or check box changes and a confirmed Details dialog each show a wait form, set
 * _action to Load and start timerForm. The tick turns the timer off, runs LoadUserList with the
 * current filter, then closes the wait form. _isLoading blocks re-entry while a load runs. Rows
 * keep their User object in Tag, which the column sorter and Details both read.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Accounting;
using Accounting.ClassLibrary;


namespace Accounting {
	/// <summary>
	/// Reference list of users.
	/// </summary>
	public class frmRefUserList : System.Windows.Forms.Form {
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonDetails;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listViewUser;
		private System.Windows.Forms.CheckBox checkBoxWholeWord;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.StatusBar statusBarForm;
		private System.Windows.Forms.StatusBarPanel statusBarPanelCount;
		private System.Windows.Forms.Timer timerForm;
		private System.Windows.Forms.ColumnHeader columnHeaderPassword;
		private System.Windows.Forms.ColumnHeader columnHeaderFullname;
		private System.Windows.Forms.ColumnHeader columnHeaderCanReport;
		private System.Windows.Forms.ColumnHeader columnHeaderCanCut;

		public User TheUser {
			get { return _user; }
			set { _user = value; }
		}

		/// <summary>
		/// When true, double-click and Space no longer open details, and Load sets a wider minimum
		/// size (420 instead of 350).
		/// </summary>
		public bool SelectMode {
			get { return _isSelectMode; }
			set { _isSelectMode = value; }
		}



		/// <summary>
		/// Direction handed to the next column-click sorter, flipped after every click whichever
		/// column is clicked, so clicks alternate ascending and descending.
		/// </summary>
		private bool _isOrderAsc = true;
		/// <summary>
		/// Last known form size; SizeChanged moves controls by the difference from these, so Load
		/// must set them before any resize.
		/// </summary>
		private int _widthForm = 0;
		private int _heightForm = 0;
		private User _user = null;
		private bool _isSelectMode = false;
		/// <summary>
		/// Wait form shown while a load is pending; null means none is open, and every starter
		/// checks that so only one exists at a time.
		/// </summary>
		private frmWait _frm = null;
		
		/// <summary>
		/// Re-entry guard: while true, timer ticks return early and filter changes are ignored.
		/// </summary>
		private bool _isLoading = false;
		/// <summary>
		/// Holds a username, not an index; after a reload the row with this username is selected
		/// again.
		/// </summary>
		private string _selectedIndex = "";
		enum Action {Load};
		private Action _action = Action.Load;
		#region Constructor/Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public frmRefUserList()	{
			Log.Write(this, "frmRefUserList");
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
  

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			Log.Write(this, "Dispose");
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRefUserList));
			this.listViewUser = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPassword = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFullname = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderCanCut = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderCanReport = new System.Windows.Forms.ColumnHeader();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonDetails = new System.Windows.Forms.Button();
			this.checkBoxWholeWord = new System.Windows.Forms.CheckBox();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelName = new System.Windows.Forms.Label();
			this.statusBarForm = new System.Windows.Forms.StatusBar();
			this.statusBarPanelCount = new System.Windows.Forms.StatusBarPanel();
			this.timerForm = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).BeginInit();
			this.SuspendLayout();
			// 
			// listViewUser
			// 
			this.listViewUser.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeaderName,
																							this.columnHeaderPassword,
																							this.columnHeaderFullname,
																							this.columnHeaderCanCut,
																							this.columnHeaderCanReport});
			this.listViewUser.FullRowSelect = true;
			this.listViewUser.GridLines = true;
			this.listViewUser.Location = new System.Drawing.Point(0, 32);
			this.listViewUser.MultiSelect = false;
			this.listViewUser.Name = "listViewUser";
			this.listViewUser.Size = new System.Drawing.Size(472, 360);
			this.listViewUser.TabIndex = 3;
			this.listViewUser.UseCompatibleStateImageBehavior = false;
			this.listViewUser.View = System.Windows.Forms.View.Details;
			this.listViewUser.SelectedIndexChanged += new System.EventHandler(this.listViewUser_SelectedIndexChanged);
			this.listViewUser.DoubleClick += new System.EventHandler(this.listViewUser_DoubleClick);
			this.listViewUser.Enter += new System.EventHandler(this.listViewUser_Enter);
			this.listViewUser.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewUser_ColumnClick);
			this.listViewUser.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewUser_MouseMove);
			this.listViewUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewUser_KeyDown);
			this.listViewUser.Click += new System.EventHandler(this.listViewUser_Click);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Username";
			this.columnHeaderName.Width = 108;
			// 
			// columnHeaderPassword
			// 
			this.columnHeaderPassword.Text = "Password";
			this.columnHeaderPassword.Width = 101;
			// 
			// columnHeaderFullname
			// 
			this.columnHeaderFullname.Text = "Full Name";
			this.columnHeaderFullname.Width = 91;
			// 
			// columnHeaderCanCut
			// 
			this.columnHeaderCanCut.Text = "Can Cut";
			this.columnHeaderCanCut.Width = 70;
			// 
			// columnHeaderCanReport
			// 
			this.columnHeaderCanReport.Text = "Can Report";
			this.columnHeaderCanReport.Width = 84;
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
			// buttonDetails
			// 
			this.buttonDetails.Location = new System.Drawing.Point(384, 400);
			this.buttonDetails.Name = "buttonDetails";
			this.buttonDetails.Size = new System.Drawing.Size(75, 23);
			this.buttonDetails.TabIndex = 7;
			this.buttonDetails.Text = "Details";
			this.buttonDetails.Click += new System.EventHandler(this.buttonDetails_Click);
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
			// timerForm
			// 
			this.timerForm.Tick += new System.EventHandler(this.timerForm_Tick);
			// 
			// frmRefUserList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(472, 453);
			this.Controls.Add(this.statusBarForm);
			this.Controls.Add(this.checkBoxWholeWord);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.buttonDetails);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.listViewUser);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 200);
			this.Name = "frmRefUserList";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "References: User List";
			this.Load += new System.EventHandler(this.frmRefUser_Load);
			this.SizeChanged += new System.EventHandler(this.frmRefUser_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelCount)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion


		/// <summary>
		/// Records the starting size and picks the minimum size by mode. It does not load directly
		/// but starts the timer, so the list fills on the first tick after the form is shown (the
		/// designer sets no Interval, so the Windows Forms default applies).
		/// </summary>
		private void frmRefUser_Load(object sender, System.EventArgs e) {
			try {
				_isLoading = true;

				_widthForm = this.Width;
				_heightForm = this.Height;
				if (! _isSelectMode) {
					this.MinimumSize = new System.Drawing.Size(350, 200);
				}
				else {
					this.MinimumSize = new System.Drawing.Size(420, 200);
				}


				//Wait
				if (_frm == null) {
					_frm = new frmWait();
					_frm.Show();
				}

				_isLoading = false;

				_action = Action.Load;
				timerForm.Enabled = true;
			}
			catch (Exception ex) {
				Log.Error(this, "frmRefUser_Load", ex);
				MessageBox.Show(ex.Message, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
				// Also reset here so an exception cannot leave the guard set and block every later
				// load.
				_isLoading = false;
			}
		} //frmRefUser_Load


		/// <summary>
		/// Moves or stretches controls by the change in form size. Example: width 472 to 522 gives
		/// widthChanged 50, so the list view grows by 50 and each of the five columns by 10.
		/// Integer division drops remainders, e.g. 53 gives 10 per column.
		/// </summary>
		private void frmRefUser_SizeChanged(object sender, System.EventArgs e) {
			try {
				//Disable MINIMIZE, Setting MinimumSize is not perfect
				if (this.Height < 100) return;

				//Get new size numbers
				int width = this.Width;
				int height = this.Height;

				//Get size changed
				int widthChanged = width - _widthForm;
				int heightChanged = height - _heightForm;
				//Reset numbers
				_widthForm = width;
				_heightForm = height;

				//Set new size
				foreach (Control c in this.Controls) {
					// Controls are matched by Name, so a renamed control falls into the last
					// branch and moves right and down.
					if (c.Name == "listViewUser") {
						//listview's size need changed
						c.Width += widthChanged;
						c.Height += heightChanged;
						int columnChanged = widthChanged/5;
						foreach (ColumnHeader col in ((ListView)c).Columns) {
							col.Width += columnChanged;
						}
					}
					else if (c.Name == "labelName") {
						//does nothing
					}
					else if (c.Name == "textBoxName") {
						//does nothing
					}
					else if (c.Name == "checkBoxWholeWord") {
						//does nothing
					}
					else if (c.Name == "buttonCancel") {
						//Goes down
						c.Top += heightChanged;
					}
					else {
						//goes right and down
						c.Left += widthChanged;
						c.Top += heightChanged;
					}
				}

			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
			}
		} //frmRefUser_SizeChanged


		private void buttonCancel_Click(object sender, System.EventArgs e) {
			try {
				DialogResult = DialogResult.Cancel;
				Close();
			}
			catch (Exception ex) {
				Log.Error(this, "buttonCancel_Click", ex);
				MessageBox.Show(ex.Message, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
			}
		} //buttonCancel_Click


		/// <summary>
		/// Clears the list, disables Details until a selection exists and fetches users through
		/// User.LoadUsers. Each row shows the username, a fixed mask instead of the password, the
		/// full name and "yes" or blank for the two flags. The status bar count is updated, showing
		/// 0 when nothing matches.
		/// </summary>
		private void LoadUserList(string name, bool isWholeMatch) {
			if (_isLoading) return;

			_isLoading = true;
			try
			{
			listViewUser.Items.Clear();
			buttonDetails.Enabled = false;

			User user = new User();
			UserCollection userCol = user.LoadUsers(name, isWholeMatch);
			if (userCol.Count > 0) {
				ListViewItem item;

				foreach (User theUser in userCol) {
					item = new ListViewItem(theUser.Username);
					item.SubItems.Add("********");
					item.SubItems.Add(theUser.FullName);
					item.SubItems.Add((theUser.CanCut) ? ("yes") : (""));
					item.SubItems.Add((theUser.CanReport) ? ("yes") : (""));
					// The sorter and Details read the User from here, not the subitem text.
					item.Tag = theUser;
					// Restores the selection made before a Details edit triggered this reload.
					if (theUser.Username == _selectedIndex) {
						item.Selected = true;
						item.Focused = true;
					}
					listViewUser.Items.Add(item);
				}
			}
			statusBarForm.Panels[0].Text = "Count: " + listViewUser.Items.Count.ToString();

			}
			finally
			{
				_isLoading = false;
			}
		} //LoadUserList


		#region ListViewItemComparer
		/// <summary>
		/// Sorts by the User fields in Tag. Column 1 (password) and any index outside 0 to 4
		/// compare as equal. Boolean CompareTo orders false before true, so ascending puts blank
		/// rows before "yes".
		/// </summary>
		private class ListViewItemComparer: IComparer {
			private int _col = 0;
			private bool _isOrderAsc = false;
			public ListViewItemComparer(int column, bool isOrderAsc) {
				_col = column;
				_isOrderAsc = isOrderAsc;
			}

			public int Compare(object x, object y) {
				int returnVal  = 0;
				User uX = (User)((ListViewItem)x).Tag;
				User uY = (User)((ListViewItem)y).Tag;

				if (_col == 0) {
					returnVal = String.Compare(uX.Username, uY.Username);
				}
				if (_col == 1) {
					returnVal = 0;
				}
				if (_col == 2) {
					returnVal = String.Compare(uX.FullName, uY.FullName);
				}
				if (_col == 3) {
					returnVal = uX.CanCut.CompareTo(uY.CanCut);
				}
				if (_col == 4) {
					returnVal = uX.CanReport.CompareTo(uY.CanReport);
				}
 
				// Descending order is the ascending result negated.
				if (! _isOrderAsc) returnVal = -returnVal;

				return returnVal;
			}

		} //ListViewItemComparer

		#endregion


		private void listViewUser_ColumnClick(object sender, 
			System.Windows.Forms.ColumnClickEventArgs e) {
			try {
				// Setting the sorter sorts the list at once; the comparer gets the current
				// direction before it is flipped, so the first click sorts ascending.
				this.listViewUser.ListViewItemSorter = 
					new ListViewItemComparer(e.Column, _isOrderAsc);
				_isOrderAsc = (_isOrderAsc) ? (false) : (true);
			}
			catch(Exception ex) {
				Log.Error(this, "listViewUser_ColumnClick", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
			}
		} //listViewUser_ColumnClick


		/// <summary>
		/// Details is enabled only while a row is selected.
		/// </summary>
		private void listViewUser_Click(object sender, System.EventArgs e) {
			try {
				buttonDetails.Enabled = false;

				if (listViewUser.SelectedItems.Count> 0) {
					buttonDetails.Enabled = true;
				}
			}
			catch (Exception ex) {
				Log.Error(this, "listViewUser_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
			}
		} //listViewUser_Click


		/// <summary>
		/// Reloads the selected User through LoadUser and shows it in frmRefUser. Cancel ends here
		/// with no reload. Any other result remembers the username, shows the wait form and
		/// schedules a reload so the edited values appear and the row is selected again.
		/// </summary>
		private void buttonDetails_Click(object sender, System.EventArgs e) {
			try {
				if (listViewUser.SelectedItems.Count> 0) {
					User theUser = new User();

					theUser = (User)listViewUser.SelectedItems[0].Tag;
					theUser.LoadUser();
					
					frmRefUser frm = new frmRefUser();
					frm.TheUser = theUser;
					DialogResult loadRes = frm.ShowDialog(this);
					frm.Dispose();
					if (loadRes == DialogResult.Cancel) return;
					_selectedIndex = theUser.Username;

					//Wait
					if (_frm == null) {
						_frm = new frmWait();
						_frm.Show();
					}
					listViewUser.Focus();

					//Reload
					_action = Action.Load;
					timerForm.Enabled = true;

				}
			}
			catch (Exception ex) {
				Log.Error(this, "buttonDetails_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
			}
		} //buttonDetails_Click


		private void listViewUser_DoubleClick(object sender, System.EventArgs e) {
			// Only outside select mode; a double-click in select mode does nothing here.
			if (! _isSelectMode) buttonDetails_Click(sender, e);
		} //listViewUser_DoubleClick


		/// <summary>
		/// While a load runs this returns with the timer still on, so it tries again on the next
		/// tick. Turning the timer off first makes several quick filter changes produce a single
		/// load that uses the latest text.
		/// </summary>
		private void timerForm_Tick(object sender, System.EventArgs e) {
			if (_isLoading) return;
			try {
				//On;y use once
				timerForm.Enabled = false;

				switch(_action) {
					case Action.Load: {
						string name = textBoxName.Text.Trim();
						bool isWholeMatch = checkBoxWholeWord.Checked;

						LoadUserList(name, isWholeMatch);
						break;
					}
					default: {
						break;
					}
				}


				// Closed here and also in the catch block, so the wait form does not stay open
				// after a failed load.
				if (_frm != null) {
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}
			}
			catch (Exception ex) {
				if (_frm != null) {
					_frm.Close();
					_frm.Dispose();
					_frm = null;
				}
				Log.Error(this, "timerForm_Tick", ex);
				MessageBox.Show(ex.Message, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
			}
		} //timerForm_Tick



		/// <summary>
		/// Puts focus back in the name box after the wait form appears, so typing can continue,
		/// then schedules a reload with the new filter.
		/// </summary>
		private void textBoxName_TextChanged(object sender, System.EventArgs e) {
			if (_isLoading) return;
			//Wait
			if (_frm == null) {
				_frm = new frmWait();
				_frm.Show();
			}
			textBoxName.Focus();

			_action = Action.Load;
			timerForm.Enabled = true;
		} //textBoxName_TextChanged


		private void checkBoxWholeWord_CheckedChanged(object sender, System.EventArgs e) {
			// A whole-word toggle reloads the same way a text change does.
			textBoxName_TextChanged(sender, e);
		} //checkBoxWholeWord_CheckedChanged

		
		private void listViewUser_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			switch(e.KeyCode) {
				case Keys.Space: {
					// Passes nulls, which buttonDetails_Click never reads.
					if (! _isSelectMode) buttonDetails_Click(null, null);
					break;
				}
				default: {
					break;
				}
			}
		} //listViewUser_KeyDown


		private void listViewUser_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
			try {
				Buttons();
			}
			catch (Exception ex) {
				Log.Error(this, "listViewUser_MouseMove", ex);
				MessageBox.Show(ex.Message, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
			}
		} //listViewUser_MouseMove


		private void listViewUser_SelectedIndexChanged(object sender, System.EventArgs e) {
			try {
				Buttons();
			}
			catch (Exception ex) {
				Log.Error(this, "listViewUser_SelectedIndexChanged", ex);
				MessageBox.Show(ex.Message, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
			}
		} //listViewUser_SelectedIndexChanged


		private void listViewUser_Enter(object sender, System.EventArgs e) {
			try {
				Buttons();
			}
			catch (Exception ex) {
				Log.Error(this, "listViewUser_Enter", ex);
				MessageBox.Show(ex.Message, this.Text, 
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally {
			}
		} //listViewUser_Enter


		/// <summary>
		/// Keeps Details enabled exactly when a row is selected; called from the mouse-move,
		/// selection and enter events.
		/// </summary>
		private void Buttons() {
			if (listViewUser.SelectedItems.Count <= 0) {
				buttonDetails.Enabled = false;
			}
			else {
				buttonDetails.Enabled = true;
			}

		} //Buttons

	} //frmRefUserList
}
