/*
 * Drives pattern validation against a web server fixture and reads back the error text each
 * pattern gets. Each test scans a MyPatternsStore and writes a patterns.json into the fixture's
 * folder. It then calls UseServer and runs StartValidateUserDefinedPatterns through
 * MyPatternsStore.Run with the ids of the selected patterns. Last, it reloads the folders to read
 * what validation stored on each pattern.
 */
using System;
using System.IO;
using System.Linq;
using LANDAVEL.Client.Framework;
using Xunit;

namespace LANDAVEL.Tests.PatternsManager
{
	/// <summary>J5: validate the selected patterns and read their validation errors, as the grid's menu does.</summary>
	[Collection("PatternsManager")]
	public class ValidateTests : IClassFixture<LANDAVEL.Tests.WebServer.WebServerFixture>
	{
		/// <summary>
		/// One fixture instance is shared by every test of the class, and both tests overwrite
		/// patterns.json in its folder; the Collection attribute keeps them from running in
		/// parallel with other tests of that collection.
		/// </summary>
		private readonly LANDAVEL.Tests.WebServer.WebServerFixture server;

		public ValidateTests(LANDAVEL.Tests.WebServer.WebServerFixture server)
		{
			this.server = server;
		}

		[Fact]
		public void Validate_StoresEachPatternsErrors()
		{
			using (var store = new MyPatternsStore())
			{
				store.Scan();
				var patterns = store.Load("Ford", false).Patterns.Concat(store.Load("Ford/Old", false).Patterns).Concat(store.Load("Toyota", false).Patterns).ToList();
				// Deleting a pattern's file after it was loaded makes validation report that
				// pattern as missing.
				File.Delete(store.PathOf("Ford/Ford_Fiesta__2012_[L]_(C3).fda"));
				// the server holds B7 published for another vehicle
				File.WriteAllText(Path.Combine(server.Folder, "patterns.json"), "[{\"FDCode\":\"B7\",\"Title\":\"Audi_A4_Base_2018_[S]_(B7)\"}]");
				server.UseServer();

				// The progress callback is ignored; Run hands in the complete and fail callbacks
				// and returns what completion reports.
				var outcome = MyPatternsStore.Run((complete, fail) => store.Wrapper.StartValidateUserDefinedPatterns(p => { }, complete, fail,
					patterns.Select(p => p.Id.ToString()).ToArray()));

				Assert.Equal(new object[] { "ValidateUserDefinedPatterns", 5 }, outcome);
				var ford = store.Load("Ford", false).Patterns;
				Assert.Equal("The FD code B7 is published for Audi_A4_Base_2018_[S]_(B7)", ford.Single(p => p.Model == "Mustang").ErrorMsg);
				Assert.Equal("The pattern file is missing", ford.Single(p => p.Model == "Fiesta").ErrorMsg);
				Assert.Equal("The FD code A1 is used by another pattern", ford.Single(p => p.Model == "Focus").ErrorMsg);
				Assert.Equal("The FD code A1 is used by another pattern", store.Load("Toyota", false).Patterns.Single().ErrorMsg);
				// Several errors of one pattern come back joined by semicolons in a single
				// ErrorMsg.
				Assert.Equal(new[] { "\"FDX\" is not a FilmDesign file type", "The year range 1999-1995 is reversed", "The FD code is missing" },
					store.Load("Ford/Old", false).Patterns.Single().ErrorMsg.Split(';'));
			}
		}

		[Fact]
		public void Validate_KeepsTheDateTheServerPublishedAPattern_ThePublishedFilterShowsIt()
		{
			using (var store = new MyPatternsStore())
			{
				store.Scan();
				var ford = store.Load("Ford", false).Patterns;
				File.WriteAllText(Path.Combine(server.Folder, "patterns.json"), "[{\"FDCode\":\"B7\",\"Title\":\"Ford_Mustang_GT_2017_[F]_(B7)\",\"PublishDate\":\"2026-03-01T10:00:00\"}]");
				server.UseServer();

				MyPatternsStore.Run((complete, fail) => store.Wrapper.StartValidateUserDefinedPatterns(p => { }, complete, fail, ford.Select(p => p.Id.ToString()).ToArray()));

				Assert.Equal(new DateTime(2026, 3, 1, 10, 0, 0), store.Load("Ford", true).Patterns.Single(p => p.Model == "Mustang").PublishDate);
				// Only the folder that holds the pattern the server published is listed.
				Assert.Equal(new[] { store.PathOf("Ford") }, new ClientV2LocalController(null).LoadFoldersWithPublishedPatterns());
			}
		}
	}
}
