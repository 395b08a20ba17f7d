/*
 * Tests Accounting against a fresh test database: schema upgrade, login rules, wizard reminders,
 * single instance, and copying a user's rights to the data layer. The database tests start from
 * AccountingDb.Fresh(). Program.CurrentUser is static state that several tests set or reset before
 * use. The xUnit collection keeps these tests from running in parallel with others in "WinForms",
 * since they show real windows.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Accounting;
using Accounting.ClassLibrary;
using Accounting.Controllers;
using Accounting.Model;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using Xunit;

namespace LANDAVEL.Tests.Accounting
{
	/// <summary>
	/// Accounting's start (A1: DB upgrade, login, wizard reminder), single instance (A3) and the user
	/// switch of log in / close (A4), on the tests' Accounting DB. The login window is shown: run under Xvfb.
	/// </summary>
	[Collection("WinForms")]
	public class AccountingStartTests
	{
		/// <summary>
		/// Searches child controls at every depth; Single throws when a name matches none or
		/// several, so a renamed control fails the test at once.
		/// </summary>
		private static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true).Single();
		}

		/// <summary>
		/// The form is shown so its controls exist. The message is read before the form is
		/// disposed, and a DialogResult of None means the form stayed open because the login was
		/// refused.
		/// </summary>
		private static DialogResult LogIn(string username, string password, out string message)
		{
			using (frmLogin frm = new frmLogin())
			{
				frm.Show();
				Find<TextBox>(frm, "textBoxUser").Text = username;
				Find<TextBox>(frm, "textBoxPassword").Text = password;
				Label labelMessage = Find<Label>(frm, "labelMessage");
				Find<Button>(frm, "buttonOK").PerformClick();
				message = labelMessage.Text;
				return frm.DialogResult;
			}
		}

		[Fact]
		public void Upgrade_CreatesTheDatabase_AndAddsWhatAnOlderOneLacks()
		{
			AccountingDb.Fresh();
			Assert.Equal(0, Convert.ToInt32(AccountingDb.Scalar("select count(*) from Project")));
			Assert.Equal(1, Convert.ToInt32(AccountingDb.Scalar("select count(*) from OptionsPath")));
			Config config = new Config();
			config.LoadConfig();
			Assert.Equal(typeof(UpgradeDB).Assembly.GetName().Version.ToString(), config.AppVersion);

			// an older file: Users without Role, no Labor table
			AccountingDb.Execute("drop table Labor");
			// Rebuilds Users without the Role column by creating a copy, adding bob and renaming
			// it over the old table.
			AccountingDb.Execute("create table Users2 (Username TEXT PRIMARY KEY, Password TEXT, FullName TEXT, CanCut BIT, CanReport BIT)");
			AccountingDb.Execute("insert into Users2 (Username, Password) values ('bob', 'pw')");
			AccountingDb.Execute("drop table Users");
			AccountingDb.Execute("alter table Users2 rename to Users");
			// A stored version older than the assembly's makes Upgrade report true.
			AccountingDb.Execute("update Config set AppVersion = '1.0.0'");
			Assert.True(new UpgradeDB().Upgrade()); // another version before: frmMain shows the version window

			Assert.Equal(0, Convert.ToInt32(AccountingDb.Scalar("select count(*) from Labor")));
			Assert.Equal(1, Convert.ToInt32(AccountingDb.Scalar("select Role from Users where Username = 'bob'")));
			Assert.Equal(1, Convert.ToInt32(AccountingDb.Scalar("select count(*) from OptionsPath")));
			// A second Upgrade on a current database reports false.
			Assert.False(new UpgradeDB().Upgrade());
		}

		[Fact]
		public void Login_FirstOneMakesTheAdministrator_ThenThePasswordIsChecked()
		{
			AccountingDb.Fresh();
			Program.CurrentUser = null;
			string message;

			// With no users yet, an empty password is refused even for the first user.
			Assert.Equal(DialogResult.None, LogIn("boss", "", out message));
			Assert.Equal("Enter the user name and a password.", message);
			// The first accepted login creates that user as MasterUser, and the stored password
			// differs from the typed one.
			Assert.Equal(DialogResult.OK, LogIn("boss", "s3cret", out message));
			Assert.Equal("boss", Program.CurrentUser.Username);
			Assert.Equal(UserRole.MasterUser, Program.CurrentUser.Role);
			Assert.NotEqual("s3cret", AccountingDb.Scalar("select Password from Users where Username = 'boss'"));

			Program.CurrentUser = null;
			Assert.Equal(DialogResult.None, LogIn("boss", "wrong", out message));
			Assert.Equal("Wrong user name or password.", message);
			Assert.Null(Program.CurrentUser);
			// An unknown name with an empty password is refused.
			Assert.Equal(DialogResult.None, LogIn("nobody", "", out message));
			Assert.Equal(DialogResult.OK, LogIn("boss", "s3cret", out message));

			// a user synchronised from FD (no password, a limited user) logs in with an empty password
			AccountingDb.Execute("insert into Users (Username, FullName) values ('cutter', 'Joe Cutter')");
			Assert.Equal(DialogResult.OK, LogIn("cutter", "", out message));
			Assert.Equal(UserRole.LimitedUser, Program.CurrentUser.Role);
			Assert.Equal("Joe Cutter", Program.CurrentUser.DisplayName);
			Assert.Equal(1, Convert.ToInt32(AccountingDb.Scalar("select count(*) from Users where Username = 'boss'")));
		}

		[Fact]
		public void Wizard_RemindsOfWhatIsNotSetUp()
		{
			AccountingDb.Fresh();
			// On a fresh database every wizard step is still Pending.
			Assert.True(new WizardController().GetSteps().All(s => s.Status == WizardStepStatus.Pending));

			AccountingDb.Execute("insert into OptionsCompany (Name) values ('Tint Shop')");
			AccountingDb.Execute("insert into Labor (Name, Price) values ('Side windows', 120)");
			AccountingDb.Execute("insert into MaterialInventory (Name, Width, StockLength) values ('Film 20%', 60, 100)");
			var steps = new WizardController().GetSteps();
			Assert.Equal(WizardStepStatus.NeedsAttention, steps.Single(s => s.Type == WizardStepType.CompanySettings).Status);
			Assert.DoesNotContain(WizardStepMsgType.CompanyInfoIsMissing, steps[0].Messages);
			Assert.Equal(WizardStepStatus.Completed, steps.Single(s => s.Type == WizardStepType.LaborSettings).Status);
			Assert.Equal(WizardStepStatus.Completed, steps.Single(s => s.Type == WizardStepType.Inventory).Status);
		}

		/// <summary>The main window of Accounting reacts to the message as frmMain does (its WndProc).</summary>
		private class MainWindow : Form
		{
			protected override void WndProc(ref Message message)
			{
				if (message.Msg == Program.WM_SHOWFIRSTINSTANCE) Program.ShowToFront(Handle);
				base.WndProc(ref message);
			}
		}

		[Fact]
		public void SecondStart_BringsTheRunningOneToTheFront()
		{
			using (MainWindow main = new MainWindow())
			{
				main.Show();
				// The first call claims the single instance; the second returns false and must
				// send the message that restores the minimised window.
				Assert.True(Program.IsFirstInstance());
				main.WindowState = FormWindowState.Minimized;
				Application.DoEvents();

				Assert.False(Program.IsFirstInstance());
				Stopwatch wait = Stopwatch.StartNew();
				// Pumps messages for up to 5 seconds so the window can react to the message before
				// the assert.
				while (main.WindowState != FormWindowState.Normal && wait.ElapsedMilliseconds < 5000)
				{
					Application.DoEvents();
				}
				Assert.Equal(FormWindowState.Normal, main.WindowState);
			}
		}

		[Fact]
		public void SwitchToUser_GivesTheDataLayerTheRightsOfTheUser()
		{
			// SwitchToUser copies CanCut and CanReport of Program.CurrentUser into User's static
			// flags.
			Program.CurrentUser = new UserInfo(0, "cutter", "", "Joe") { Role = UserRole.LimitedUser, CanCut = true, CanReport = false };
			DBManager.SwitchToUser();
			Assert.True(User.sCanCut);
			Assert.False(User.sCanReport);

			Program.CurrentUser = new UserInfo(0, "boss", "pw", "Boss") { Role = UserRole.MasterUser, CanCut = true, CanReport = true };
			DBManager.SwitchToUser();
			Assert.True(User.sCanReport);
		}
	}
}
