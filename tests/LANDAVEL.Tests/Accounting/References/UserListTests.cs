/*
 * Checks the user list and the Users window through RefFormHost. RefFormHost types into, selects
 * in and clicks the window's controls, and fills each dialog a click opens with the OnDialog
 * callback set just before. Results are read back by loading each User from the accounting
 * database.
 */
using System;
using System.Windows.Forms;
using Accounting;
using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using Xunit;

namespace LANDAVEL.Tests.Accounting.References
{
	/// <summary>The user list (search, details) and the Users window (add, change, delete; not oneself).</summary>
	[Collection("WinForms")]
	public class UserListTests
	{
		[Fact]
		public void UserList_FindsUsers_AndChangesOnesDetails()
		{
			AccountingDb.Fresh();
			new User { Username = "boss", Password = "b", FullName = "The Boss", Role = UserRole.MasterUser }.InsertUser();
			new User { Username = "bob", Password = "x", FullName = "Bob" }.InsertUser();
			new User { Username = "ann", Password = "y", FullName = "Ann", CanCut = true }.InsertUser();
			using (RefFormHost host = new RefFormHost(new frmRefUserList()))
			{
				// Rows come sorted by username.
				Assert.Equal(new[] { "ann", "bob", "boss" }, host.Rows("listViewUser"));
				// "bo" keeps the two usernames that start with it.
				host.Type("textBoxName", "bo");
				Assert.Equal(new[] { "bob", "boss" }, host.Rows("listViewUser"));
				host.Select("listViewUser", "bob");
				host.OnDialog = d => { RefFormHost.Fill(d, "textBoxFullName", "Robert"); RefFormHost.Fill(d, "checkBoxCanReport", true); };
				host.Click("buttonDetails");
				User bob = new User { Username = "bob" };
				bob.LoadUser();
				Assert.Equal("Robert", bob.FullName);
				Assert.True(bob.CanReport);
				// Editing the details leaves the password as it was.
				Assert.True(bob.CheckPassword("x"));
			}
		}

		[Fact]
		public void FormUsers_AddsChangesAndDeletesUsers_ButNotOneself()
		{
			AccountingDb.Fresh();
			new User { Username = "boss", Password = "b", Role = UserRole.MasterUser }.InsertUser();
			UserInfo current = Program.CurrentUser;
			// The signed-in user is set to the master user boss, and the previous value is
			// restored in finally.
			Program.CurrentUser = new UserInfo { Username = "boss" };
			try
			{
				using (RefFormHost host = new RefFormHost(new FormUsers()))
				{
					host.OnDialog = d => { RefFormHost.Fill(d, "textBoxUsername", "ann"); RefFormHost.Fill(d, "textBoxPassword", "pw"); RefFormHost.Fill(d, "checkBoxAdministrator", true); };
					host.Click("buttonNew");
					// A second user with the same username is refused with a Data Error box, and
					// no row is added.
					host.OnDialog = d => RefFormHost.Fill(d, "textBoxUsername", "ann");
					host.Click("buttonNew");
					Assert.Contains("Data Error", host.Answered);
					Assert.Equal(new[] { "ann", "boss" }, host.Rows("listViewItems"));
					User ann = new User { Username = "ann" };
					Assert.True(ann.LoadUser());
					Assert.Equal(UserRole.MasterUser, ann.Role);
					Assert.True(ann.CheckPassword("pw"));

					host.Select("listViewItems", "ann");
					host.OnDialog = d => RefFormHost.Fill(d, "checkBoxAdministrator", false);
					host.Click("buttonDetails");
					ann.LoadUser();
					// Clearing Administrator turns the master user into a limited one.
					Assert.Equal(UserRole.LimitedUser, ann.Role);

					host.Select("listViewItems", "boss");
					host.Click("buttonDelete");
					// Deleting the signed-in user leaves the list as it was.
					Assert.Equal(new[] { "ann", "boss" }, host.Rows("listViewItems"));
					host.Select("listViewItems", "ann");
					host.Click("buttonDelete");
					Assert.Equal(new[] { "boss" }, host.Rows("listViewItems"));
				}
			}
			finally
			{
				Program.CurrentUser = current;
			}
		}
	}
}
