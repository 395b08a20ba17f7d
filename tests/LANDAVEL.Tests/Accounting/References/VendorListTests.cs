/*
 * Drives frmRefVendorList through RefFormHost. A vendor is added with its city picked from the
 * City reference, then edited, found by prefix and deleted. In select mode the picked vendor is
 * returned through TheVendor. Dialog values are captured inside OnDialog, before the host clicks
 * OK, to check what the dialog showed.
 */
using System;
using System.Windows.Forms;
using Accounting;
using Accounting.ClassLibrary;
using Xunit;

namespace LANDAVEL.Tests.Accounting.References
{
	/// <summary>The vendor list: a vendor added with its address (City/State/Zip offered from the references), changed, found, deleted; and picked (frmPO).</summary>
	[Collection("WinForms")]
	public class VendorListTests
	{
		[Fact]
		public void VendorList_AddEditFindDelete()
		{
			AccountingDb.Fresh();
			AccountingDb.Execute("insert into City (Name) values ('Boston')");
			using (RefFormHost host = new RefFormHost(new frmRefVendorList()))
			{
				string[] offered = null;
				host.OnDialog = d =>
				{
					// The combo's items are copied before filling, so offered holds what the
					// dialog listed: only the one city inserted above.
					offered = new string[RefFormHost.Get<ComboBox>(d, "comboBoxCity").Items.Count];
					RefFormHost.Get<ComboBox>(d, "comboBoxCity").Items.CopyTo(offered, 0);
					RefFormHost.Fill(d, "textBoxName", "3M Films");
					RefFormHost.Fill(d, "textBoxContact", "Ann");
					RefFormHost.Fill(d, "comboBoxCity", "Boston");
					RefFormHost.Fill(d, "textBoxPhone", "555-1234");
				};
				host.Click("buttonNew");
				Assert.Equal(new[] { "Boston" }, offered);
				host.OnDialog = d => RefFormHost.Fill(d, "textBoxName", "Llumar");
				host.Click("buttonNew");
				Assert.Equal(new[] { "3M Films", "Llumar" }, host.Rows("listViewVendor"));

				host.Select("listViewVendor", "3M Films");
				string contact = null;
				// The old contact is read before it is replaced, proving that Details loads the
				// stored vendor.
				host.OnDialog = d => { contact = RefFormHost.Get<TextBox>(d, "textBoxContact").Text; RefFormHost.Fill(d, "textBoxContact", "Bob"); };
				host.Click("buttonDetails");
				Assert.Equal("Ann", contact);
				Assert.Equal("Bob", AccountingDb.Scalar("select Contact from Vendor where Name = '3M Films'"));
				// The city was set only when the vendor was added, and it survives the edit.
				Assert.Equal("Boston", AccountingDb.Scalar("select City from Vendor where Name = '3M Films'"));

				host.Type("textBoxName", "Ll");
				Assert.Equal(new[] { "Llumar" }, host.Rows("listViewVendor"));
				host.Select("listViewVendor", "Llumar");
				host.Click("buttonDelete");
				// The search is cleared so the remaining vendor is listed again.
				host.Type("textBoxName", "");
				Assert.Equal(new[] { "3M Films" }, host.Rows("listViewVendor"));
			}
		}

		[Fact]
		public void VendorList_InSelectMode_ReturnsTheVendorPicked()
		{
			AccountingDb.Fresh();
			AccountingDb.Execute("insert into Vendor (Name, Phone) values ('3M Films', '555-1234')");
			AccountingDb.Execute("insert into Vendor (Name) values ('Llumar')");
			frmRefVendorList list = new frmRefVendorList();
			// In select mode the New button serves as OK and Delete is hidden.
			list.SelectMode = true;
			using (RefFormHost host = new RefFormHost(list))
			{
				Assert.Equal("OK", host.Get<Button>("buttonNew").Text);
				Assert.False(host.Get<Button>("buttonDelete").Visible);
				host.Select("listViewVendor", "3M Films");
				// Clicking it returns the selected vendor, with its phone loaded from the
				// database.
				host.Click("buttonNew");
				Assert.Equal(DialogResult.OK, list.DialogResult);
				Assert.Equal("555-1234", list.TheVendor.Phone);
			}
		}
	}
}
