/*
 * Asks for a user name and password and checks them through User against the Users table. On load
 * it fills in the last user name from the registry and counts the users, showing a hint when there
 * are none. A failed check keeps the form open with a red message. Load errors show in the message
 * label, and errors on OK show in a message box.
 */
#region using...
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
#endregion

namespace Accounting
{
	/// <summary>
	/// The login of Accounting (frmMain_Load): a user of the Users table with his password. While the table is
	/// empty, the first login makes the first user, the administrator (MasterUser), with the name and password typed.
	/// On OK, Program.CurrentUser is the user logged in.
	/// </summary>
	public class frmLogin : System.Windows.Forms.Form
	{
		#region Fields...
		private System.Windows.Forms.GroupBox groupBoxLogin;
		private System.Windows.Forms.Label labelUser;
		private System.Windows.Forms.TextBox textBoxUser;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set once in frmLogin_Load from the user count and not changed afterwards.
		/// </summary>
		private bool _isFirstLogin = false;
		#endregion

		#region Constructor/Dispose...
		public frmLogin()
		{
			Log.Write(this, "frmLogin");
			InitializeComponent();
		}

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
		#endregion

		#region Windows Designer generated code
		private void InitializeComponent()
		{
			this.groupBoxLogin = new System.Windows.Forms.GroupBox();
			this.labelUser = new System.Windows.Forms.Label();
			this.textBoxUser = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxLogin.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxLogin
			// 
			this.groupBoxLogin.Controls.Add(this.labelUser);
			this.groupBoxLogin.Controls.Add(this.textBoxUser);
			this.groupBoxLogin.Controls.Add(this.labelPassword);
			this.groupBoxLogin.Controls.Add(this.textBoxPassword);
			this.groupBoxLogin.Location = new System.Drawing.Point(2, 0);
			this.groupBoxLogin.Name = "groupBoxLogin";
			this.groupBoxLogin.Size = new System.Drawing.Size(288, 88);
			this.groupBoxLogin.TabIndex = 0;
			this.groupBoxLogin.TabStop = false;
			this.groupBoxLogin.Text = " Login ";
			// 
			// labelUser
			// 
			this.labelUser.AutoSize = true;
			this.labelUser.Location = new System.Drawing.Point(16, 27);
			this.labelUser.Name = "labelUser";
			this.labelUser.TabIndex = 0;
			this.labelUser.Text = "User name:";
			// 
			// textBoxUser
			// 
			this.textBoxUser.Location = new System.Drawing.Point(100, 24);
			this.textBoxUser.Name = "textBoxUser";
			this.textBoxUser.Size = new System.Drawing.Size(168, 20);
			this.textBoxUser.TabIndex = 1;
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(16, 55);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.TabIndex = 2;
			this.labelPassword.Text = "Password:";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Location = new System.Drawing.Point(100, 52);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(168, 20);
			this.textBoxPassword.TabIndex = 3;
			// 
			// labelMessage
			// 
			this.labelMessage.ForeColor = System.Drawing.Color.DarkRed;
			this.labelMessage.Location = new System.Drawing.Point(6, 92);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(280, 30);
			this.labelMessage.TabIndex = 1;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(64, 126);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(153, 126);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// frmLogin
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(292, 160);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.groupBoxLogin);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLogin";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "LANDAVEL Accounting: Login";
			this.Load += new System.EventHandler(this.frmLogin_Load);
			this.groupBoxLogin.ResumeLayout(false);
			this.groupBoxLogin.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Events...
		private void frmLogin_Load(object sender, System.EventArgs e)
		{
			Log.Write(this, "frmLogin_Load");
			try
			{
				object lastUser = AccountingRegistry.GetValue("Accounting", "LastUser");
				if (lastUser != null)
				{
					// Only when a last user is stored does the focus jump to the password box.
					textBoxUser.Text = lastUser.ToString();
					textBoxPassword.Select();
				}

				// If the count fails, the catch below puts the error in the message label and this
				// stays false.
				_isFirstLogin = new User().CountUsers() == 0;
				if (_isFirstLogin)
				{
					labelMessage.ForeColor = Color.Navy;
					labelMessage.Text = "No user yet: the name and password you enter make the first user, the administrator.";
				}
			}
			catch (Exception ex)
			{
				Log.Error(this, "frmLogin_Load", ex);
				labelMessage.Text = ex.Message;
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Log.Write(this, "buttonOK_Click");
			try
			{
				string username = textBoxUser.Text.Trim();
				// A name is always required. A password is required only on the first login,
				// because it becomes the administrator's.
				if (username.Length == 0 || (_isFirstLogin && textBoxPassword.Text.Length == 0))
				{
					labelMessage.ForeColor = Color.DarkRed;
					labelMessage.Text = _isFirstLogin ? "Enter the user name and a password." : "Enter the user name.";
					return;
				}

				if (_isFirstLogin)
				{
					// The new user is inserted first, then logged in through Login like any other
					// user, so the stored hash is checked right away.
					User user = new User();
					user.Username = username;
					user.Password = textBoxPassword.Text;
					user.FullName = username;
					user.CanCut = true;
					user.CanReport = true;
					user.Role = UserRole.MasterUser;
					user.InsertUser();
				}

				UserInfo userInfo = Login(username, textBoxPassword.Text);
				if (userInfo == null)
				{
					labelMessage.ForeColor = Color.DarkRed;
					labelMessage.Text = "Wrong user name or password.";
					// Selecting all and focusing lets the next typing replace the wrong password.
					textBoxPassword.SelectAll();
					textBoxPassword.Select();
					return;
				}

				Program.CurrentUser = userInfo;
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				Log.Error(this, "buttonOK_Click", ex);
				MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion

		/// <summary>The user with this name and password, null when there is none.</summary>
		public static UserInfo Login(string username, string password)
		{
			User user = new User();
			user.Username = username;
			if (!user.LoadUser() || !user.CheckPassword(password ?? ""))
				return null;

			// The UserInfo gets id 0 and the password as typed, not the stored hash. The display
			// name falls back to the username when FullName is empty.
			UserInfo userInfo = new UserInfo(0, user.Username, password ?? "", user.FullName.Length > 0 ? user.FullName : user.Username);
			userInfo.Role = user.Role;
			userInfo.CanCut = user.CanCut;
			userInfo.CanReport = user.CanReport;
			return userInfo;
		}
	}
}
