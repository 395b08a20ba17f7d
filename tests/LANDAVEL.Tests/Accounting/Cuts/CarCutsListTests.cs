/*
 * Checks frmCarCutsList over three recorded cuts of one car. The list shows all three, the first
 * ticked cut sets Car, Make and Title from its title, and OK stays disabled until a third cut is
 * ticked or skipped.
 */
using System.Linq;
using System.Windows.Forms;
using Accounting;
using Xunit;

namespace LANDAVEL.Tests.Accounting
{
	/// <summary>Pick a car and its three cuts for the cost calculator (J13, frmCarCutsList), cuts recorded by the FD stand-in.</summary>
	[Collection("WinForms")]
	public class CarCutsListTests
	{
		[Fact]
		public void CarCutsList_TakesTheCarFromTheFirstCut_AndThreeCutsOrASkip()
		{
			CutLogDb.Fresh("boss");
			CutLogDb.Record("title=Ford_Focus_SE_2014_[S]_(A1)", "width=24", "length=40", "user=boss");
			CutLogDb.Record("title=Ford_Focus_SE_2014_[S]_(A2)", "width=30", "length=36", "user=boss");
			CutLogDb.Record("title=Ford_Focus_SE_2014_[S]_(A3)", "width=60", "length=20", "user=boss");

			using (frmCarCutsList frm = new frmCarCutsList())
			{
				frm.Show();
				CutLogDb.Pump();
				ListView list = CutLogDb.Field<ListView>(frm, "listViewCuts");
				Assert.Equal(3, list.Items.Count);
				Button ok = CutLogDb.Field<Button>(frm, "buttonOK");

				// Sorting on the fifth column gives a fixed order whatever order the timer loaded
				// the items in.
				ListViewItem[] items = list.Items.Cast<ListViewItem>().OrderBy(i => i.SubItems[4].Text).ToArray();
				items[0].Checked = true;
				Assert.Equal(new[] { "Focus", "Ford", "Ford_Focus_SE_2014_[S]_(A1)" }, new[] { frm.Car, frm.Make, frm.Title });
				items[1].Checked = true;
				Assert.False(ok.Enabled);
				// Skip fills the third slot with an empty cut, whose Width reads 0, and that alone
				// enables OK.
				CutLogDb.Call(frm, "buttonSkip_Click", null, null);
				Assert.True(ok.Enabled);

				Assert.Equal(3, frm.CarCutsCollection.Count);
				Assert.Equal(new[] { 24.0, 30.0, 0.0 }, Enumerable.Range(0, 3).Select(i => frm.CarCutsCollection[i].Width));
			}
		}
	}
}
