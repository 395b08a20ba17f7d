/*
 * Runs the client's server jobs against a shared web server fixture: data sync by switch, package
 * file, full update, failing package and cancel, plus server flags, registration and unlock
 * refusals, the patch download and the user package list. The constructor runs before each test
 * and resets the state: a registered account, empty sync tables, broadcast messages and sync date,
 * no server packages, sync signals, messages or flags, and no local package or download folders.
 * Package and ServerPackage build zip packages in the server folder. Signals reads what the server
 * records for each sync. Sync drives the service directly, and SyncFromTheStartedClient drives it
 * through a started client.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.Framework.Services;
using Landavel.Client.Console;
using Landavel.Client.Console.Model;
using LANDAVEL.Tests.WebServer;
using Microsoft.Win32;
using TalneVan.Helpers;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>C9-C15: the client's jobs that talk to the server, from the started client against the server stand-in.</summary>
	[Collection("WinForms")]
	public class ServerJobsTests : IClassFixture<WebServerFixture>
	{
		/// <summary>
		/// One fixture instance is shared by every test of the class through IClassFixture; its
		/// folder and URL are what the tests write into and point the client at.
		/// </summary>
		private readonly WebServerFixture server;

		public ServerJobsTests(WebServerFixture server)
		{
			this.server = server;
			ClientRun.Deploy();
			ClientRun.Register(40, "yearly");
			// one statement a call: a statement ExecuteScalar leaves unrun keeps the database locked
			foreach (string table in ClientSynchronizationService.SyncTables)
			{
				ClientRun.Sql(LANDAVELClientFolders.CLIENTDB_FILENAME, "DELETE FROM " + table);
			}
			// The registration tables are cleared one statement per call, like the client tables
			// above.
			ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "DELETE FROM BroadcastMessages");
			ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "DELETE FROM ClientSync");
			foreach (string folder in new[] { "packages", "syncs", "messages" })
			{
				// Directory.Delete throws on a missing folder, hence the check; true removes the
				// folder with its content.
				if (Directory.Exists(Path.Combine(server.Folder, folder)))
				{
					Directory.Delete(Path.Combine(server.Folder, folder), true);
				}
			}
			// File.Delete does nothing when the file is absent, so no check is needed.
			File.Delete(Path.Combine(server.Folder, "flags.json"));
			foreach (string folder in new[] { ClientSynchronizationService.PackagesPath, FormPackageList.DownloadPath })
			{
				if (Directory.Exists(folder))
				{
					Directory.Delete(folder, true);
				}
			}
		}

		/// <summary>A data package: one table (JSON array of rows) per entry.</summary>
		private static void Package(string file, Dictionary<string, string> tables)
		{
			// ZipFile.Open in Create mode refuses an existing file, so callers delete a package
			// before building it again under the same name.
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			using (ZipArchive zip = ZipFile.Open(file, ZipArchiveMode.Create))
			{
				foreach (var table in tables)
				{
					// Each table becomes an entry named after it plus .json; the writer is
					// disposed before the next entry because a zip being created allows only one
					// open entry at a time.
					using (var writer = new StreamWriter(zip.CreateEntry(table.Key + ".json").Open()))
					{
						writer.Write(table.Value);
					}
				}
			}
		}

		/// <summary>
		/// Builds a server package whose makes are the given JSON, plus a fixed model m1 of make 1,
		/// pattern p1 of that model and download row A1 for that pattern.
		/// </summary>
		private void ServerPackage(string name, string makes)
		{
			Package(Path.Combine(this.server.Folder, "packages", name), new Dictionary<string, string>
			{
				{ "CarMake", makes },
				{ "VehicleModel", "[{\"Id\":\"m1\",\"MakeId\":\"1\",\"Name\":\"Focus\"}]" },
				{ "CarPattern", "[{\"PatternID\":\"p1\",\"Type\":\"W\",\"VehicleModelId\":\"m1\",\"AuthorCode\":\"AB\"}]" },
				{ "DownloadCart", "[{\"FDCode\":\"A1\",\"PatternID\":\"p1\"}]" }
			});
		}

		private string[] Signals
		{
			// Returns an empty array when the syncs folder is absent, as after the constructor, so
			// tests can count signals before any sync.
			get { return Directory.Exists(Path.Combine(this.server.Folder, "syncs")) ? Directory.GetFiles(Path.Combine(this.server.Folder, "syncs")) : new string[0]; }
		}

		/// <summary>Runs the sync as FormMain starts it, until its complete or fail callback; returns the callbacks heard.</summary>
		private static List<object[]> Sync(bool forceFullUpdate, string packagePath)
		{
			// The callbacks arrive on other threads, so the list is locked on each add.
			var heard = new List<object[]>();
			var done = new System.Threading.ManualResetEventSlim();
			LANDAVEL.Client.EntityModel.LANDAVELDelegates.ActionFired record = p => { lock (heard) heard.Add(p); };
			// Only the first two callbacks set the event, so the wait ends on completion or
			// failure; the other two only record.
			var service = new ClientSynchronizationService(p => { record(p); done.Set(); }, p => { record(p); done.Set(); }, record, p => record(p));
			service.SynchronizeDataAsync(forceFullUpdate, packagePath);
			// Fails the test if the sync has not ended within 30 seconds.
			Assert.True(done.Wait(30000));
			System.Threading.Thread.Sleep(500); // the step callbacks posted before the end
			Assert.False(service.SyncIsInProgress);
			return heard;
		}

		[Fact]
		public void DataSync_Incremental_FromTheStartedClient_ImportsTheServerPackages_ThenDeploys()
		{
			// Two makes with keys 1 and 2, so the import below is expected to give two rows in key
			// order.
			ServerPackage("001.zip", "[{\"MakeID\":\"1\",\"Name\":\"Ford\"},{\"MakeID\":\"2\",\"Name\":\"Kia\"}]");
			// The licence file is written so the deploy after the sync can be seen copying it to
			// FD's licence folder.
			File.WriteAllText(Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.CLIENTDATA_LICFILENAME), "synced licence");
			using (ClientRun.UseServer(this.server.Url))
			{
				// The iu switch starts an incremental sync; false means no Ignore answer for the
				// start-up check.
				SyncFromTheStartedClient("iu", false);
			}
			Assert.Equal("Ford,Kia", ClientRun.Sql(LANDAVELClientFolders.CLIENTDB_FILENAME, "SELECT group_concat(Name) FROM (SELECT Name FROM CarMake ORDER BY MakeID)"));
			Assert.Equal(1L, ClientRun.Sql(LANDAVELClientFolders.CLIENTDB_FILENAME, "SELECT COUNT(*) FROM DownloadCart WHERE FDCode = 'A1'"));
			Assert.Equal(2, Program.DBStatServices.GetBriefDBStat().MakesCount);
			Assert.NotNull(ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "SELECT LastSyncDateUTC FROM ClientSync"));
			// Exactly one signal file is expected, naming the imported package.
			Assert.Contains("\"001.zip\"", File.ReadAllText(this.Signals.Single()));
			Assert.True(File.Exists(Path.Combine(ClientSynchronizationService.PackagesPath, "001.zip")));
			// the deploy after the sync (ValsaVex UpdateClient) hands the licence to FD
			Assert.Equal("synced licence", File.ReadAllText(Path.Combine(FDFolders.ObtainFDLicFolderPath(), LANDAVELClientFolders.CLIENTDATA_LICFILENAME)));
			// The licence file is removed so later tests do not inherit it.
			File.Delete(Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.CLIENTDATA_LICFILENAME));
		}

		/// <summary>Starts the client with the switch until its sync has completed (after the start-up check, answered with Ignore, when it shows).</summary>
		private static void SyncFromTheStartedClient(string switchArgument, bool startupCheck)
		{
			// Ignore is added only when the start-up check is expected to show.
			ClientRun run = startupCheck ? new ClientRun().Ignore() : new ClientRun();
			// Convert.ToInt32 gives 0 for a null Tag as well as for 0, so either state counts as
			// the sync having ended.
			run.WithMainWindow(form => ClientRun.Field<TextBox>(form, "textBoxStatus").Text.Contains("Client Synchronization Completed Successfully") && Convert.ToInt32(ClientRun.Field<Button>(form, "buttonIncUpdate").Tag) == 0, form => { })
				.Exit()
				.Main(switchArgument);
		}

		[Fact]
		public void DataSync_PackageSwitchImportsTheFile_FullSwitchEmptiesTheTables_BadPackageFailsAndIsTakenAgain_CancelKeepsTheLastSyncDate()
		{
			// Key 9 is not in any package and key 1 is in both the offline and the server package,
			// so the results show which rows each sync replaced, kept or removed.
			ClientRun.Sql(LANDAVELClientFolders.CLIENTDB_FILENAME, "INSERT INTO CarMake (MakeID, Name) VALUES ('9', 'Old')");
			ClientRun.Sql(LANDAVELClientFolders.CLIENTDB_FILENAME, "INSERT INTO CarMake (MakeID, Name) VALUES ('1', 'Ford')");
			ServerPackage("001.zip", "[{\"MakeID\":\"1\",\"Name\":\"Ford\"}]");
			// package=: the file is imported (a row of the same key is replaced), the server is not signalled
			string file = Path.Combine(Path.GetTempPath(), "landavel-offline-package.zip");
			// The old file is deleted first because Package cannot create over an existing zip.
			File.Delete(file);
			Package(file, new Dictionary<string, string> { { "CarMake", "[{\"MakeID\":\"1\",\"Name\":\"Ford Motor\"}]" } });
			using (ClientRun.UseServer(this.server.Url))
			{
				// Key 1 is renamed and key 9 is kept, so in MakeID order the result is the new
				// name, then the old row.
				SyncFromTheStartedClient("package=" + file, true);
				Assert.Equal("Ford Motor,Old", ClientRun.Sql(LANDAVELClientFolders.CLIENTDB_FILENAME, "SELECT group_concat(Name) FROM (SELECT Name FROM CarMake ORDER BY MakeID)"));
				// An offline package sends no signal to the server.
				Assert.Empty(this.Signals);
				// fu: the tables are emptied, then all the server's packages are imported
				SyncFromTheStartedClient("fu", false);
			}
			// After fu, only the server's 001 row (key 1) remains; the key 9 row is gone.
			Assert.Equal("Ford", ClientRun.Sql(LANDAVELClientFolders.CLIENTDB_FILENAME, "SELECT group_concat(Name) FROM CarMake"));
			// The full update signalled the server once.
			Assert.Single(this.Signals);
			// a package holding a file that is no client DB table fails the sync, nothing of it is imported, and the next sync takes it again
			this.server.UseServer();
			// The Users entry names no client table, so this package is expected to fail.
			Package(Path.Combine(this.server.Folder, "packages", "002.zip"), new Dictionary<string, string> { { "CarMake", "[{\"MakeID\":\"3\",\"Name\":\"Seat\"}]" }, { "Users", "[]" } });
			// Last throws if no callback carried an Exception; the failure's exception sits at
			// index 1.
			Assert.IsType<InvalidDataException>(Sync(false, null).Last(p => p[1] is Exception)[1]); // a progress step may be heard after the failure
			// Still one row: the key 3 row from the failing package was not imported.
			Assert.Equal(1L, ClientRun.Sql(LANDAVELClientFolders.CLIENTDB_FILENAME, "SELECT COUNT(*) FROM CarMake"));
			// Deleted before rebuilding, since Create mode will not overwrite.
			File.Delete(Path.Combine(this.server.Folder, "packages", "002.zip"));
			Package(Path.Combine(this.server.Folder, "packages", "002.zip"), new Dictionary<string, string> { { "CarMake", "[{\"MakeID\":\"3\",\"Name\":\"Seat\"}]" } });
			Sync(false, null);
			// The rebuilt 002 is taken on this sync, adding key 3 beside key 1.
			Assert.Equal("Ford,Seat", ClientRun.Sql(LANDAVELClientFolders.CLIENTDB_FILENAME, "SELECT group_concat(Name) FROM (SELECT Name FROM CarMake ORDER BY MakeID)"));
			// cancel: the sync ends as canceled, before any import, and the last sync date stays
			ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "DELETE FROM ClientSync");
			ServerPackage("003.zip", "[{\"MakeID\":\"2\",\"Name\":\"Kia\"}]");
			var heard = new List<object[]>();
			var done = new System.Threading.ManualResetEventSlim();
			var service = new ClientSynchronizationService(p => { heard.Add(p); done.Set(); }, p => { heard.Add(p); done.Set(); }, p => { }, p => { });
			service.SynchronizeDataAsync(false, null);
			// Stop is called straight after the start, so the cancel comes before any import;
			// Single expects exactly one end callback.
			service.Stop();
			Assert.True(done.Wait(30000));
			Assert.Equal("<ClientSync>Canceled", heard.Single()[0]);
			// The key 2 row from 003 was not imported.
			Assert.Equal(0L, ClientRun.Sql(LANDAVELClientFolders.CLIENTDB_FILENAME, "SELECT COUNT(*) FROM CarMake WHERE MakeID = '2'"));
			Assert.Null(ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "SELECT LastSyncDateUTC FROM ClientSync"));
		}

		[Fact]
		public void ServerFlags_KillSwitchEndsTheLicence_CheckSystemShowsTheServer()
		{
			this.server.UseServer();
			// Both flags are set true so the hoster's first answer can be checked for each.
			File.WriteAllText(Path.Combine(this.server.Folder, "flags.json"), "{\"KillSwitch\": true, \"ForceUpdate\": true}");
			var heard = new System.Collections.Concurrent.BlockingCollection<object[]>();
			var hoster = new ClientWSServiceHoster(null);
			hoster.HostClientWebService(p => heard.Add(p));
			object[] answer;
			// TryTake waits up to 30 seconds for the first callback; its element at index 1 is
			// cast to the flags type.
			Assert.True(heard.TryTake(out answer, 30000));
			hoster.Stop();
			Assert.True(hoster.WebServiceIsOnline);
			var flags = (LANDAVEL.Client.EntityModel.WebServiceFlags)answer[1];
			Assert.True(flags.KillSwitch && flags.ForceUpdate);
			// FormMain on KillSwitch
			new ClientSynchronizationService(p => { }, p => { }, p => { }, p => { }).KillSwitch();
			// After KillSwitch the stored expiry must be now or earlier.
			Assert.True(Convert.ToDateTime(ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "SELECT ExpDate FROM Customer")) <= DateTime.Now);
			// the server forgets ForceUpdate once a client signals its sync
			Sync(false, null);
			// After this client's sync, the flags file holds ForceUpdate false.
			Assert.Contains("\"ForceUpdate\": false", File.ReadAllText(Path.Combine(this.server.Folder, "flags.json")));
			// With no flags file, the system check below is expected to report every flag as
			// False.
			File.Delete(Path.Combine(this.server.Folder, "flags.json"));
			using (ClientRun.UseServer(this.server.Url))
			{
				new ClientRun()
					.Ignore()
					.WithMainWindow(form => form.Visible, form => ClientRun.Field<ToolStripButton>(form, "toolStripButtonPackage").PerformClick())
					.When(() => ClientRun.Open<FormCheckSystem>() != null && ClientRun.Open<FormCheckSystem>().Result, () =>
					{
						// The second column of each check row is taken: row 0 holds the server URL
						// and row 2 the flags.
						var rows = ClientRun.Field<ListView>(ClientRun.Open<FormCheckSystem>(), "listViewChecks").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToList();
						Assert.Equal("OK: " + this.server.Url, rows[0]);
						Assert.Equal("OK: ForceUpdate=False, KillSwitch=False, PendingBroadcastMsg=False", rows[2]);
						ClientRun.Field<Button>(ClientRun.Open<FormCheckSystem>(), "buttonClose").PerformClick();
					})
					.WithMainWindow(form => ClientRun.Field<ToolStripButton>(form, "toolStripButtonPackage").Text == "Server is Online", form => { })
					.Exit()
					.Main();
			}
		}

		[Fact]
		public void Unregistered_SyncKeepsItsDate_NextStartHasNoPatternsBlock_EmptyPasswordIsRefusedBeforeSending()
		{
			// With no registered account, the sync below still runs, and the next start is checked
			// for the patterns block and the sync date.
			ClientRun.Unregister();
			ServerPackage("001.zip", "[{\"MakeID\":\"1\",\"Name\":\"Ford\"}]");
			using (ClientRun.UseServer(this.server.Url))
			{
				SyncFromTheStartedClient("iu", false);
				new ClientRun()
					.When(() => ClientRun.Open<FormPreLounch>() != null, () =>
					{
						// No PatternsUpdate action block is expected for an unregistered client.
						Assert.DoesNotContain(Program.ActionBlocks, b => b.ActionBlockNumber == (int)ActionBlockNumbers.PatternsUpdate);
						ClientRun.Field<Button>(ClientRun.Open<FormPreLounch>(), "buttonIgnore").PerformClick();
					})
					.WithMainWindow(form => form.Visible, form =>
					{
						Assert.NotEqual(string.Empty, ClientRun.Field<Label>(form, "labelLastSync").Text);
						ClientRun.Field<Button>(form, "buttonRegistration").PerformClick();
					})
					.When(() => ClientRun.Open<FormRegistration>() != null, () =>
					{
						// Only the licence is filled, so the form's own password-length check is
						// expected to answer before anything is sent.
						ClientRun.Field<TextBox>(ClientRun.Open<FormRegistration>(), "textBoxLicence").Text = "1234-5678";
						ClientRun.Field<Button>(ClientRun.Open<FormRegistration>(), "buttonRegister").PerformClick();
					})
					// the licence server would have refused: the box holds the form's own check only
					.When(() => ClientRun.MessageBox != null, () => ClientRun.Answer("OK", "Password should be at least 10 characters"))
					.When(() => ClientRun.MessageBox == null, () => ClientRun.Field<Button>(ClientRun.Open<FormRegistration>(), "buttonClose").PerformClick())
					.Exit()
					.Main();
			}
			// No CDKey was stored, so the account is still unregistered.
			Assert.Null(ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "SELECT CDKey FROM Customer"));
		}

		[Fact]
		public void Registration_AndUnlock_AreRefusedByTheLicenceServer_WithItsMessage()
		{
			// The expiry is read first so the end can show that both refused requests left it
			// unchanged.
			object expDate = ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "SELECT ExpDate FROM Customer");
			using (ClientRun.UseServer(this.server.Url))
			{
				new ClientRun()
					.Ignore()
					.WithMainWindow(form => form.Visible, form => ClientRun.Field<Button>(form, "buttonRegistration").PerformClick())
					.When(() => ClientRun.Open<FormRegistration>() != null, () =>
					{
						var registration = ClientRun.Open<FormRegistration>();
						ClientRun.Field<TextBox>(registration, "textBoxLicence").Text = "1234-5678";
						ClientRun.Field<TextBox>(registration, "textBoxUsername").Text = "bob";
						ClientRun.Field<TextBox>(registration, "textBoxPassword").Text = "secret-password";
						ClientRun.Field<Button>(registration, "buttonRegister").PerformClick();
					})
					.When(() => ClientRun.MessageBox != null, () => ClientRun.Answer("OK", "registration, activation and unlock requests are refused"))
					.When(() => ClientRun.MessageBox == null && ClientRun.Open<FormRegistration>() != null, () =>
					{
						Assert.True(ClientRun.Open<FormRegistration>().IsError);
						Assert.False(ClientRun.Open<FormRegistration>().RegistrationCompleted);
						ClientRun.Field<Button>(ClientRun.Open<FormRegistration>(), "buttonClose").PerformClick();
					})
					.WithMainWindow(form => ClientRun.Open<FormRegistration>() == null, form =>
					{
						// The passcode goes to the second tab, where button2 sends it; the refusal
						// message is expected to be the same as for registration.
						ClientRun.Field<TextBox>(form, "textBoxPasscode").Text = "PROLONG-1";
						ClientRun.Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
						ClientRun.Field<Button>(form, "button2").PerformClick();
					})
					.When(() => ClientRun.MessageBox != null, () => ClientRun.Answer("OK", "registration, activation and unlock requests are refused"))
					.Exit()
					.Main();
			}
			Assert.Equal(expDate, ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "SELECT ExpDate FROM Customer"));
		}

		[Fact]
		public void SoftwareUpdateCheck_DownloadsANewerPatch_AndOpensItsFolder()
		{
			// Emptying the upgrade folder leaves the Single below to find only the new download.
			foreach (string patch in Directory.GetFiles(LANDAVELGlobal.SoftwareUpgradeCurrent))
			{
				File.Delete(patch);
			}
			File.WriteAllText(Path.Combine(this.server.Folder, "patches", "setup-99.exe"), "patch");
			// The check date is removed so the NotNull at the end shows the update check wrote it
			// again.
			RegistryHelper.DeleteValue(Registry.CurrentUser, @"SOFTWARE\LANDAVELSoftware\Client", "SoftwareUpdateCheckDate");
			using (ClientRun.UseServer(this.server.Url))
			{
				new ClientRun()
					.Ignore()
					.WithMainWindow(form => form.Visible, form =>
					{
						// The doubled braces give literal JSON braces in string.Format; the entry
						// carries this client's OEM code name and version 99.0.0.
						File.WriteAllText(Path.Combine(this.server.Folder, "versions.json"), string.Format("[{{\"Oem\":\"{0}\",\"Version\":\"99.0.0\",\"File\":\"setup-99.exe\"}}]", Program.OEM.CodeName));
						ClientRun.Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
						ClientRun.Field<Button>(form, "buttonCheckForUpdate").PerformClick();
					})
					.When(() => ClientRun.MessageBox != null, () => ClientRun.Answer("Yes", "Patch downloaded and ready to install."))
					.When(() => ClientRun.ShellCalls.Length > 0, () =>
					{
						Assert.Equal("explorer.exe " + LANDAVELGlobal.SoftwareUpgradeCurrent, ClientRun.ShellCalls.Single());
						// The saved patch name ends in the version with underscores, 99_0_0, and
						// holds the served file's text.
						Assert.Equal("patch", File.ReadAllText(Directory.GetFiles(LANDAVELGlobal.SoftwareUpgradeCurrent, "main-control-panel-*-99_0_0.exe").Single()));
					})
					.Exit()
					.Main();
			}
			Assert.NotNull(RegistryHelper.ReadKey(Registry.CurrentUser, @"SOFTWARE\LANDAVELSoftware\Client", "SoftwareUpdateCheckDate"));
		}

		[Fact]
		public void UserPackagesOnServer_AreListed_AndDownloaded()
		{
			ServerPackage("001.zip", "[{\"MakeID\":\"1\",\"Name\":\"Ford\"}]");
			using (ClientRun.UseServer(this.server.Url))
			{
				new ClientRun()
					.Ignore()
					.WithMainWindow(form => Program.ClientWSServiceHoster.WebServiceIsOnline, form =>
					{
						ClientRun.Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
						ClientRun.Field<Button>(form, "buttonUserPackagesOnServer").PerformClick();
					})
					.When(() => ClientRun.Open<FormPackageList>() != null, () =>
					{
						var list = ClientRun.Field<ListView>(ClientRun.Open<FormPackageList>(), "listViewPackages");
						// Joined sub-items read as the package name followed by No, meaning not
						// yet downloaded; after the download the second column reads Yes.
						Assert.Equal("001.zip No", string.Join(" ", list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
						list.Items[0].Selected = true;
						ClientRun.Field<Button>(ClientRun.Open<FormPackageList>(), "buttonDownload").PerformClick();
						Assert.Equal("Yes", list.Items[0].SubItems[1].Text);
						ClientRun.Field<Button>(ClientRun.Open<FormPackageList>(), "buttonClose").PerformClick();
					})
					.Exit()
					.Main();
			}
			Assert.True(File.Exists(Path.Combine(FormPackageList.DownloadPath, "001.zip")));
		}
	}
}
