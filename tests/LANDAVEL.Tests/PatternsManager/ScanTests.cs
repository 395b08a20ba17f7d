/*
 * Scans the test store and checks three things: the progress calls, the patterns stored per
 * folder, and the folder tree saved to ScanFoldersFile. The second test rescans after publishing
 * one pattern and deleting another file. The known pattern must keep its Id and publish date, and
 * the deleted file's pattern must be gone.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using LANDAVEL.Client.Config;
using TalneVan;
using Xunit;

namespace LANDAVEL.Tests.PatternsManager
{
	/// <summary>J2: scan the folders for FD pattern files, as the form's Scan button does.</summary>
	[Collection("PatternsManager")]
	public class ScanTests
	{
		/// <summary>
		/// A progress call is { name, percent, state }. This matches a state array whose first item
		/// is true and whose second item is the given file path.
		/// </summary>
		private static bool NotParsed(object[] progress, string file)
		{
			var state = progress[2] as object[];
			return state != null && (bool)state[0] && (string)state[1] == file;
		}

		[Fact]
		public void Scan_StoresThePatternsTheFileNamesDescribe_ReportsTheOthers_AndSavesTheFolderTree()
		{
			using (var store = new MyPatternsStore())
			{
				var progress = store.Scan();

				// The first call reports the operation name at 0 percent, with no state.
				Assert.Equal(new object[] { "FindPatternFiles", 0, null }, progress.First());
				Assert.Equal(100, progress.Last()[1]);
				Assert.Contains(progress, p => NotParsed(p, store.PathOf("Ford/random name.FDA")));
				// notes.txt must never appear in a progress state, because only "*.FD?" files are
				// searched.
				Assert.DoesNotContain(progress, p => p[2] is object[] && ((string)((object[])p[2])[1]).EndsWith("notes.txt"));
				Assert.Equal(3, store.Load("Ford", false).Patterns.Count);
				Assert.Single(store.Load("Ford/Old", false).Patterns);

				var doc = new XmlDocument();
				doc.Load(LANDAVELClientFolders.ScanFoldersFile);
				var folders = new FVDXMLSerializer().DeserializePatternsFolers(doc);
				var root = Assert.Single(folders);
				Assert.Equal(new[] { "Ford", "Toyota" }, root.SubFolders.Select(f => f.RootFolder.Name));
				// Four files directly in Ford match "*.FD?": Focus, Mustang, lower-case Fiesta and
				// "random name". notes.txt and the Old subfolder do not count.
				Assert.Equal(4, folders.Find(store.PathOf("Ford")).FilesCount);
				Assert.Equal("Old", Assert.Single(folders.Find(store.PathOf("Ford")).SubFolders).RootFolder.Name);
				// The last scan time must be within the last minute.
				Assert.True(root.DateLastScan > DateTime.Now.AddMinutes(-1));
			}
		}

		[Fact]
		public void Rescan_KeepsWhatIsKnownOfAFile_AndDropsTheFilesGone()
		{
			using (var store = new MyPatternsStore())
			{
				store.Scan();
				var focus = store.Load("Ford", false).Patterns.Single(p => p.Model == "Focus");
				// Publishing Focus before the rescan shows whether the rescan keeps what is stored
				// for a file.
				MyPatternsStore.Execute(string.Format("UPDATE MyPatterns SET PublishDate = '2024-05-01 10:00:00' WHERE Id = '{0}'", focus.Id));
				File.Delete(store.PathOf("Ford/Ford_Fiesta__2012_[L]_(C3).fda"));

				store.Scan();

				var ford = store.Load("Ford", false).Patterns;
				Assert.Equal(new[] { "Focus", "Mustang" }, ford.Select(p => p.Model).OrderBy(m => m));
				var again = ford.Single(p => p.Model == "Focus");
				// The rescanned Focus must keep its Id and its publish date.
				Assert.Equal(focus.Id, again.Id);
				Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), again.PublishDate);
			}
		}
	}
}
