/*
 * Checks the material inventory window, the quick-accounting roll picker and the inventory sync
 * window against a reset accounting database and an FD cut log whose Materials table is emptied
 * first. Each test seeds rolls with AddRoll, then drives the window through a FormSteps chain
 * whose When steps each pair a condition with the action to take once it holds, answering message
 * boxes as they open. Results are read from the list view, through the MaterialInventory kept in
 * each item's Tag, and from both databases directly. Lots and Select find items by lot part, so
 * seeded lot parts must stay unique.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Accounting;
using Accounting.ClassLibrary;
using LANDAVEL.Client.Config;
using Xunit;
using static LANDAVEL.Tests.Accounting.Inventory.FormSteps;

namespace LANDAVEL.Tests.Accounting.Inventory
{
	/// <summary>
	/// The material inventory frmMaterialList (filters, make default, write off, delete, scan a roll, refresh with
	/// the sync to FD's material list), the roll picker of quick accounting frmQASelectMaterial and Sync
	/// inventory. Run under Xvfb.
	/// </summary>
	[Collection("WinForms")]
	public class MaterialListTests
	{
		/// <summary>
		/// Every roll is the same 100 ft film at 300 a roll and 3 a foot; only the lot, width and
		/// stock length vary. The value returned is used as the new row's Id.
		/// </summary>
		private static int AddRoll(string lot, int width, double stock)
		{
			return AccountingDb.Insert("insert into MaterialInventory (Name, FactoryPart, LotPart, Length, Width, PriceRoll, PriceFoot, StockLength, Cut) values ('Tint 20%', 'T20-60', ?, 100, ?, 300, 3, ?, 0)", lot, width, stock);
		}

		/// <summary>FD installed (its stand-in) with an empty material list in its cut log.</summary>
		private static string FreshFDCutlog()
		{
			// Two levels above the test output folder; its bin/root/FDPro holds the FD executable
			// that is copied next to the cut log.
			string repository = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
			Directory.CreateDirectory(FDFolders.FDProCutLogPath);
			// Copied with overwrite, so a file left by an earlier run is replaced.
			File.Copy(Path.Combine(repository, "bin", "root", "FDPro", FDFolders.FDProExeFilename), Path.Combine(FDFolders.FDProPath, FDFolders.FDProExeFilename), true);
			string cutlog = Path.Combine(FDFolders.FDProCutLogPath, FDFolders.CUTLOGFILENAME);
			// The schema runs only when the cut log file is new; an existing file keeps its
			// tables.
			if (!File.Exists(cutlog))
			{
				// as the FD stand-in makes it
				string script = File.ReadAllText(Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, "Schema", "LANDAVELLog40.sql"));
				// Lines starting with "--" are dropped and the rest are rejoined with newlines
				// before the script runs.
				Sql(cutlog, string.Join("\n", script.Split('\n').Where(l => !l.TrimStart().StartsWith("--"))));
			}
			// Emptied on every call, so the Materials counts asserted later start from zero.
			Sql(cutlog, "DELETE FROM Materials");
			return cutlog;
		}

		private static string Sql(string database, string sql)
		{
			// Convert.ToString turns a null result into an empty string, so callers always compare
			// text such as "2".
			return Convert.ToString(LANDAVEL.Tests.Client.ClientRun.Sql(database, sql));
		}

		private static string[] Lots(ListView list)
		{
			return list.Items.Cast<ListViewItem>().Select(i => ((MaterialInventory)i.Tag).LotPart).ToArray();
		}

		private static void Select(ListView list, string lot)
		{
			list.SelectedItems.Clear();
			// The previous selection is cleared so each handler acts on one roll only; First
			// throws when no item carries the lot.
			list.Items.Cast<ListViewItem>().First(i => ((MaterialInventory)i.Tag).LotPart == lot).Selected = true;
		}

		[Fact]
		public void MaterialList_Filters_MakesDefault_WritesOff_Deletes_ScansARoll_AndSyncsToFD()
		{
			PurchaseOrderTests.FreshInventory();
			string cutlog = FreshFDCutlog();
			// Rolls: L1 is 60 in wide with 100 ft, L2 is 36 in with 20 ft, and M3 is 60 in with 80
			// ft.
			int wide = AddRoll("L1", 60, 100);
			int narrow = AddRoll("L2", 36, 20);
			AddRoll("M3", 60, 80);

			// picked for a cut 50 in wide, only the rolls wide enough are listed
			using (frmMaterialList form = new frmMaterialList { SelectMode = true, CutsWidth = 50 })
			{
				new FormSteps()
					.When(() => Field<ListView>(form, "listViewMaterial").Items.Count > 0, () =>
					{
						Assert.Equal(new[] { "L1", "M3" }, Lots(Field<ListView>(form, "listViewMaterial")));
						form.Close();
					})
					.ShowDialog(form);
			}

			using (frmMaterialList form = new frmMaterialList())
			{
				ListView list = Field<ListView>(form, "listViewMaterial");
				new FormSteps()
					.When(() => list.Items.Count == 3, () =>
					{
						// Lot "L" keeps L1 and L2; adding a width of 50 then drops L2 at 36 in and
						// leaves L1.
						Field<TextBox>(form, "textBoxLot").Text = "L";
						Handler(form, "button1_Click");
						Assert.Equal(new[] { "L1", "L2" }, Lots(list));
						Field<NumericUpDown>(form, "numericUpDownWidth").Value = 50;
						Handler(form, "button1_Click");
						Assert.Equal(new[] { "L1" }, Lots(list));
						// Both filters are cleared and reapplied so that L2 is listed again before
						// it is selected.
						Field<TextBox>(form, "textBoxLot").Text = "";
						Field<NumericUpDown>(form, "numericUpDownWidth").Value = 0;
						Handler(form, "button1_Click");

						Select(list, "L2");
						Handler(form, "makeDefaultToolStripMenuItem_Click");
						Assert.Equal(1, Convert.ToInt32(AccountingDb.Scalar("select IsDefault from MaterialInventory where Id = ?", narrow)));
						// Column 2 holds the lot and column 8 the default flag.
						Assert.Equal("yes", list.Items.Cast<ListViewItem>().Single(i => i.SubItems[2].Text == "L2").SubItems[8].Text);
						Select(list, "L2");
						Handler(form, "writeOffToolStripMenuItem_Click");
					})
					.When(() => OpenMessageBox != null, () => Answer("Yes"))
					.When(() => OpenMessageBox == null, () =>
					{
						Assert.Equal(1, Convert.ToInt32(AccountingDb.Scalar("select IsWaste from MaterialInventory where Id = ?", narrow)));
						// By now the cut log holds two rows, as many as the rolls that are not
						// written off.
						Assert.Equal("2", Sql(cutlog, "SELECT COUNT(*) FROM Materials"));
						Select(list, "L1");
						Handler(form, "deleteToolStripMenuItem_Click");
					})
					.When(() => OpenMessageBox != null, () => Answer("Yes"))
					.When(() => OpenMessageBox == null, () =>
					{
						// Scalar gives null once the row is deleted.
						Assert.Null(AccountingDb.Scalar("select Id from MaterialInventory where Id = ?", wide));
						Handler(form, "toolStripButtonScan_Click");
					})
					.When(() => Open<FormScanRoll>() != null, () =>
					{
						FormScanRoll scan = Open<FormScanRoll>();
						// The factory part matches the seeded rolls, and N9 is a new lot.
						Field<TextBox>(scan, "textBoxScan").Text = "T20-60";
						Field<TextBox>(scan, "textBoxLot").Text = "N9";
						Control<Button>(scan, "Add").PerformClick();
						Assert.StartsWith("Added", Field<Label>(scan, "labelResult").Text);
						scan.Close();
					})
					.When(() => Open<FormScanRoll>() == null, () =>
					{
						Assert.Contains("N9", Lots(list));
						Handler(form, "toolStripButton1_Click");
						// After the refresh the cut log holds M3 and N9: L1 was deleted and L2
						// written off. The inner ORDER BY keeps the joined text in lot order.
						Assert.Equal("M3,N9", Sql(cutlog, "SELECT group_concat(LotPart) FROM (SELECT LotPart FROM Materials ORDER BY LotPart)"));
						form.Close();
					})
					.ShowDialog(form);
			}
		}

		[Fact]
		public void RollPicker_FindsByLot_TakesTheCutFromTheStock_AndReturnsTheRollChosen()
		{
			PurchaseOrderTests.FreshInventory();
			AddRoll("L1", 60, 100);
			int narrow = AddRoll("L2", 36, 20);
			// L1 is written off before L3 is added, so the picker lists only L2 and L3.
			AccountingDb.Execute("update MaterialInventory set IsWaste = 1 where LotPart = 'L1'");
			AddRoll("L3", 60, 80);

			using (frmQASelectMaterial form = new frmQASelectMaterial())
			{
				form.LoadMaterialList("", 0, 0);
				Assert.Equal(new[] { "L2", "L3" }, Lots(form.listViewMaterial));
				MaterialInventory roll = form.FindMaterialByLotPart("L2");
				Assert.Equal(narrow, roll.Id);
				// Taking 5 ft off the 20 ft of L2 leaves 15, which shows on the roll object that
				// FindMaterialByLotPart returned.
				form.UpdateMaterialInventory(narrow, new MaterialCuts { Length = 5 });
				Assert.Equal(15.0, roll.StockLength);
				// 50 ft is more than the 15 ft left. Assert.Throws needs exactly System.Exception
				// here, not a subclass.
				Assert.Throws<Exception>(() => form.UpdateMaterialInventory(narrow, new MaterialCuts { Length = 50 }));

				new FormSteps()
					.When(() => form.listViewMaterial.Items.Count == 2, () =>
					{
						Select(form.listViewMaterial, "L3");
						// Double-clicking the selected roll closes the picker with OK and keeps
						// that roll.
						Handler(form, "listViewMaterial_DoubleClick");
					})
					.ShowDialog(form);
				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.Equal("L3", form.SelectedMaterialInventory.LotPart);
			}
		}

		[Fact]
		public void SyncInventory_HandsTheRollsInStockToFD()
		{
			PurchaseOrderTests.FreshInventory();
			string cutlog = FreshFDCutlog();
			AddRoll("L1", 60, 100);
			// L2 has no stock length, so only L1 reaches the cut log.
			AddRoll("L2", 36, 0);
			using (FormInventorySync form = new FormInventorySync("boss", "secret"))
			{
				form.Show();
				// The assertion follows the click directly, so the sync has to finish inside the
				// click.
				Control<Button>(form, "Sync").PerformClick();
				Assert.Equal("L1", Sql(cutlog, "SELECT group_concat(LotPart) FROM Materials"));
				form.Close();
			}
		}
	}
}
