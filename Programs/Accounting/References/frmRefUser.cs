/*
 * Adds or edits one user of the accounting program: user name, password, full name, two permission
 * flags and an administrator flag. The caller sets TheUser before showing the form. An empty user
 * name marks a new user, which decides the title, whether the name can be typed, whether
 * duplicates are checked and whether OK inserts or updates. Load copies the user into the
 * controls, and OK validates them, copies them back into the same object and stores it.
 */
#region using...
using System;
using System.Windows.Forms;
using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel.Enum;
#endregion

namespace Accounting
{
	/// <summary>
	/// The dialog of an Accounting user (frmRefUserList details, FormUsers add/edit): user name (fixed once
	/// saved, unique), password, full name, may cut, may report, administrator (UserRole.MasterUser).
	/// </summary>
	public class frmRefUser : System.Windows.Forms.Form
	{
		#region Fields...
		private System.Windows.Forms.TextBox textBoxUsername;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.TextBox textBoxFullName;
		private System.Windows.Forms.CheckBox checkBoxCanCut;
		private System.Windows.Forms.CheckBox checkBoxCanReport;
		private System.Windows.Forms.CheckBox checkBoxAdministrator;
		private System.Windows.Forms.GroupBox groupBoxUser;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private User _user = null;
		/// <summary>
		/// Fixed when TheUser is set, then used by Load and OK alike.
		/// </summary>
		private bool _isNew = false;
		#endregion

		public frmRefUser()
		{
			Log.Write(this, "frmRefUser");
			InitializeComponent();
		}

		public User TheUser
		{
			// Write-only, so the caller keeps its own reference to the user and sees the changes
			// OK makes to it.
			set
			{
				this._user = value;
				// A user that already has a name counts as existing, so its name box becomes
				// read-only.
				this._isNew = value.Username.Length == 0;
			}
		}

		#region Windows Designer generated code
		/// <summary>
		/// Lays the six inputs out in rows 28 pixels apart. Text boxes get a separate label at the
		/// left, while check boxes carry their caption as their own text. For example, the fourth
		/// entry, Can Cut, sits at y = 24 + 3 × 28 = 108 and takes tab index 3.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxUser = new System.Windows.Forms.GroupBox();
			this.textBoxUsername = new System.Windows.Forms.TextBox();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.textBoxFullName = new System.Windows.Forms.TextBox();
			this.checkBoxCanCut = new System.Windows.Forms.CheckBox();
			this.checkBoxCanReport = new System.Windows.Forms.CheckBox();
			this.checkBoxAdministrator = new System.Windows.Forms.CheckBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxUser.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxUser
			// 
			Control[] boxes = { textBoxUsername, textBoxPassword, textBoxFullName, checkBoxCanCut, checkBoxCanReport, checkBoxAdministrator };
			string[] labels = { "User Name:", "Password:", "Full Name:", "Can Cut", "Can Report", "Administrator" };
			for (int i = 0; i < boxes.Length; i++)
			{
				if (boxes[i] is TextBox)
				{
					Label label = new Label();
					label.AutoSize = true;
					label.Location = new System.Drawing.Point(16, 27 + i * 28);
					label.Text = labels[i];
					this.groupBoxUser.Controls.Add(label);
				}
				else boxes[i].Text = labels[i];
				boxes[i].Location = new System.Drawing.Point(94, 24 + i * 28);
				boxes[i].Size = new System.Drawing.Size(180, 20);
				boxes[i].TabIndex = i;
				this.groupBoxUser.Controls.Add(boxes[i]);
			}
			this.groupBoxUser.Location = new System.Drawing.Point(4, 0);
			this.groupBoxUser.Name = "groupBoxUser";
			this.groupBoxUser.Size = new System.Drawing.Size(290, 196);
			this.groupBoxUser.TabIndex = 0;
			this.groupBoxUser.TabStop = false;
			this.groupBoxUser.Text = " User ";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(70, 204);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(159, 204);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// frmRefUser
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(298, 236);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.groupBoxUser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmRefUser_Load);
			this.groupBoxUser.ResumeLayout(false);
			this.groupBoxUser.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Events...
		private void frmRefUser_Load(object sender, System.EventArgs e)
		{
			Log.Write(this, "frmRefUser_Load");
			this.Text = this._isNew ? "References:  New User" : "References:  User Details";
			this.textBoxUsername.Text = this._user.Username;
			// Only a new user's name can be typed; an existing user keeps the name it was loaded
			// with.
			this.textBoxUsername.ReadOnly = !this._isNew;
			this.textBoxPassword.Text = this._user.Password;
			this.textBoxFullName.Text = this._user.FullName;
			this.checkBoxCanCut.Checked = this._user.CanCut;
			this.checkBoxCanReport.Checked = this._user.CanReport;
			// Only MasterUser shows as administrator; any other role leaves the box unchecked.
			this.checkBoxAdministrator.Checked = this._user.Role == UserRole.MasterUser;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonOK_Click");
			try
			{
				string username = this.textBoxUsername.Text.Trim();
				if (username.Length == 0)
				{
					MessageBox.Show("The User Name is required.", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.textBoxUsername.Focus();
					return;
				}
				// Only new users are checked against existing names. LoadUser on a fresh User
				// holding just this name returns true when such a user is found.
				if (this._isNew && new User { Username = username }.LoadUser())
				{
					MessageBox.Show("User with such Name already exists.", "Data Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					this.textBoxUsername.Focus();
					return;
				}
				this._user.Username = username;
				// The password is kept as typed, spaces included, while the user name and full
				// name are trimmed.
				this._user.Password = this.textBoxPassword.Text;
				this._user.FullName = this.textBoxFullName.Text.Trim();
				this._user.CanCut = this.checkBoxCanCut.Checked;
				this._user.CanReport = this.checkBoxCanReport.Checked;
				// The unchecked box maps to LimitedUser, so any role other than these two is
				// replaced on save.
				this._user.Role = this.checkBoxAdministrator.Checked ? UserRole.MasterUser : UserRole.LimitedUser;
				if (this._isNew) this._user.InsertUser();
				else this._user.UpdateUser();

				this.DialogResult = DialogResult.OK;
				this.Hide();
			}
			catch (Exception ex)
			{
				Log.Error(this, "buttonOK_Click", ex);
				MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion
	}
}
