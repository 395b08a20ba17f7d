/*
 * Tests ValsaVex's deploy, client update and uninstall jobs on the tests' root folder. Each test
 * starts without the client databases and the log service configuration, and with no FD cut log
 * folder. If FD's program file is missing, the constructor writes an empty file so FD counts as
 * installed, and Dispose removes it again. RunWindow shows FormMain with parsed command-line
 * arguments, as the client does. The checks then open the resulting databases through
 * OpenThroughOleDb and read the cutlogpath setting through CutLogPathSetting.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using LANDAVEL.Client.Config;
using ValsaVex.Core;
using ValsaVex.Core.UI;
using Xunit;

namespace LANDAVEL.Tests.ValsaVex
{
	/// <summary>
	/// The jobs of the updater ValsaVex on the tests' root (bin/tests/root: the oem.txt beside the tests says rootpath=root),
	/// each from a root without the files the jobs make, with FilmDesign installed. They create windows: run under Xvfb.
	/// </summary>
	[Collection("WinForms")]
	public class ValsaVexJobTests : IDisposable
	{
		private readonly string fdExe = Path.Combine(FDFolders.FDProPath, FDFolders.FDProExeFilename);
		/// <summary>
		/// True only when the constructor had to create FD's program file itself.
		/// </summary>
		private readonly bool fdPlaceholder;

		private static readonly string DataPath = LANDAVELClientFolders.ClientDataPath;
		/// <summary>
		/// The three client databases that deploy must create and uninstall must remove. The
		/// constructor deletes them before each test.
		/// </summary>
		private static readonly string[] ClientDatabases =
		{
			LANDAVELClientFolders.REGDB_FILENAME, LANDAVELClientFolders.CLIENTDB_FILENAME, LANDAVELClientFolders.CUTLOGDB_FILENAME
		};

		public ValsaVexJobTests()
		{
			foreach (string database in ClientDatabases)
			{
				File.Delete(Path.Combine(DataPath, database));
			}
			File.Delete(PatchController.LogServiceConfigPath);
			// FD counts as installed when its program file is there (FDFolders).
			fdPlaceholder = !File.Exists(fdExe);
			if (fdPlaceholder)
			{
				Directory.CreateDirectory(FDFolders.FDProPath);
				File.WriteAllBytes(fdExe, new byte[0]);
			}
			// Removing FD's cut log folder lets the tests check that deploy and the client update
			// create the cut log again.
			if (Directory.Exists(FDFolders.ObtainFDCutLogPath()))
			{
				Directory.Delete(FDFolders.ObtainFDCutLogPath(), true);
			}
		}

		/// <summary>
		/// The whole FD program folder is deleted, but only when this instance created the program
		/// file.
		/// </summary>
		public void Dispose()
		{
			if (fdPlaceholder)
			{
				Directory.Delete(FDFolders.FDProPath, true);
			}
		}

		/// <summary>Runs the window as the client does, closing it after a minute should it stay open.</summary>
		private static FormMain RunWindow(params string[] args)
		{
			var parameters = new RunParameters();
			parameters.Parse(args);
			// WAIT_TILL_EXIT is set to 0 on the new window.
			var form = new FormMain(parameters) { WAIT_TILL_EXIT = 0 };
			// This WinForms Timer ticks on the UI thread through ShowDialog's message loop, so it
			// can close the form from there after 60 seconds. ShowDialog returns either way.
			var guard = new Timer { Interval = 60000 };
			guard.Tick += (sender, e) => form.Close();
			guard.Start();
			form.ShowDialog();
			guard.Dispose();
			return form;
		}

		/// <summary>Opens a database through the OleDb replacement of the shared library (its types share System.Data's names).</summary>
		private static DbConnection OpenThroughOleDb(string file)
		{
			// The type is looked up by name in PatchController's assembly, so this gets that
			// assembly's OleDbConnection and not System.Data's.
			Type type = typeof(PatchController).Assembly.GetType("System.Data.OleDb.OleDbConnection");
			var connection = (DbConnection)Activator.CreateInstance(type, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
			connection.Open();
			return connection;
		}

		/// <summary>
		/// Also used for the INSERT, where ExecuteScalar simply returns null.
		/// </summary>
		private static object Scalar(DbConnection connection, string sql)
		{
			using (DbCommand command = connection.CreateCommand())
			{
				command.CommandText = sql;
				return command.ExecuteScalar();
			}
		}

		/// <summary>
		/// Reads the cutlogpath node from the log service configuration. It throws if the file or
		/// the node is missing.
		/// </summary>
		private static string CutLogPathSetting()
		{
			var settings = new XmlDocument();
			settings.Load(PatchController.LogServiceConfigPath);
			return settings.SelectSingleNode("/logservice/configuration/cutlogpath").InnerText;
		}

		[Fact]
		public void Deploy_CreatesTheClientDatabasesAndTheCutLog_RemovesDeployAct_AndKeepsDataWhenRepeated()
		{
			// deploy.act marks a deploy to do; the job must delete the flag.
			string deployFlag = Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, "deploy.act");
			File.WriteAllText(deployFlag, string.Empty);

			FormMain form = RunWindow("auto");

			// Run with "auto", the window must end up hidden.
			Assert.False(form.Visible);
			Assert.False(File.Exists(deployFlag));
			using (DbConnection connection = OpenThroughOleDb(Path.Combine(DataPath, LANDAVELClientFolders.REGDB_FILENAME)))
			{
				// A row is added here so the second run can show that deploy keeps existing data.
				Scalar(connection, "INSERT INTO Customer (CDKey) VALUES ('kept')");
			}
			using (DbConnection connection = OpenThroughOleDb(Path.Combine(DataPath, LANDAVELClientFolders.CLIENTDB_FILENAME)))
			{
				// CarMake must exist and be empty.
				Assert.Equal(0L, Convert.ToInt64(Scalar(connection, "SELECT COUNT(*) FROM CarMake")));
			}
			using (DbConnection connection = OpenThroughOleDb(Path.Combine(DataPath, LANDAVELClientFolders.CUTLOGDB_FILENAME)))
			{
				Assert.Equal("Regular", Scalar(connection, "SELECT FullName FROM K_OrderTypes WHERE OrderTypeID = 0"));
			}
			Assert.True(File.Exists(Path.Combine(FDFolders.ObtainFDCutLogPath(), FDFolders.CUTLOGFILENAME)));
			Assert.True(Directory.Exists(Path.Combine(FDFolders.ObtainFDCutLogPath(), "Thumbnails")));
			// Deploy must point the log service at FD's cut log folder.
			Assert.Equal(FDFolders.ObtainFDCutLogPath(), CutLogPathSetting());

			// The second run uses "offline" plus "auto". Its Customer row must survive.
			RunWindow("offline", "auto");

			using (DbConnection connection = OpenThroughOleDb(Path.Combine(DataPath, LANDAVELClientFolders.REGDB_FILENAME)))
			{
				Assert.Equal("kept", Scalar(connection, "SELECT CDKey FROM Customer"));
			}
		}

		[Fact]
		public void UpdateClient_PointsTheLogServiceAtFDsCutLog_AndCopiesNoLicenceWhenTheClientHasNone()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(PatchController.LogServiceConfigPath));
			// The configuration starts with another cutlogpath and a watchinterval of 7. After the
			// update, cutlogpath must be replaced and watchinterval must still be 7, so only that
			// one node changes.
			File.WriteAllText(PatchController.LogServiceConfigPath,
				"<logservice><configuration><cutlogpath>/elsewhere</cutlogpath><watchinterval>7</watchinterval></configuration></logservice>");
			// The client has no licence file before the run, so none may appear in FD's licence
			// folder afterwards.
			Assert.False(File.Exists(Path.Combine(DataPath, LANDAVELClientFolders.CLIENTDATA_LICFILENAME)));

			FormMain form = RunWindow("UpdateClient", "auto");

			Assert.False(form.Visible);
			Assert.Equal(FDFolders.ObtainFDCutLogPath(), CutLogPathSetting());
			var settings = new XmlDocument();
			settings.Load(PatchController.LogServiceConfigPath);
			Assert.Equal("7", settings.SelectSingleNode("/logservice/configuration/watchinterval").InnerText);
			Assert.True(File.Exists(Path.Combine(FDFolders.ObtainFDCutLogPath(), FDFolders.CUTLOGFILENAME)));
			Assert.False(File.Exists(Path.Combine(FDFolders.ObtainFDLicFolderPath(), LANDAVELClientFolders.CLIENTDATA_LICFILENAME)));
		}

		[Fact]
		public void Uninstall_RunsFromTheToolsCopyInATempFolder_AndRemovesWhatDeployMade()
		{
			// An offline run first builds what uninstall will remove, and it must report success.
			Assert.True(new PatchController(UpdateModes.offline, null, true).Run());
			string tempPath = Path.Combine(Path.GetTempPath(), "ValsaVexTest" + Guid.NewGuid().ToString("N"));
			try
			{
				new PatchController(UpdateModes.Uninstall, null, true).CopyUpdateTool(LANDAVELClientFolders.INSTALL_FOLDER, tempPath);
				// The copied oem.txt must carry a rootpath line naming the same root folder, so
				// the copy works on the files deploy made.
				Assert.Contains("rootpath=" + LANDAVELClientFolders.ROOT_FOLDER, File.ReadAllLines(Path.Combine(tempPath, "oem.txt")));

				using (Process ghost = Process.Start(Path.Combine(tempPath, "ValsaVex.exe"), "uninstall auto"))
				{
					// The copy gets up to 60 seconds and is killed after that. The checks below
					// then show what it managed to remove.
					if (!ghost.WaitForExit(60000))
					{
						ghost.Kill();
					}
				}

				Assert.DoesNotContain(ClientDatabases, database => File.Exists(Path.Combine(DataPath, database)));
				Assert.False(File.Exists(PatchController.LogServiceConfigPath));
				// FD's own cut log stays with FD.
				Assert.True(File.Exists(Path.Combine(FDFolders.ObtainFDCutLogPath(), FDFolders.CUTLOGFILENAME)));
			}
			finally
			{
				// The temporary copy is always deleted, whatever the asserts do.
				Directory.Delete(tempPath, true);
			}
		}
	}
}
