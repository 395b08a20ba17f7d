/*
 * Exercises frmRefLaborList through RefFormHost on a fresh database, with film types seeded by
 * SQL. The dialogs opened by New and Details are filled through OnDialog, including the fix price
 * grid, and the outcome is read back from the list, from FixPrice.LoadFixPrices and from plain
 * SQL. Two select modes are checked: checked labors returned through TheLabor, and checked fix
 * prices for the material returned through TheFixPrice. The last test only proves that the form
 * type can be created by name from the program file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Accounting;
using Accounting.ClassLibrary;
using Xunit;

namespace LANDAVEL.Tests.Accounting.References
{
	/// <summary>
	/// The labor list: a labor added with its fixed price per film type, changed, deleted; its select modes
	/// (labors, or the fixed prices of the job's material) used by the price factors; and loaded by reflection as
	/// the report tool does.
	/// </summary>
	[Collection("WinForms")]
	public class LaborListTests
	{
		/// <summary>
		/// Sets the price on the grid row whose first cell holds the film type name; rows of other
		/// film types keep what the dialog shows, and an unknown name changes nothing.
		/// </summary>
		private static void SetFixPrice(Form dialog, string filmType, double price)
		{
			foreach (DataGridViewRow row in RefFormHost.Get<DataGridView>(dialog, "dataGridViewFixPrice").Rows)
				if ((string)row.Cells[0].Value == filmType) row.Cells[1].Value = price;
		}

		[Fact]
		public void LaborList_AddEditDelete_WithFixPrices()
		{
			AccountingDb.Fresh();
			AccountingDb.Execute("insert into FilmType (Name) values ('20%')");
			AccountingDb.Execute("insert into FilmType (Name) values ('35%')");
			using (RefFormHost host = new RefFormHost(new frmRefLaborList()))
			{
				// The first labor gets a base price of 90 and a fix price only for 35%; the second
				// has only a name, so its numbers stay at the dialog's defaults.
				host.OnDialog = d => { RefFormHost.Fill(d, "textBoxName", "Side windows"); RefFormHost.Fill(d, "numericUpDownHours", 1.5); RefFormHost.Fill(d, "numericUpDownPrice", 90); SetFixPrice(d, "35%", 120); };
				host.Click("buttonNew");
				host.OnDialog = d => RefFormHost.Fill(d, "textBoxName", "Windshield");
				host.Click("buttonNew");
				Assert.Equal(new[] { "Side windows", "Windshield" }, host.Rows("listViewItems"));
				// Column 3 of the first row shows the labor price with two decimals: 90 is shown
				// as "90.00".
				Assert.Equal("90.00", host.Get<ListView>("listViewItems").Items[0].SubItems[3].Text);

				// Details edits the selected row, so Side windows is selected first.
				host.Select("listViewItems", "Side windows");
				host.OnDialog = d => { RefFormHost.Fill(d, "textBoxDescription", "two doors"); SetFixPrice(d, "20%", 100); };
				host.Click("buttonDetails");
				// After the edit, Side windows has one fix price per film type: 120 kept for 35%
				// and 100 added for 20%. Windshield has none.
				FixPriceCollection prices = new FixPrice().LoadFixPrices(0, null, null);
				Assert.Equal(new[] { "Side windows 20% 100", "Side windows 35% 120" }, prices.Cast<FixPrice>().Select(p => p.LaborName + " " + p.FilmTypeName + " " + p.Price));
				Assert.Equal("two doors", AccountingDb.Scalar("select Description from Labor where Name = 'Side windows'"));

				// Delete removes the still selected Side windows and, as the count shows, its fix
				// prices with it.
				host.Click("buttonDelete");
				Assert.Equal(new[] { "Windshield" }, host.Rows("listViewItems"));
				Assert.Equal(0, Convert.ToInt32(AccountingDb.Scalar("select count(*) from FixPrice")));
			}
		}

		[Fact]
		public void LaborList_SelectModes_ReturnTheLabors_OrTheFixPricesOfTheMaterial()
		{
			AccountingDb.Fresh();
			int tint20 = AccountingDb.Insert("insert into FilmType (Name) values ('20%')");
			int tint35 = AccountingDb.Insert("insert into FilmType (Name) values ('35%')");
			int side = AccountingDb.Insert("insert into Labor (Name, Hours, Price) values ('Side windows', 1, 90)");
			AccountingDb.Insert("insert into Labor (Name, Hours, Price) values ('Windshield', 2, 150)");
			AccountingDb.Execute("insert into FixPrice (LaborId, FilmTypeId, Price) values (?, ?, 100)", side, tint20);
			AccountingDb.Execute("insert into FixPrice (LaborId, FilmTypeId, Price) values (?, ?, 120)", side, tint35);

			// SelectMode without SelectFixPrice returns labors; every row is checked before
			// Select.
			frmRefLaborList list = new frmRefLaborList { SelectMode = true };
			using (RefFormHost host = new RefFormHost(list))
			{
				host.Get<ListView>("listViewItems").Items.Cast<ListViewItem>().ToList().ForEach(i => i.Checked = true);
				host.Click("buttonSelect");
				Assert.Equal(DialogResult.OK, list.DialogResult);
				Assert.Equal(new[] { "Side windows", "Windshield" }, list.TheLabor.Select(l => l.Name));
				// Index 1 is Windshield, whose price of 150 came from the insert.
				Assert.Equal(150, list.TheLabor[1].Price);
			}

			// Only the 35% fix price is expected in the list: the film type that appears in the
			// material name, out of the two seeded.
			list = new frmRefLaborList { SelectMode = true, SelectFixPrice = true, IsViewFixPrice = true, MaterialName = "Shade 35% charcoal", MaterialFactoryPart = "SH35" };
			using (RefFormHost host = new RefFormHost(list))
			{
				ListView fixPrices = host.Get<ListView>("listViewFixPrice");
				Assert.Equal(new[] { "35%" }, fixPrices.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
				fixPrices.Items[0].Checked = true;
				host.Click("buttonSelect");
				Assert.Equal(DialogResult.OK, list.DialogResult);
				// Single also asserts that exactly one fix price came back from the one checked
				// row.
				FixPrice chosen = list.TheFixPrice.Single();
				Assert.Equal(side, chosen.LaborId);
				Assert.Equal(120, chosen.Price);
			}
		}

		[Fact]
		public void LaborList_IsLoadedByReflection_AsTheReportToolDoes()
		{
			AccountingDb.Fresh();
			// ExeFullPath gives the program file; creating the type by its full name from that
			// file should return a form without showing it.
			string dll = LANDAVEL.Client.Config.LANDAVELAccountingFolders.ExeFullPath;
			Form frm = (Form)Assembly.LoadFile(dll).CreateInstance("Accounting.frmRefLaborList");
			Assert.NotNull(frm);
			frm.Dispose();
		}
	}
}
