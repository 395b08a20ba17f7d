using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Accounting.ClassLibrary;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using Mono.Data.Sqlite;

namespace LANDAVEL.Tests.Accounting
{
	/// <summary>
	/// The databases of the car pickers and cut lists: a fresh Accounting DB, a fresh client DB with makes, models
	/// and years, and a client cut log with cuts recorded by the FD stand-in (FDPro.exe in a scratch folder), their
	/// rows copied into the client cut log as the LogService does, their thumbnails into Thumbnails beside it (where
	/// the cut lists look for them; the LogService does not copy them).
	/// </summary>
	internal static class CutLogDb
	{
		public static void Fresh(string username)
		{
			global::Accounting.Program.CurrentUser = new UserInfo(0, username, "pw", username) { Role = UserRole.MasterUser, CanCut = true, CanReport = true };
			AccountingDb.Fresh();
			AccountingDb.FreshCutlog();
			// Cleared so that the thumbnail count in the cut lists covers only the cuts recorded
			// in this test.
			string thumbnails = Path.Combine(LANDAVELClientFolders.ClientDataPath, "Thumbnails");
			if (Directory.Exists(thumbnails)) Directory.Delete(thumbnails, true);

			File.Delete(LANDAVELClientFolders.ClientDBFullFileName);
			string script = File.ReadAllText(Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, "Schema", "ClientDB.sql"));
			// Only whole lines starting with -- are dropped. The ';' added here ends the script's
			// last statement before the inserts.
			Sql(LANDAVELClientFolders.ClientDBFullFileName, string.Join("\n", script.Split('\n').Where(l => !l.TrimStart().StartsWith("--"))) + @";
				insert into CarMake (MakeID, Name, Active) values ('1', 'Ford', 1), ('2', 'Honda', 1), ('3', 'Trabant', 0);
				insert into CarModel (ModelID, Name, MakeID, Active) values ('11', 'Focus', '1', 1), ('12', 'Fiesta', '1', 1), ('21', 'Civic', '2', 1);
				insert into CarYear ([Year], Active) values (2012, 1), (2014, 1), (2016, 1);");
		}

		/// <summary>Runs the FD stand-in with the given arguments (title=.., width=.., ...) and copies its new cut into the client cut log.</summary>
		public static void Record(params string[] args)
		{
			string fd = Path.Combine(Path.GetTempPath(), "wt13-fd-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(fd);
			try
			{
				string original = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "root", "FDPro");
				foreach (string file in Directory.GetFiles(original)) File.Copy(file, Path.Combine(fd, Path.GetFileName(file)));
				// Run under mono, with each argument quoted so that brackets and underscores in a
				// title reach it as one argument.
				var start = new ProcessStartInfo("mono", "\"" + Path.Combine(fd, "FDPro.exe") + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
				{ UseShellExecute = false, RedirectStandardOutput = true };
				using (Process process = Process.Start(start))
				{
					// Output is read to the end before waiting, so a full pipe cannot stall the
					// child process.
					process.StandardOutput.ReadToEnd();
					process.WaitForExit();
				}
				string cutLog = Path.Combine(fd, "CutLog");
				// Id and JobID are not copied: the client log assigns new ids and the new cuts
				// start job-free.
				Sql(LANDAVELClientFolders.CutlogDBFullFileName, "attach database '" + Path.Combine(cutLog, "LANDAVELLog40.mdb") + "' as fd; " +
					"insert into Cuts (OrderID, OrderType, VIN, FDCode, [Timestamp], Title, Width, Length, Price, Comments, ThumbnailFile, Username, Materials) " +
					"select OrderID, OrderType, VIN, FDCode, [Timestamp], Title, Width, Length, Price, Comments, ThumbnailFile, Username, Materials from fd.Cuts;");
				string thumbnails = Directory.CreateDirectory(Path.Combine(LANDAVELClientFolders.ClientDataPath, "Thumbnails")).FullName;
				foreach (string thumbnail in Directory.GetFiles(Path.Combine(cutLog, "Thumbnails")))
					File.Copy(thumbnail, Path.Combine(thumbnails, Path.GetFileName(thumbnail)), true);
			}
			finally
			{
				// The scratch folder is removed even when the run or the copy fails.
				Directory.Delete(fd, true);
			}
		}

		public static void Sql(string database, string sql)
		{
			using (var connection = new SqliteConnection("Data Source=" + database))
			{
				connection.Open();
				using (var command = new SqliteCommand(sql, connection)) command.ExecuteNonQuery();
			}
		}

		/// <summary>Lets the form's timer run its load (the lists load on a WinForms timer tick).</summary>
		public static void Pump(int milliseconds = 400)
		{
			// Waits by wall clock while processing messages, so timer-driven loads get to run.
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		public static T Field<T>(object form, string name)
		{
			// Private designer fields are included. A wrong name makes GetField return null, and
			// the call then throws NullReferenceException.
			return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(form);
		}

		public static void Call(object form, string handler, params object[] args)
		{
			// Only non-public instance methods are found; handlers get null for both sender and
			// event args.
			form.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, args);
		}
	}
}
