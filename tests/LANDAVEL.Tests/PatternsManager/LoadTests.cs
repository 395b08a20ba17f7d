/*
 * Calls the pattern loading operation through store.Load after a scan. It checks what is read back
 * from the file names, that a folder without pattern files gives an empty list, and that the
 * published-only filter keeps only patterns that have a PublishDate.
 */
using System;
using System.Linq;
using Xunit;

namespace LANDAVEL.Tests.PatternsManager
{
	/// <summary>J3: list a folder's patterns, as a click on a folder of the tree does.</summary>
	[Collection("PatternsManager")]
	public class LoadTests
	{
		[Fact]
		public void Load_FillsTheFolderWithItsPatterns_AllOrThePublishedOnly()
		{
			using (var store = new MyPatternsStore())
			{
				store.Scan();

				// Ford lists Focus, Mustang and Fiesta. "random name.FDA" and notes.txt are not
				// patterns.
				var ford = store.Load("Ford", false);
				Assert.Equal(3, ford.Patterns.Count);
				var mustang = ford.Patterns.Single(p => p.Model == "Mustang");
				Assert.Equal("Ford", mustang.VehicleModel.Make.Name);
				Assert.Equal("GT", mustang.VehicleTrimLevel.Name);
				Assert.Equal("F", mustang.Type.ShortName);
				Assert.Equal("B7", mustang.FDCode);
				// Make, model, trim, type, FD code and year range must all come from the file name
				// "Ford_Mustang_GT_2015-2017_[F]_(B7)".
				Assert.Equal("2015-2017", mustang.YearRange);
				Assert.Equal(store.PathOf("Ford/Ford_Mustang_GT_2015-2017_[F]_(B7).FDU"), mustang.FileName);
				// An unpublished pattern has DateTime.MinValue as its publish date.
				Assert.Equal(DateTime.MinValue, mustang.PublishDate);
				// The double underscore in Fiesta's file name leaves the trim empty.
				Assert.Equal("", ford.Patterns.Single(p => p.Model == "Fiesta").VehicleTrimLevel.Name);
				// The store root holds no pattern files directly, so its list is empty.
				Assert.Empty(store.Load("", false).Patterns);

				MyPatternsStore.Execute(string.Format("UPDATE MyPatterns SET PublishDate = '2024-05-01 10:00:00' WHERE Id = '{0}'", mustang.Id));
				// Once Mustang has a publish date, the published-only load returns just it.
				Assert.Equal("Mustang", Assert.Single(store.Load("Ford", true).Patterns).Model);
			}
		}
	}
}
