/*
 * Drives the log service and the update service workers in process, and once through mono-service,
 * against SQLite databases recreated from the schema scripts. The constructor rebuilds an FD cut
 * log folder with its database and thumbnails folder, empties the client cut log, and writes the
 * log service configuration that points at that folder; Dispose removes the configuration and any
 * global settings. Each log test sets the quick accounting switch, starts a worker, records a cut
 * as FD would with CutInFD, and polls with WaitFor until the cut shows up in the client cut log,
 * in Accounting, or as a start.xml for the update service. The update service test writes
 * start.xml itself and checks that the named program ran.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml;
using LANDAVEL.Client.Config;
using Mono.Data.Sqlite;
using Xunit;

namespace LANDAVEL.Tests.Services
{
	/// <summary>
	/// The jobs of the log service (a cut made in FD reaches the client cut log and Accounting) and of the
	/// update service (start.xml runs its program), through their workers on databases made from the schemas.
	/// </summary>
	public class ServiceJobTests : IDisposable
	{
		/// <summary>
		/// A private FD cut log folder under the root folder, rebuilt for each test so earlier cuts
		/// are never seen again.
		/// </summary>
		private readonly string fdCutlog = Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "ServiceJobTests", "CutLog");
		/// <summary>
		/// Kept so that Dispose deletes the Accounting executable only when this class created the
		/// empty placeholder.
		/// </summary>
		private readonly bool accountingPlaceholder = !File.Exists(LANDAVELAccountingFolders.ExeFullPath);

		public ServiceJobTests()
		{
			if (Directory.Exists(fdCutlog))
				Directory.Delete(fdCutlog, true);
			Directory.CreateDirectory(Path.Combine(fdCutlog, "Thumbnails"));
			CreateDb(Path.Combine(fdCutlog, "LANDAVELLog40.mdb"), "LANDAVELLog40.sql");
			CreateDb(LANDAVELClientFolders.CutlogDBFullFileName, "ClientCutLog.sql");
			Directory.CreateDirectory(LANDAVEL.LogService.Config.WorkingDir);
			// The log service reads the FD cut log location from this cutlogpath element.
			File.WriteAllText(LANDAVEL.LogService.Config.ConfigPath, string.Format("<logservice><configuration><cutlogpath>{0}</cutlogpath></configuration></logservice>", fdCutlog));
			if (accountingPlaceholder)
				File.WriteAllText(LANDAVELAccountingFolders.ExeFullPath, string.Empty);
		}

		public void Dispose()
		{
			File.Delete(LANDAVEL.LogService.Config.ConfigPath);
			File.Delete(Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "GlobalConfig.json"));
			if (accountingPlaceholder)
				File.Delete(LANDAVELAccountingFolders.ExeFullPath);
		}

		/// <summary>
		/// Deletes the file first, so the database holds exactly what the schema script creates.
		/// </summary>
		private static void CreateDb(string file, string schema)
		{
			File.Delete(file);
			Sql(file, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", schema)));
		}

		/// <summary>
		/// Returns the first column of the first row, or null when the statement yields none;
		/// callers convert it as needed.
		/// </summary>
		private static object Sql(string file, string sql)
		{
			using (var connection = new SqliteConnection("Data Source=" + file))
			{
				connection.Open();
				return new SqliteCommand(sql, connection).ExecuteScalar();
			}
		}

		/// <summary>
		/// Polls up to 100 times at 100 ms, roughly ten seconds, then asserts the condition one
		/// last time so a timeout fails the test.
		/// </summary>
		private static void WaitFor(Func<bool> condition)
		{
			for (int i = 0; i < 100 && !condition(); i++)
				Thread.Sleep(100);
			Assert.True(condition());
		}

		/// <summary>
		/// Loads the saved configuration before changing it, so only the quick accounting switch
		/// changes.
		/// </summary>
		private static void EnableQA(bool enable)
		{
			var config = new GlobalConfigInfo();
			config.Load();
			config.EnableQA = enable;
			config.Save();
		}

		/// <summary>FD records a cut: a row in its cut log and its user, then the thumbnail.</summary>
		private void CutInFD(string title, string user, string materials)
		{
			// A new GUID per cut keeps thumbnail names unique across cuts and tests.
			string thumbnail = Guid.NewGuid().ToString("N") + ".jpg";
			// OR IGNORE skips a user row that conflicts with one already there; the cut row takes
			// the current time, the title, the thumbnail name, the user and the material ids.
			Sql(Path.Combine(fdCutlog, "LANDAVELLog40.mdb"), string.Format(
				"INSERT OR IGNORE INTO Users (Username, FullName) VALUES ('{3}', 'Bob Smith');" +
				"INSERT INTO Cuts (OrderID, OrderType, VIN, FDCode, [Timestamp], Title, Width, Length, ThumbnailFile, Username, Materials) " +
				"VALUES (0, 0, 'fs', 'A1', '{0:yyyy-MM-dd HH:mm:ss}', '{1}', 24, 60, '{2}', '{3}', '{4}')", DateTime.Now, title, thumbnail, user, materials));
			File.WriteAllBytes(Path.Combine(fdCutlog, "Thumbnails", thumbnail), new byte[] { 0xFF, 0xD8 });
		}

		private static LANDAVEL.LogService.Worker StartLogService()
		{
			// The worker is built around a log created with a null argument and started directly,
			// without any service host.
			var worker = new LANDAVEL.LogService.Worker(new LANDAVEL.LogService.Log(null));
			worker.Start();
			return worker;
		}

		[Fact]
		public void LogService_CopiesANewFDCutIntoTheClientCutLogOnce()
		{
			EnableQA(false);
			var worker = StartLogService();
			try
			{
				CutInFD("Ford_Focus_SE_2014_[S]_(A1)", "bob", "");
				// Waits until the worker has copied the one FD cut into the client cut log.
				WaitFor(() => Convert.ToInt32(Sql(LANDAVELClientFolders.CutlogDBFullFileName, "SELECT count(*) FROM Cuts")) == 1);
				Assert.Equal("bob", Sql(LANDAVELClientFolders.CutlogDBFullFileName, "SELECT Username FROM Cuts WHERE Title = 'Ford_Focus_SE_2014_[S]_(A1)'"));
				Assert.Equal("Bob Smith", Sql(LANDAVELClientFolders.CutlogDBFullFileName, "SELECT FullName FROM Users WHERE Username = 'bob'"));
				// its thumbnail, where the report builders and Accounting's cut lists look for it
				string thumbnail = Sql(LANDAVELClientFolders.CutlogDBFullFileName, "SELECT ThumbnailFile FROM Cuts").ToString();
				Assert.True(File.Exists(Path.Combine(LANDAVELClientFolders.ImportThumbnailsPath, thumbnail)));
				Assert.True(File.Exists(Path.Combine(LANDAVELClientFolders.ClientDataPath, "Thumbnails", thumbnail)));

				CutInFD("Audi_A4_Base_2018_[S]_(B2)", "bob", "");
				// A second cut gives a count of exactly two, so the first one was not copied
				// again.
				WaitFor(() => Convert.ToInt32(Sql(LANDAVELClientFolders.CutlogDBFullFileName, "SELECT count(*) FROM Cuts")) == 2);
			}
			finally
			{
				worker.Stop();
			}
		}

		[Fact]
		public void LogService_RunsAsAServiceUnderMonoService()
		{
			EnableQA(false);
			// mono-service writes the process id of the service into this lock file, which finally
			// reads back to kill it.
			string lockFile = Path.Combine(LANDAVELClientFolders.TempPath, "logservice.lock");
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			var host = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono-service",
				string.Format("-l:\"{0}\" -d:\"{1}\" \"{2}\"", lockFile, bin, Path.Combine(bin, "LANDAVEL.LogService.exe"))) { UseShellExecute = false });
			// Only the mono-service launcher is awaited; the service itself goes on running until
			// it is killed below.
			host.WaitForExit();
			try
			{
				WaitFor(() => File.Exists(lockFile));
				// Gives the started service time to begin watching the FD cut log before the cut
				// is made.
				Thread.Sleep(3000);
				CutInFD("Ford_Focus_SE_2014_[S]_(A1)", "bob", "");
				WaitFor(() => Convert.ToInt32(Sql(LANDAVELClientFolders.CutlogDBFullFileName, "SELECT count(*) FROM Cuts")) == 1);
			}
			finally
			{
				// Kills the service process by the id read from the lock file, then removes the
				// file.
				System.Diagnostics.Process.GetProcessById(int.Parse(File.ReadAllText(lockFile).Trim())).Kill();
				File.Delete(lockFile);
			}
		}

		[Fact]
		public void LogService_WithQuickAccountingOn_HandsTheCutsToTheUpdateService()
		{
			string startFile = Path.Combine(LANDAVELClientFolders.UpdateServiceWorkFolder, LANDAVELClientFolders.PATCH_CFG_START_FILENAME);
			File.Delete(startFile);
			// With quick accounting on, the cut is not booked by the log service; a start.xml for
			// the update service is written instead.
			EnableQA(true);
			var worker = StartLogService();
			try
			{
				CutInFD("Ford_Focus_SE_2014_[S]_(A1)", "ann lee", "");
				WaitFor(() => File.Exists(startFile));
				// A short pause after the file appears, before it is parsed as XML.
				Thread.Sleep(200);
				var patch = new XmlDocument();
				patch.Load(startFile);
				Assert.Equal(LANDAVELAccountingFolders.ExeFullPath, patch.SelectSingleNode("/patch/executable").InnerText);
				// The user name contains a space, so it is passed to Accounting in double quotes
				// after the quick argument.
				Assert.Equal("quick \"ann lee\"", patch.SelectSingleNode("/patch/parameters").InnerText);
			}
			finally
			{
				worker.Stop();
				File.Delete(startFile);
			}
		}

		[Fact]
		public void LogService_WithQuickAccountingOff_BooksTheCutsOnTheirRollsIntoAccounting()
		{
			string accountingDb = LANDAVELAccountingFolders.DBFullPath;
			CreateDb(accountingDb, "Accounting.sql");
			// Roll 7: 60 wide, 100 in stock, 2.5 per foot.
			Sql(accountingDb, "INSERT INTO MaterialInventory (Id, Name, LotPart, Width, Length, PriceFoot, StockLength) VALUES (7, 'Tint 35', 'L1', 60, 100, 2.5, 100)");
			EnableQA(false);
			var worker = StartLogService();
			try
			{
				// The materials field "7" ties the cut to roll 7 in MaterialInventory.
				CutInFD("Ford_Focus_SE_2014_[S]_(A1)", "bob", "7");
				WaitFor(() => Convert.ToInt32(Sql(accountingDb, "SELECT count(*) FROM MaterialCuts")) == 1);

				Assert.Equal("bob", Sql(accountingDb, "SELECT Username FROM Job WHERE Status = 0"));
				Assert.Equal("Ford_Focus_SE_2014_[S]_(A1)", Sql(accountingDb, "SELECT Title FROM JobCuts"));
				// The 60-inch cut length is 5 feet, taken off the roll's 100 in stock: 100 - 5 =
				// 95.
				Assert.Equal(95.0, Convert.ToDouble(Sql(accountingDb, "SELECT StockLength FROM MaterialInventory WHERE Id = 7")));
				// Price is 5 feet times 2.5 per foot, which gives 12.5.
				Assert.Equal(12.5, Convert.ToDouble(Sql(accountingDb, "SELECT Price FROM MaterialCuts")));
				// taken in the client cut log, so that quick accounting does not offer it again
				WaitFor(() => Convert.ToString(Sql(LANDAVELClientFolders.CutlogDBFullFileName, "SELECT JobID FROM Cuts")) == Convert.ToString(Sql(accountingDb, "SELECT Id FROM Job")));
			}
			finally
			{
				worker.Stop();
			}
		}

		[Fact]
		public void UpdateService_RunsTheProgramThatStartXmlNames()
		{
			string workFolder = LANDAVELClientFolders.UpdateServiceWorkFolder;
			string started = Path.Combine(workFolder, "started.txt");
			File.Delete(started);
			File.Delete(Path.Combine(workFolder, "inprocess.xml"));
			// The worker type is looked up by name in the UpdateService assembly and created,
			// started and stopped through reflection.
			var workerType = typeof(UpdateService.Log).Assembly.GetType("UpdateService.Worker");
			object worker = Activator.CreateInstance(workerType, new UpdateService.Log(null));
			workerType.GetMethod("Start").Invoke(worker, null);
			try
			{
				File.WriteAllText(Path.Combine(workFolder, "start.xml"), string.Format(
					"<patch><version>2.0</version><executable>/bin/sh</executable><parameters>-c \"echo $0 > '{0}'\" quick</parameters><timetowait>10</timetowait></patch>", started));
				// Once picked up, start.xml is gone, inprocess.xml is in its place and the program
				// has run.
				WaitFor(() => File.Exists(started) && File.Exists(Path.Combine(workFolder, "inprocess.xml")));
				Assert.False(File.Exists(Path.Combine(workFolder, "start.xml")));
				Assert.Equal("quick", File.ReadAllText(started).Trim());

				// under the login that the file gives, the program gets its parameters too (FD's stand-in records them as its cut)
				string fd = Path.Combine(workFolder, "FD");
				if (Directory.Exists(fd))
					Directory.Delete(fd, true);
				Directory.CreateDirectory(fd);
				// Copies the FD program from the test root folder, so the run creates its cut log
				// inside this test's FD folder.
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "root", "FDPro", FDFolders.FDProExeFilename), Path.Combine(fd, FDFolders.FDProExeFilename));
				// runusername is the current login; the two parameters become the title and the
				// username of the cut the program records.
				File.WriteAllText(Path.Combine(workFolder, "start.xml"), string.Format(
					"<patch><version>2.0</version><executable>{0}</executable><parameters>title=Quick \"user=ann lee\"</parameters><runtime><runusername>{1}</runusername></runtime><timetowait>10</timetowait></patch>",
					Path.Combine(fd, FDFolders.FDProExeFilename), Environment.UserName));
				// The run is finished once the new cut log's thumbnails folder holds exactly one
				// file.
				WaitFor(() => Directory.Exists(Path.Combine(fd, "CutLog", "Thumbnails")) && Directory.GetFiles(Path.Combine(fd, "CutLog", "Thumbnails")).Length == 1);
				Assert.Equal("Quick|ann lee", Sql(Path.Combine(fd, "CutLog", "LANDAVELLog40.mdb"), "SELECT Title || '|' || Username FROM Cuts"));
			}
			finally
			{
				// Stops the worker through reflection as well, even when an assertion has failed.
				workerType.GetMethod("Stop").Invoke(worker, null);
			}
		}
	}
}
