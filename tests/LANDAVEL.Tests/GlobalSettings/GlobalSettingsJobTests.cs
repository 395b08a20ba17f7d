/*
 * Exercises the global settings dialog through its own controls on a freshly deployed root. The
 * constructor deletes the databases, config and export files, runs every offline PatchController
 * step, and then seeds two authors, three pattern types and a config holding the general-edit
 * permission. Each test changes controls in a SettingsDialog and saves. It then opens a new
 * dialog, or reads GlobalConfigInfo, the registry or the Task Scheduler, to see what persisted.
 * Dispose removes the iGate registry tree and both scheduled tasks. The constructor also calls it,
 * so each test starts without leftovers from earlier runs. Prompts are answered by SettingsDialog,
 * and the tests compare its Answered list with the prompts they expect.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using Microsoft.Win32.TaskScheduler;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using TalneVan.Helpers;
using ValsaVex.Core;
using Xunit;

namespace LANDAVEL.Tests.GlobalSettings
{
	/// <summary>
	/// The jobs of the global settings dialog (004 FormGlobalSettings) through its own handlers, on the tests' root
	/// (bin/tests/root), deployed afresh for each test with the authors and pattern types the data sync keeps, and the
	/// shop owner's permission to edit them. "After a restart" = a new dialog reading the settings back. Run under Xvfb.
	/// </summary>
	[Collection("WinForms")]
	public class GlobalSettingsJobTests : IDisposable
	{
		/// <summary>
		/// The iGate options are read from this key; Dispose deletes the whole tree, including the
		/// UIKeys subkey.
		/// </summary>
		private const string iGateKey = @"Software\LANDAVELSoftware\TalneVan\iGate";
		private static readonly string ConfigFile = Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "GlobalConfig.json");
		private static readonly string RegDB = Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.REGDB_FILENAME);
		/// <summary>
		/// The export writes regkey_1.reg and GlobalConfig.json here, and the import reads them
		/// back from here.
		/// </summary>
		private static readonly string ExportFolder = Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "cfg");

		public GlobalSettingsJobTests()
		{
			// Only the executable's existence matters here, so it is written as an empty file when
			// missing.
			string fdExe = Path.Combine(FDFolders.FDProPath, FDFolders.FDProExeFilename);
			if (!File.Exists(fdExe))
			{
				Directory.CreateDirectory(FDFolders.FDProPath);
				File.WriteAllBytes(fdExe, new byte[0]);
			}
			// Removes the databases, the config and the earlier export results so the deployment
			// steps below recreate the databases.
			foreach (string file in new[] { RegDB, LANDAVELClientFolders.ClientDBFullFileName, LANDAVELClientFolders.CutlogDBFullFileName, FDCutLog, ConfigFile,
				Path.Combine(ExportFolder, "regkey_1.reg"), Path.Combine(ExportFolder, "GlobalConfig.json") })
			{
				File.Delete(file);
			}
			// Each step's Value is an action, and running all of them rebuilds the deployment with
			// offline mode.
			foreach (var step in new PatchController(UpdateModes.offline, null, false).Steps)
			{
				step.Value();
			}
			// Clears the registry options and scheduled tasks of any earlier run before seeding.
			Dispose();
			// Seeds two authors and the pattern types S, SF and F; the author and view-mode grids
			// below expect exactly these.
			Sql(LANDAVELClientFolders.ClientDBFullFileName,
				"INSERT INTO Authors VALUES ('" + Guid.NewGuid() + "', 'XPEL', 'Xpel Patterns', 0)",
				"INSERT INTO Authors VALUES ('" + Guid.NewGuid() + "', 'ACME', 'Acme Films', 0)",
				"INSERT INTO PatternTypes VALUES ('1', 'Window tint', 'S', 1, 0)",
				"INSERT INTO PatternTypes VALUES ('2', 'Window tint, front', 'SF', 2, 0)",
				"INSERT INTO PatternTypes VALUES ('3', 'Full coverage', 'F', 3, 0)");
			// Later saves succeed because this config grants CanEditGlobalCfgGeneral, unless a
			// test saves a config without it.
			new GlobalConfigInfo { EffectivePermissions = ClientMasks.CanEditGlobalCfgGeneral }.Save();
		}

		/// <summary>Removes the user's iGate settings and the scheduled tasks the test made.</summary>
		public void Dispose()
		{
			Registry.CurrentUser.DeleteSubKeyTree(iGateKey, false);
			using (var tasks = new TaskService())
			{
				tasks.RootFolder.DeleteTask(LANDAVELGlobalSettings.AUTOUPDATE_TASK_NAME, false);
				tasks.RootFolder.DeleteTask(LANDAVELGlobalSettings.PANICUPDATE_TASK_NAME, false);
			}
		}

		private static string FDCutLog
		{
			get { return Path.Combine(FDFolders.FDProCutLogPath, FDFolders.CUTLOGFILENAME); }
		}

		/// <summary>
		/// Runs the statements in order on one connection and returns the scalar of the last one,
		/// or null when none are given.
		/// </summary>
		private static object Sql(string database, params string[] statements)
		{
			object result = null;
			using (var connection = new SqliteConnection("Data Source=" + database))
			{
				connection.Open();
				foreach (string statement in statements)
				{
					using (var command = new SqliteCommand(statement, connection))
					{
						result = command.ExecuteScalar();
					}
				}
			}
			return result;
		}

		private static void SetLock(string password)
		{
			using (var md5 = MD5.Create())
			{
				// The lock row holds the lowercase hex MD5 of the UTF-8 password, two characters
				// per byte.
				string hash = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
				Sql(RegDB, "INSERT INTO ClientLock VALUES ('" + hash + "')");
			}
		}

		private static GlobalConfigInfo SavedConfig()
		{
			var config = new GlobalConfigInfo();
			config.Load();
			return config;
		}

		[Fact]
		public void IGateOptions_SurviveARestart()
		{
			// A remembered VIN is set first so the test can see that the forced-VIN save clears
			// it.
			ControlHelper.RememberControlState("vin", "1HGCM82633A004352");
			using (var dialog = new SettingsDialog())
			{
				dialog.Get<TextBox>("textBoxFormTitle").Text = "Shop iGate";
				dialog.Get<CheckBox>("checkBoxRememberLastKit").Checked = true;
				dialog.Get<CheckBox>("checkBoxQA").Checked = true;
				dialog.Get<CheckBox>("checkBoxFprceSearchTextToCutlog").Checked = true;
				dialog.Get<CheckBox>("checkBoxForceVIN").Checked = true;
				dialog.Get<CheckBox>("checkBoxAutoVinButton").Checked = true;
				dialog.Click("buttonSave");
				// An empty Answered list means the save raised no prompt.
				Assert.Empty(dialog.Answered);
			}
			// A forced VIN forgets the remembered one.
			Assert.Equal("", RegistryHelper.ReadKey(Registry.CurrentUser, @"Software\LANDAVELSoftware\TalneVan\SavedControls", "vin"));

			using (var dialog = new SettingsDialog())
			{
				Assert.Equal("Shop iGate", dialog.Get<TextBox>("textBoxFormTitle").Text);
				Assert.True(dialog.Get<CheckBox>("checkBoxRememberLastKit").Checked);
				Assert.True(dialog.Get<CheckBox>("checkBoxQA").Checked);
				Assert.True(dialog.Get<CheckBox>("checkBoxFprceSearchTextToCutlog").Checked);
				Assert.True(dialog.Get<CheckBox>("checkBoxForceVIN").Checked);
				Assert.True(dialog.Get<CheckBox>("checkBoxAutoVinButton").Checked);
				// AutoVin was never checked, so it must still be off.
				Assert.False(dialog.Get<CheckBox>("checkBoxAutoVin").Checked);
				// A dialog that has just loaded the saved settings reports no pending changes.
				Assert.False(dialog.Form.ChangesOccured);
			}
		}

		[Fact]
		public void SaveAndCancel_FollowTheChanges()
		{
			using (var dialog = new SettingsDialog())
			{
				// Save stays disabled until a control changes.
				Assert.False(dialog.Get<Button>("buttonSave").Enabled);
				dialog.Get<CheckBox>("checkBoxPubPatterns").Checked = true;
				Assert.True(dialog.Form.ChangesOccured);
				Assert.True(dialog.Get<Button>("buttonSave").Enabled);
				// While changes are pending, the second button reads Cancel; after a save it reads
				// Close.
				Assert.Equal("Cancel", dialog.Get<Button>("buttonCancel").Text);
				dialog.Click("buttonCancel");
				Assert.Equal(DialogResult.Cancel, dialog.Form.DialogResult);
			}
			using (var dialog = new SettingsDialog())
			{
				// The cancelled change was not stored.
				Assert.False(dialog.Get<CheckBox>("checkBoxPubPatterns").Checked);
				dialog.Get<CheckBox>("checkBoxPubPatterns").Checked = true;
				dialog.Click("buttonSave");
				Assert.False(dialog.Get<Button>("buttonSave").Enabled);
				Assert.Equal("Close", dialog.Get<Button>("buttonCancel").Text);
			}
			using (var dialog = new SettingsDialog())
			{
				Assert.True(dialog.Get<CheckBox>("checkBoxPubPatterns").Checked);
			}
		}

		[Fact]
		public void AuthorColours_SurviveARestart()
		{
			using (var dialog = new SettingsDialog())
			{
				var grid = dialog.Get<DataGridView>("dataGridViewColoredAuthors");
				// USER is not among the seeded authors, so the dialog adds that row itself after
				// ACME and XPEL.
				Assert.Equal(new[] { "ACME", "XPEL", "USER" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
				dialog.Get<CheckBox>("checkBoxColoredAuthors").Checked = true;
				// Row 1 is XPEL. The dialog's colour is preset before the menu click, which is
				// expected to apply it to the selected row.
				grid.Rows[1].Selected = true;
				dialog.Get<ColorDialog>("colorDialog1").Color = Color.Yellow;
				dialog.ClickAuthorsMenu("selectBackColorToolStripMenuItem");
				dialog.ClickAuthorsMenu("setBoldToolStripMenuItem");
				Assert.Equal(Color.Yellow.ToArgb(), dialog.Get<Panel>("panelAuthorColor").BackColor.ToArgb());
				dialog.Click("buttonSave");
			}
			// The saved config keys author colours by author code.
			Assert.Equal(Color.Yellow.ToArgb(), SavedConfig().ColoredAuthors["XPEL"].BackColor.ToArgb());

			using (var dialog = new SettingsDialog())
			{
				Assert.True(dialog.Get<CheckBox>("checkBoxColoredAuthors").Checked);
				DataGridViewRow xpel = dialog.Get<DataGridView>("dataGridViewColoredAuthors").Rows[1];
				Assert.Equal(Color.Yellow.ToArgb(), xpel.DefaultCellStyle.BackColor.ToArgb());
				Assert.True(xpel.DefaultCellStyle.Font.Bold);
			}
		}

		[Fact]
		public void ViewMode_WireframeTypesSurviveARestart()
		{
			using (var dialog = new SettingsDialog())
			{
				var grid = dialog.Get<DataGridView>("dataGridViewViewMode");
				Assert.Equal(new[] { "S", "SF", "F" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
				// Cell 3 is the wireframe flag of row SF, and the test expects checking it to
				// clear cell 2 of that row.
				grid.Rows[1].Cells[3].Value = true;
				Assert.False(Convert.ToBoolean(grid.Rows[1].Cells[2].Value));
				dialog.Click("buttonSave");
			}
			using (var dialog = new SettingsDialog())
			{
				// Only SF, not S and F whose codes it contains, shows as wireframe.
				var grid = dialog.Get<DataGridView>("dataGridViewViewMode");
				// Row SF keeps the flag, while S and F keep cell 2 set.
				Assert.Equal(new[] { false, true, false }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToBoolean(r.Cells[3].Value)));
				Assert.Equal(new[] { true, false, true }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToBoolean(r.Cells[2].Value)));
			}
		}

		[Fact]
		public void UITexts_RenamedTextSurvivesARestart()
		{
			// iGate writes the texts the shop may rename.
			RegistryHelper.WriteKey(Registry.CurrentUser, iGateKey + @"\UIKeys", "ButtonSearch", "Search");
			RegistryHelper.WriteKey(Registry.CurrentUser, iGateKey + @"\UIKeys", "LabelVin", "VIN");
			using (var dialog = new SettingsDialog())
			{
				var grid = dialog.Get<DataGridView>("dataGridViewUI");
				Action<int, string> edit = (row, text) =>
				{
					// Each edit goes through the grid's editing control, so the grid's own
					// end-edit handling runs.
					grid.CurrentCell = grid[1, row];
					grid.BeginEdit(true);
					grid.EditingControl.Text = text;
					grid.EndEdit();
				};
				int search = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "ButtonSearch").Index;
				edit(search, "Find kit");
				// The grid has two rows, 0 and 1, so 1 - search is the other row; setting it to an
				// empty text must leave its value VIN.
				edit(1 - search, "");
				Assert.Equal("VIN", grid[1, 1 - search].Value);
				dialog.Click("buttonSave");
			}
			using (var dialog = new SettingsDialog())
			{
				var grid = dialog.Get<DataGridView>("dataGridViewUI");
				Assert.Equal("Find kit", grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "ButtonSearch").Cells[1].Value);
			}
		}

		[Fact]
		public void Proxy_SurvivesARestart()
		{
			using (var dialog = new SettingsDialog())
			{
				dialog.Get<TabControl>("tabControl1").SelectedTab = dialog.Get<TabPage>("tabPage2");
				dialog.Get<CheckBox>("checkBoxUseProxy").Checked = true;
				Assert.True(dialog.Get<Panel>("panelProxy").Visible);
				dialog.Get<TextBox>("textBoxProxyAddress").Text = "proxy.shop.local";
				dialog.Get<TextBox>("textBoxProxyPort").Text = "8080";
				dialog.Get<CheckBox>("checkBoxProxyUseCredentials").Checked = true;
				Assert.True(dialog.Get<TextBox>("textBoxProxyUsername").Enabled);
				dialog.Get<TextBox>("textBoxProxyUsername").Text = "shop";
				dialog.Get<TextBox>("textBoxProxyPassword").Text = "pass";
				// The proxy edits raise NetworkChangesOccured.
				Assert.True(dialog.Form.NetworkChangesOccured);
				dialog.Click("buttonSave");
			}
			GlobalConfigInfo config = SavedConfig();
			Assert.True(config.EnableProxy && config.EnableProxyCredentials);
			// The port text is stored as the number 8080.
			Assert.Equal(8080, config.ProxyPort);

			using (var dialog = new SettingsDialog())
			{
				Assert.True(dialog.Get<CheckBox>("checkBoxUseProxy").Checked);
				Assert.Equal("proxy.shop.local", dialog.Get<TextBox>("textBoxProxyAddress").Text);
				Assert.Equal("8080", dialog.Get<TextBox>("textBoxProxyPort").Text);
				Assert.Equal("shop", dialog.Get<TextBox>("textBoxProxyUsername").Text);
				Assert.Equal("pass", dialog.Get<TextBox>("textBoxProxyPassword").Text);
			}
		}

		[Fact]
		public void AutoUpdateSchedule_SurvivesARestart()
		{
			using (var dialog = new SettingsDialog())
			{
				dialog.Click("checkBoxAutoUpdate");
				Assert.True(dialog.Get<Panel>("panelAutoupdate").Enabled);
				// OnDialog handles the day list that buttonDaysList opens, and checks only Monday
				// and Friday.
				dialog.OnDialog = form =>
				{
					foreach (ListViewItem day in ((global::IxvoTia.FormItemList2)form).List.Items)
					{
						day.Checked = day.Text == "Monday" || day.Text == "Friday";
					}
				};
				dialog.Click("buttonDaysList");
				Assert.Equal("Monday,Friday", dialog.Get<TextBox>("textBoxAutoUpdateDays").Text);
				// Only the hour and minute of this value are checked after the restart.
				dialog.Get<DateTimePicker>("dateTimePickerAutoUpdate").Value = new DateTime(2000, 1, 1, 21, 30, 0);
				dialog.Click("buttonSave");
				// The single answered prompt comes from saving the schedule.
				Assert.Equal(new[] { "Select" }, dialog.Answered);
			}
			using (var tasks = new TaskService())
			{
				Task task = tasks.FindTask(LANDAVELGlobalSettings.AUTOUPDATE_TASK_NAME, true);
				Assert.True(task.Definition.Settings.Enabled);
				// The task is expected to have one weekly trigger per chosen day, in this order.
				Assert.Equal(new[] { "Monday", "Friday" }, task.Definition.Triggers.Cast<WeeklyTrigger>().Select(t => t.DaysOfWeek.ToString()));
				Assert.Equal("iu", ((ExecAction)task.Definition.Actions[0]).Arguments);
			}

			using (var dialog = new SettingsDialog())
			{
				Assert.True(dialog.Get<CheckBox>("checkBoxAutoUpdate").Checked);
				Assert.Equal("Monday,Friday", dialog.Get<TextBox>("textBoxAutoUpdateDays").Text);
				DateTime time = dialog.Get<DateTimePicker>("dateTimePickerAutoUpdate").Value;
				Assert.Equal(new[] { 21, 30 }, new[] { time.Hour, time.Minute });
			}
		}

		[Fact]
		public void PanicUpdate_RunsAtTheLicenceExpiry()
		{
			// The registration stores the customer's licence expiry.
			Sql(RegDB, "INSERT INTO Customer (CDKey, ExpDate) VALUES ('TEST', '2031-05-01 00:00:00')");
			using (var dialog = new SettingsDialog())
			{
				dialog.Get<CheckBox>("checkBoxPanicUpdate").Checked = true;
				dialog.Click("buttonSave");
			}
			using (var tasks = new TaskService())
			{
				Task task = tasks.FindTask(LANDAVELGlobalSettings.PANICUPDATE_TASK_NAME, true);
				// The panic task starts at midnight of the customer's ExpDate.
				Assert.Equal(new DateTime(2031, 5, 1), task.Definition.Triggers[0].StartBoundary);
				Assert.Equal("fu", ((ExecAction)task.Definition.Actions[0]).Arguments);
			}

			using (var dialog = new SettingsDialog())
			{
				Assert.True(dialog.Get<CheckBox>("checkBoxPanicUpdate").Checked);
				dialog.Get<CheckBox>("checkBoxPanicUpdate").Checked = false;
				dialog.Click("buttonSave");
			}
			using (var tasks = new TaskService())
			{
				// Unchecking the option and saving removes the task.
				Assert.Null(tasks.FindTask(LANDAVELGlobalSettings.PANICUPDATE_TASK_NAME, true));
			}
		}

		[Fact]
		public void Permissions_LockedInstallationSavesOnlyWithThePermission()
		{
			SetLock("secret");
			// With the lock set, the config saved here has no permissions, so the next save is
			// refused.
			new GlobalConfigInfo().Save();
			using (var dialog = new SettingsDialog())
			{
				dialog.Get<TextBox>("textBoxFormTitle").Text = "Employee's title";
				dialog.Click("buttonSave");
				Assert.Equal(new[] { "Access denied" }, dialog.Answered);
			}
			// A refused save writes nothing, so FormTitle stays absent from the registry.
			Assert.Null(RegistryHelper.ReadKey(Registry.CurrentUser, iGateKey, "FormTitle"));

			new GlobalConfigInfo { EffectivePermissions = ClientMasks.CanEditGlobalCfgGeneral }.Save();
			using (var dialog = new SettingsDialog())
			{
				dialog.Get<TextBox>("textBoxFormTitle").Text = "Owner's title";
				dialog.Click("buttonSave");
				Assert.Empty(dialog.Answered);
			}
			Assert.Equal("Owner's title", RegistryHelper.ReadKey(Registry.CurrentUser, iGateKey, "FormTitle"));
		}

		[Fact]
		public void ExportThenImport_RestoresTheSettings()
		{
			using (var dialog = new SettingsDialog())
			{
				dialog.Get<TextBox>("textBoxFormTitle").Text = "Exported title";
				dialog.Get<CheckBox>("checkBoxQA").Checked = true;
				dialog.Click("buttonSave");
				dialog.ClickToolbar("toolStripButtonExport");
				// Export asks for a folder and then confirms, writing regkey_1.reg into
				// ExportFolder.
				Assert.Equal(new[] { "Browse For Folder", "Information" }, dialog.Answered);
			}
			Assert.True(File.Exists(Path.Combine(ExportFolder, "regkey_1.reg")));

			using (var dialog = new SettingsDialog())
			{
				dialog.Get<TextBox>("textBoxFormTitle").Text = "Changed title";
				dialog.Get<CheckBox>("checkBoxQA").Checked = false;
				dialog.Click("buttonSave");
				dialog.ClickToolbar("toolStripButtonImport");
				Assert.Equal(new[] { "Browse For Folder", "Information" }, dialog.Answered);
				Assert.Equal("Exported title", dialog.Get<TextBox>("textBoxFormTitle").Text);
				Assert.True(dialog.Get<CheckBox>("checkBoxQA").Checked);
				// After the import, both grids still hold their three rows.
				Assert.Equal(3, dialog.Get<DataGridView>("dataGridViewColoredAuthors").Rows.Count);
				Assert.Equal(3, dialog.Get<DataGridView>("dataGridViewViewMode").Rows.Count);
			}
			using (var dialog = new SettingsDialog())
			{
				Assert.Equal("Exported title", dialog.Get<TextBox>("textBoxFormTitle").Text);
				Assert.True(dialog.Get<CheckBox>("checkBoxQA").Checked);
			}
		}

		[Fact]
		public void ClearCutlog_OnlyWithTheLockPassword()
		{
			foreach (string cutLog in new[] { LANDAVELClientFolders.CutlogDBFullFileName, FDCutLog })
			{
				Sql(cutLog, "INSERT INTO Cuts (Title, ThumbnailFile) VALUES ('ACME_Door_Front', 'cut1.jpg')");
			}
			// Sums the rows of both cut logs; one row was inserted into each, so the count starts
			// at 2.
			Func<long> cuts = () => (long)Sql(LANDAVELClientFolders.CutlogDBFullFileName, "SELECT COUNT(*) FROM Cuts") + (long)Sql(FDCutLog, "SELECT COUNT(*) FROM Cuts");
			using (var dialog = new SettingsDialog())
			{
				// No lock password set: nothing clears the cut log.
				dialog.Get<TextBox>("textBoxCutlogPwd").Text = "anything";
				// With no lock row, any password fails and no rows are cleared.
				dialog.Click("buttonClearCutlog");
				Assert.Equal(2, cuts());

				SetLock("secret");
				dialog.Get<TextBox>("textBoxCutlogPwd").Text = "wrong";
				dialog.Click("buttonClearCutlog");
				Assert.Equal(2, cuts());

				dialog.Get<TextBox>("textBoxCutlogPwd").Text = "secret";
				dialog.Click("buttonClearCutlog");
				Assert.Equal(0, cuts());
				// The two failed attempts each raise an error, and the successful clear raises one
				// information prompt.
				Assert.Equal(new[] { "Error", "Error", "Information" }, dialog.Answered);
			}
		}
	}
}
