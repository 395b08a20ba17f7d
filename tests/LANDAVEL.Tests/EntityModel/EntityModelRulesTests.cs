/*
 * Checks the entity model's derived values without UI or database, building each object directly
 * and asserting on what it computes. Covered are price lookup by film-type key, summing with a
 * manual override, cut-list completeness and area, the title and file-name formats built from a
 * pattern's parts, and per-state counting of a pattern list.
 */
using System;
using System.Collections.Generic;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using Xunit;

namespace LANDAVEL.Tests.EntityModel
{
	/// <summary>
	/// The rules of the entity model (003) that the labor, cut and pattern jobs rest on.
	/// </summary>
	public class EntityModelRulesTests
	{
		[Fact]
		public void LaborPriceByFilmType_MatchesWildcardKeyNoLongerThanTheMaterialName()
		{
			var labor = new LaborInfo();
			labor.FilmTypePrices.Add("ABCDEFG", 10);
			labor.FilmTypePrices.Add("XYZ*", 20);

			// XYZW matches the key XYZ*, whose part before the star is 3 characters against 4.
			// ABCDEFG is longer than the name and does not match. The test also expects FixedPrice
			// to become 20 after the lookup.
			var price = labor.GetCostByFilmType("XYZW");

			Assert.Equal("XYZ*", price.Key);
			Assert.Equal(20, labor.FixedPrice);
			// When no key matches, the returned pair's Key is null.
			Assert.Null(new LaborInfo { FilmTypePrices = { { "Q", 1 } } }.GetCostByFilmType("XYZW").Key);
		}

		[Fact]
		public void FixedPriceSum_AddsTheItemsUnlessAManualPriceIsSet()
		{
			// The list's sum of item prices is 5 + 7 = 12; the constructor argument 50 plays no
			// part in it.
			var list = new LaborList(50) { new LaborInfo { FixedPrice = 5 }, new LaborInfo { FixedPrice = 7 } };
			Assert.Equal(12, list.FixedPriceSum);

			// Once a manual price is set, it replaces the computed sum.
			list.FixedPriceManual = 30;
			Assert.Equal(30, list.FixedPriceSum);
		}

		[Fact]
		public void CutsList_IsCompleteOnlyWhenAllNeededCutsArePresent()
		{
			// The constructor argument 3 is the number of cuts needed, so a single cut leaves the
			// list incomplete.
			var cuts = new CutsList(3) { new CutInfo(1, "A", "Hood", 12, 24, false, null) };
			Assert.False(cuts.Complete);

			cuts.Add(new CutInfo(2, "A", "Side", 12, 12, false, null));
			cuts.Add(new CutInfo(3, "A", "Rear", 12, 12, false, null));
			Assert.True(cuts.Complete);
			// The area is 12×24 + 12×12 + 12×12 = 576 square inches, which at 144 per square foot
			// is 4.0, compared to six decimal places.
			Assert.Equal(4.0, cuts.SqFt, 6);
		}

		/// <summary>
		/// Fills every part the titles are built from: make, model, trim, type short name, FD code
		/// and years.
		/// </summary>
		private static PatternInfo Pattern(params int[] years)
		{
			var pattern = new PatternInfo { FDCode = "A1" };
			pattern.VehicleModel.Make.Name = "Ford";
			pattern.VehicleModel.Name = "Focus";
			pattern.VehicleTrimLevel.Name = "SE";
			pattern.Type.ShortName = "S";
			pattern.Years.AddRange(years);
			return pattern;
		}

		[Fact]
		public void PatternTitles_UseTheLastYearOfThePattern()
		{
			// Every FD title uses the last of the pattern's years, while DisplayName2 shows the
			// first-to-last range.
			Assert.Equal("Ford_Focus_SE_2014_[S]_(A1)", Pattern(2014).FDCutLogTitle);
			Assert.Equal("Ford_Focus_SE_2016_[S]_(A1)", Pattern(2012, 2014, 2016).FDTemplateTitle);
			Assert.Equal("Ford Focus (S) - 2016 (A1)", Pattern(2012, 2016).FDTitle);
			Assert.Equal("Ford Focus SE 2012-2016 S", Pattern(2012, 2016).DisplayName2);
		}

		[Fact]
		public void PatternFileName_PrefersTheFDFileThenTheTypeExtension()
		{
			var pattern = Pattern(2014);
			pattern.FDImageId = Guid.NewGuid();
			// With no files, the name is the image id plus the type's extension, FDA for type S;
			// switching the type to H gives FDU.
			Assert.Equal(pattern.FDImageId + ".FDA", pattern.DefaultFilename);

			pattern.Type.ShortName = "H";
			Assert.Equal("FDU", pattern.DefaultFileExt);

			pattern.Files.Add(new PatternFileInfo("notes.txt", false));
			// Once hood.fd4 is among the files, its extension replaces the type's, and notes.txt's
			// is not used.
			pattern.Files.Add(new PatternFileInfo("hood.fd4", false));
			Assert.Equal(pattern.FDImageId + ".fd4", pattern.DefaultFilename);
		}

		[Fact]
		public void PatternsList_CountsEveryState()
		{
			var list = new PatternsList();
			// One pattern per enum value plus an extra Error gives Error a count of 2 and every
			// other state 1. A total of 8 means PatternState has seven values.
			foreach (PatternState state in System.Enum.GetValues(typeof(PatternState)))
				list.Add(new PatternInfo { State = state });
			list.Add(new PatternInfo { State = PatternState.Error });

			Assert.Equal(2, list.Counters[PatternState.Error]);
			Assert.Equal(1, list.Counters[PatternState.ImportApproved]);
			Assert.Equal(8, list.Count);
		}
	}
}
