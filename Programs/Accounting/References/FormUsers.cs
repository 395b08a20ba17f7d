/*
 * Fills frmRefList with the users that User.LoadUsers finds for the searched name. Each row shows
 * user name, full name, and yes flags for administrator (the MasterUser role), cut rights and
 * report rights. Adding and changing go through frmRefUser, with a null item meaning a new User.
 * Deleting refuses the user logged in by throwing.
 */
#region using...
using System.Collections;
using System.Windows.Forms;
using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel.Enum;
#endregion

namespace Accounting
{
	/// <summary>
	/// The Users window (frmMain's Users menu): the Accounting users, added, changed (frmRefUser) and deleted;
	/// the user logged in cannot delete himself.
	/// </summary>
	public class FormUsers : frmRefList
	{
		public FormUsers() : base("Users", "User Name", "Full Name", "Administrator", "Can Cut", "Can Report")
		{
			this.Text = "Users";
		}

		protected override IEnumerable LoadItems(string name, bool isWholeMatch)
		{
			return new User().LoadUsers(name, isWholeMatch);
		}

		protected override string[] ItemTexts(object item)
		{
			User u = (User)item;
			return new string[] { u.Username, u.FullName, u.Role == UserRole.MasterUser ? "yes" : "", u.CanCut ? "yes" : "", u.CanReport ? "yes" : "" };
		}

		protected override bool EditItem(object item)
		{
			frmRefUser frm = new frmRefUser();
			frm.TheUser = (User)item ?? new User();
			DialogResult result = frm.ShowDialog(this);
			frm.Dispose();
			return result == DialogResult.OK;
		}

		protected override void DeleteItem(object item)
		{
			User user = (User)item;
			// Compared by user name only; with no one logged in, any user can be deleted.
			if (Program.CurrentUser != null && Program.CurrentUser.Username == user.Username)
				throw new AccountingException("You cannot delete the user you are logged in as.");
			user.DeleteUser();
		}
	}
}
