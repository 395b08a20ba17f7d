using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using Mono.Data.Sqlite;
using TalneVan;
using Xunit;
using static LANDAVEL.Client.EntityModel.LANDAVELDelegates;

namespace LANDAVEL.Tests.PatternsManager
{
	/// <summary>
	/// The pattern manager's tests share the client DB and ScanFoldersFile under the tests' root and start
	/// FormPatternsManager (Xvfb): they run alone.
	/// </summary>
	[CollectionDefinition("PatternsManager", DisableParallelization = true)]
	public class PatternsManagerCollection
	{
	}

	/// <summary>
	/// An empty "My Patterns" (client DB made from the shipped schema, as the deploy does) and a folder of pattern files:
	/// Ford (3 FD files named after PatternInfo.FDCutLogTitle, one file whose name is no title, a text file),
	/// Ford/Old (one file with a reversed year range, no FD code and a non-FD type .FDX), Toyota (one file whose FD code
	/// A1 is also Ford Focus's).
	/// </summary>
	internal sealed class MyPatternsStore : IDisposable
	{
		/// <summary>
		/// Each instance gets its own temporary folder.
		/// </summary>
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "MyPatterns" + Guid.NewGuid().ToString("N"));
		public readonly ClientWrapper Wrapper = new ClientWrapper();

		public MyPatternsStore()
		{
			// The schema runs only when the DB file is missing. Later instances reuse the DB and
			// empty MyPatterns instead.
			if (!File.Exists(LANDAVELClientFolders.ClientDBFullFileName))
			{
				Execute(File.ReadAllText(Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, "Schema", "ClientDB.sql")));
			}
			Execute("DELETE FROM MyPatterns");
			// Removing the saved folder list makes each test start as if nothing had been scanned.
			File.Delete(LANDAVELClientFolders.ScanFoldersFile);

			foreach (string file in new[] { "Ford/Ford_Focus_SE_2014_[S]_(A1).FDA", "Ford/Ford_Mustang_GT_2015-2017_[F]_(B7).FDU",
				"Ford/Ford_Fiesta__2012_[L]_(C3).fda", "Ford/random name.FDA", "Ford/notes.txt",
				"Ford/Old/Ford_Escort_GL_1999-1995_[SF]_().FDX", "Toyota/Toyota_Camry_LE_2018_[S]_(A1).FD4" })
			{
				string path = Path.Combine(Folder, file);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllText(path, "FD pattern");
			}
		}

		public string PathOf(string relative)
		{
			return Path.Combine(Folder, relative);
		}

		public static void Execute(string sql)
		{
			// A new connection per statement, so nothing stays open between a test and the form's
			// own access.
			using (var connection = new SqliteConnection("Data Source=" + LANDAVELClientFolders.ClientDBFullFileName))
			{
				connection.Open();
				using (var command = new SqliteCommand(sql, connection))
				{
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>Starts the operation with the form's callbacks and waits for them: { name, result }, or throws the failure.</summary>
		public static object[] Run(Action<ActionFired, ActionFired> start)
		{
			object[] outcome = null;
			Exception failure = null;
			var done = new ManualResetEvent(false);
			// The failure callback carries the exception in p[1]. Either callback releases the
			// wait.
			start(p => { outcome = p; done.Set(); }, p => { failure = (Exception)p[1]; done.Set(); });
			// Fails the test after 20 s rather than hanging if neither callback comes.
			Assert.True(done.WaitOne(20000), "the operation did not end");
			if (failure != null)
			{
				throw new Exception("The operation failed", failure);
			}
			return outcome;
		}

		/// <summary>Scans the whole folder as the form's Scan button does; the progress calls are returned.</summary>
		public List<object[]> Scan()
		{
			var progress = new List<object[]>();
			// "*.FD?" matches FD extensions of one more character; notes.txt is never scanned.
			Run((complete, fail) => Wrapper.StartFindPatternFiles(p => { }, complete, fail, p => progress.Add(p), new[] { Folder }, false, new[] { "*.FD?" }));
			return progress;
		}

		public PatternsFolderInfo Load(string relative, bool publishedOnly)
		{
			var folder = new PatternsFolderInfo(PathOf(relative));
			// The operation fills the PatternsFolderInfo passed in; that same object is returned.
			Run((complete, fail) => Wrapper.StartLoadMyPatterns(p => { }, complete, fail, null, folder, publishedOnly));
			return folder;
		}

		/// <summary>Lets the form's thread handle what the background callbacks sent it, until the condition holds.</summary>
		public static void PumpUntil(Func<bool> condition)
		{
			var until = DateTime.Now.AddSeconds(20);
			while (!condition() && DateTime.Now < until)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			// The condition is checked once more, so a timeout fails with a message.
			Assert.True(condition(), "the form did not get there");
		}

		public void Dispose()
		{
			// Only the files are removed. DB rows stay until the next store's constructor deletes
			// them.
			Directory.Delete(Folder, true);
		}
	}
}
