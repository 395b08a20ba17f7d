/*
 * Drives purchase orders through frmPO and FormPOList with FormSteps. FreshInventory, which the
 * other inventory tests also use, resets the accounting data to one vendor and one material and
 * makes the current user a master user. Orders are either entered in the window, or built with
 * AccountingService.UpdatePurchaseOrder and then opened. The results are read back from PO,
 * POItem, POLot and MaterialInventory. Click raises the Click event of the status check box, and
 * EnterLot appends to a shared FormSteps the two steps that give one row its lot #.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Accounting;
using Accounting.ClassLibrary;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.EntityModel.Enum;
using Xunit;
using static LANDAVEL.Tests.Accounting.Inventory.FormSteps;

namespace LANDAVEL.Tests.Accounting.Inventory
{
	/// <summary>
	/// Purchase order maintenance in frmPO: a new order with an item, received with a lot # per roll, closed:
	/// its rolls are then in the materials list; a closed order edited: a roll returned and put back. Run under Xvfb.
	/// </summary>
	[Collection("WinForms")]
	public class PurchaseOrderTests
	{
		/// <summary>
		/// Every test here starts from this state; it also sets Program.CurrentUser, which the
		/// windows read for the user's rights.
		/// </summary>
		internal static void FreshInventory()
		{
			AccountingDb.Fresh();
			AccountingDb.Insert("insert into Vendor (Name, Address, City, State, Zip) values ('Film Supply', '1 Main St', 'Austin', 'TX', '78701')");
			AccountingDb.Insert("insert into Material (Name, FactoryPart, Width, Length, PriceFoot, PriceRoll) values ('Tint 20%', 'T20-60', 60, 100, 3, 300)");
			Program.CurrentUser = new UserInfo { Username = "boss", Role = UserRole.MasterUser, CanCut = true, CanReport = true };
		}

		private static ListView Items(frmPO po)
		{
			return Field<ListView>(po, "listViewPOItem");
		}

		private static void Select(ListView list, int index)
		{
			list.SelectedItems.Clear();
			list.Items[index].Selected = true;
		}

		/// <summary>
		/// CheckBox has no PerformClick, so its protected OnClick is run by reflection to raise
		/// Click as a user click does.
		/// </summary>
		private static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// The first step waits until no item details window is open, so calls for several rows run
		/// one after another; rows are picked by their index in the order's list.
		/// </summary>
		private static void EnterLot(frmPO po, int row, string lot, FormSteps steps)
		{
			steps.When(() => Open<FormPOItemDetails>() == null, () => { Select(Items(po), row); Handler(po, "buttonDetails_Click"); })
				.When(() => Open<FormPOItemDetails>() != null, () =>
				{
					FormPOItemDetails details = Open<FormPOItemDetails>();
					Field<TextBox>(details, "textBoxLotPart").Text = lot;
					Control<Button>(details, "OK").PerformClick();
				});
		}

		[Fact]
		public void NewOrder_Received_Closed_PutsItsRollsIntoTheMaterialsList()
		{
			FreshInventory();
			using (frmPO po = new frmPO())
			{
				// Steps run in the order they are appended; EnterLot adds to this same object
				// before ShowDialog runs them.
				FormSteps steps = new FormSteps()
					// the one vendor is chosen, so the new item opens by itself
					.When(() => Open<FormPOItemDetails>() != null, () =>
					{
						FormPOItemDetails details = Open<FormPOItemDetails>();
						// Index 0 is the only material FreshInventory inserts.
						Field<ComboBox>(details, "comboBoxMaterial").SelectedIndex = 0;
						Field<NumericUpDown>(details, "numericUpDownQuantity").Value = 2;
						Control<Button>(details, "OK").PerformClick();
					})
					.When(() => Open<FormPOItemDetails>() == null && Items(po).Items.Count == 1, () =>
					{
						// 2 rolls at 300 give 600, formatted as currency in the current culture to
						// match the label.
						Assert.Equal(600.0.ToString("c"), Field<Label>(po, "labelTotal").Text);
						// Receiving splits the item into one row per roll, 2 here, which the next
						// step waits for.
						Field<RadioButton>(po, "radioButtonStatusReceive").PerformClick();
					})
					.When(() => Items(po).Items.Count == 2, () =>
					{
						// not closed while a roll has no lot #
						Click(Field<CheckBox>(po, "radioButtonStatusClose"));
					})
					.When(() => OpenMessageBox != null, () => Answer("OK"));
				// Rows 0 and 1 get lots L100 and L101 before the close is tried again.
				EnterLot(po, 0, "L100", steps);
				EnterLot(po, 1, "L101", steps);
				// Once the order is closed the check box reads "Edit", which is the cue for
				// pressing OK.
				steps.When(() => Open<FormPOItemDetails>() == null, () => Click(Field<CheckBox>(po, "radioButtonStatusClose")))
					.When(() => Field<CheckBox>(po, "radioButtonStatusClose").Text == "Edit", () => Field<Button>(po, "buttonOK").PerformClick())
					.ShowDialog(po);
			}

			// OK stores the order with status value 2 and the amount of 600.
			Assert.Equal(2, Convert.ToInt32(AccountingDb.Scalar("select Status from PO")));
			Assert.Equal(600.0, Convert.ToDouble(AccountingDb.Scalar("select Amount from PO")));
			using (frmMaterialList list = new frmMaterialList())
			{
				// Shown without a modal loop so that its list is filled; each item's Tag gives the
				// roll.
				list.Show();
				var rolls = Field<ListView>(list, "listViewMaterial").Items.Cast<ListViewItem>().Select(i => (MaterialInventory)i.Tag).ToList();
				Assert.Equal(new[] { "L100", "L101" }, rolls.Select(r => r.LotPart));
				// Each received roll takes the material's width 60 and length 100 as its stock,
				// with 300 a roll and nothing cut.
				Assert.All(rolls, r => { Assert.Equal(60, r.Width); Assert.Equal(100.0, r.StockLength); Assert.Equal(300.0, r.PriceRoll); Assert.Equal(0, r.Cut); });
				list.Close();
			}
		}

		[Fact]
		public void ClosedOrder_Edited_ReturnsARoll_AndPutsItBack()
		{
			FreshInventory();
			// The order is saved, then each lot is given L7 and the order is saved again with
			// status 2; the lots exist only after the first save.
			var order = new LANDAVEL.Client.Framework.Model.Accounting.PurchaseOrder { VendorID = 1, Status = 1 };
			order.OrderItems.Add(new LANDAVEL.Client.Framework.Model.Accounting.PurchaseOrderItem { Name = "Tint 20%", Quantity = 2, Width = 60, Length = 100, PriceRoll = 300, Cuts = new[] { 36, 24, 0, 0 } });
			Program.AccountingService.UpdatePurchaseOrder(order);
			order.OrderItems[0].Lots.ForEach(l => l.LotPart = "L7");
			order.Status = 2;
			Program.AccountingService.UpdatePurchaseOrder(order);
			// Every lot of the order is placed into inventory, giving four rows, L7-1 and L7-2
			// twice each, compared after sorting.
			foreach (POLot lot in new POLot { POId = order.PurchaseOrderID }.LoadPOLots())
				lot.PlaceToInventory();
			Assert.Equal(new[] { "L7-1", "L7-1", "L7-2", "L7-2" }, new MaterialInventory().LoadMaterials("", "", "", 0, 0, false, true).Cast<MaterialInventory>().Select(m => m.LotPart).OrderBy(l => l));

			// These static rights are set as well as Program.CurrentUser, because the Return
			// button must be enabled below.
			User.sCanCut = User.sCanReport = true;
			using (frmPO po = new frmPO { PurchaseOrderID = order.PurchaseOrderID })
			{
				new FormSteps()
					.When(() => Items(po).Items.Count == 2, () =>
					{
						// On this closed order the click makes it editable and enables Return.
						Click(Field<CheckBox>(po, "radioButtonStatusClose"));
						Assert.True(Field<Button>(po, "buttonReturn").Enabled);
						Select(Items(po), 0);
						// Returning row 0 marks it Returned and takes its two L7-1 rows out of
						// inventory.
						Handler(po, "buttonReturn_Click");
						Assert.Equal("Returned", Items(po).Items[0].SubItems[4].Text);
						Assert.Equal(new[] { "L7-2", "L7-2" }, new MaterialInventory().LoadMaterials("", "", "", 0, 0, false, true).Cast<MaterialInventory>().Select(m => m.LotPart));
						Select(Items(po), 0);
						// Returning the same row again puts it back as Normal.
						Handler(po, "buttonReturn_Click");
						Assert.Equal("Normal", Items(po).Items[0].SubItems[4].Text);
						po.Close();
					})
					.ShowDialog(po);
			}
			// After the window closes, the order has status value 3, all four inventory rows exist
			// and no lot is left marked returned.
			Assert.Equal(3, Convert.ToInt32(AccountingDb.Scalar("select Status from PO")));
			Assert.Equal(4, Convert.ToInt32(AccountingDb.Scalar("select count(*) from MaterialInventory")));
			Assert.Equal(0, Convert.ToInt32(AccountingDb.Scalar("select count(*) from POLot where Returned = 1")));
		}

		[Fact]
		public void OrderList_OpensAnOrder_ItemAddedAndDeleted_AndPrintsIt()
		{
			FreshInventory();
			var order = new LANDAVEL.Client.Framework.Model.Accounting.PurchaseOrder { VendorID = 1 };
			// 3 rolls at 300 give the 900 shown in the list.
			order.OrderItems.Add(new LANDAVEL.Client.Framework.Model.Accounting.PurchaseOrderItem { Name = "Tint 20%", FactoryPart = "T20-60", Quantity = 3, Width = 60, Length = 100, PriceRoll = 300 });
			Program.AccountingService.UpdatePurchaseOrder(order);
			string pdf = System.IO.Path.Combine(LANDAVEL.Client.Config.LANDAVELClientFolders.ReportsPath, "PO_" + order.PurchaseOrderID + ".pdf");
			// Deleted first so that the final check reads a PDF written by this run; File.Delete
			// ignores a missing file.
			System.IO.File.Delete(pdf);

			using (FormPOList list = new FormPOList())
			{
				ListView orders = Field<ListView>(list, "listViewPO");
				new FormSteps()
					.When(() => orders.Items.Count == 1, () =>
					{
						// Column 1 is skipped; the others hold the id, vendor, amount and status.
						Assert.Equal(new[] { order.PurchaseOrderID.ToString(), "Film Supply", 900.0.ToString("c"), "Ordered" }, orders.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Where((s, i) => i != 1).Select(s => s.Text));
						orders.Items[0].Selected = true;
						Handler(list, "buttonOpen_Click");
					})
					.When(() => Open<frmPO>() != null && Items(Open<frmPO>()).Items.Count == 1, () =>
					{
						Assert.StartsWith("Film Supply", Field<Label>(Open<frmPO>(), "labelVendor").Text);
						Field<Button>(Open<frmPO>(), "buttonNew").PerformClick();
					})
					.When(() => Open<FormPOItemDetails>() != null, () =>
					{
						FormPOItemDetails details = Open<FormPOItemDetails>();
						// The material is typed as text, with width 48, length 50 and 150 a roll;
						// the total then grows by 150 to 1050.
						Field<ComboBox>(details, "comboBoxMaterial").Text = "Clear 8 mil";
						Field<NumericUpDown>(details, "numericUpDownWidth").Value = 48;
						Field<NumericUpDown>(details, "numericUpDownLength").Value = 50;
						Field<NumericUpDown>(details, "numericUpDownPriceRoll").Value = 150;
						Control<Button>(details, "OK").PerformClick();
					})
					.When(() => Open<FormPOItemDetails>() == null && Items(Open<frmPO>()).Items.Count == 2, () =>
					{
						Assert.Equal(1050.0.ToString("c"), Field<Label>(Open<frmPO>(), "labelTotal").Text);
						Select(Items(Open<frmPO>()), 1);
						// The delete asks for confirmation, which the next step answers Yes.
						Handler(Open<frmPO>(), "buttonDelete_Click");
					})
					.When(() => OpenMessageBox != null, () => Answer("Yes"))
					.When(() => OpenMessageBox == null && Items(Open<frmPO>()).Items.Count == 1, () =>
					{
						Assert.Equal(900.0.ToString("c"), Field<Label>(Open<frmPO>(), "labelTotal").Text);
						// Only the original item is left in POItem.
						Assert.Equal(1, Convert.ToInt32(AccountingDb.Scalar("select count(*) from POItem")));
						Field<Button>(Open<frmPO>(), "buttonPrint").PerformClick();
					})
					.When(() => Open<frmReportPO2>() != null, () =>
					{
						// The report window writes its PDF under ReportsPath, named after the
						// order id.
						Assert.Equal(pdf, Open<frmReportPO2>().ReportFile);
						Open<frmReportPO2>().Close();
					})
					.When(() => Open<frmReportPO2>() == null, () =>
					{
						// OK saves the edited creation date, which is checked after the list
						// closes.
						Field<DateTimePicker>(Open<frmPO>(), "dateTimePickerCreated").Value = new DateTime(2020, 5, 4);
						Field<Button>(Open<frmPO>(), "buttonOK").PerformClick();
					})
					.When(() => Open<frmPO>() == null, () => list.Close())
					.ShowDialog(list);
			}
			// A file that starts with "%PDF" shows the report was written as a PDF.
			Assert.StartsWith("%PDF", System.IO.File.ReadAllText(pdf).Substring(0, 4));
			// OK keeps the date edited
			Assert.Equal(new DateTime(2020, 5, 4), Convert.ToDateTime(AccountingDb.Scalar("select DateCreated from PO")).Date);
		}
	}
}
