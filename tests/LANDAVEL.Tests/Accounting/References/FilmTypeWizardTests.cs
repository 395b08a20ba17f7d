using System;
using System.Windows.Forms;
using Accounting;
using Xunit;

namespace LANDAVEL.Tests.Accounting.References
{
	/// <summary>The film type wizard of the film type list: many types at once, each name once, those already there kept once.</summary>
	[Collection("WinForms")]
	public class FilmTypeWizardTests
	{
		[Fact]
		public void Wizard_AddsTheNewFilmTypes_ToTheList()
		{
			AccountingDb.Fresh();
			AccountingDb.Execute("insert into FilmType (Name) values ('20%')");
			using (RefFormHost host = new RefFormHost(new frmRefFilmTypeList()))
			{
				// Spaces are trimmed, blank lines dropped, and a name repeated or already stored
				// is added once: only "35%" and "5%" are new, so three rows remain.
				host.OnDialog = d => RefFormHost.Get<TextBox>(d, "textBoxNames").Lines = new[] { "5%", " 20% ", "", "35%", "5%" };
				host.Click("buttonWizard");
				// The rows are in text order, so "5%" comes after "35%".
				Assert.Equal(new[] { "20%", "35%", "5%" }, host.Rows("listViewFilmType"));
				Assert.Equal(3, Convert.ToInt32(AccountingDb.Scalar("select count(*) from FilmType")));
			}
		}
	}
}
