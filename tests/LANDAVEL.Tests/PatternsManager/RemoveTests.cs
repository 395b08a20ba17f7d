/*
 * Runs the operation that clears "My Patterns" after a scan. It checks that the stored patterns
 * and the saved folder list are gone while the pattern files stay on disk.
 */
using System.IO;
using LANDAVEL.Client.Config;
using Xunit;

namespace LANDAVEL.Tests.PatternsManager
{
	/// <summary>J6: clear "My Patterns", as the menu DataBase / Clear My Patterns does.</summary>
	[Collection("PatternsManager")]
	public class RemoveTests
	{
		[Fact]
		public void Remove_EmptiesThePatternsAndTheFolderList()
		{
			using (var store = new MyPatternsStore())
			{
				store.Scan();
				Assert.True(File.Exists(LANDAVELClientFolders.ScanFoldersFile));

				// The completion callback's first item names the operation that finished.
				var outcome = MyPatternsStore.Run((complete, fail) => store.Wrapper.StartRemoveMyPatterns(p => { }, complete, fail, null, null));

				Assert.Equal("RemoveMyPatterns", outcome[0]);
				Assert.Empty(store.Load("Ford", false).Patterns);
				Assert.False(File.Exists(LANDAVELClientFolders.ScanFoldersFile));
				// Clearing must not delete the pattern files on disk.
				Assert.True(File.Exists(store.PathOf("Ford/Ford_Focus_SE_2014_[S]_(A1).FDA")));
			}
		}
	}
}
