/*
 * Drives the material list and the customer list through RefFormHost on a fresh database. Each New
 * and Details dialog is filled, or read, in OnDialog before the host clicks OK, and the stored
 * values are checked with SQL. Search narrows the rows by prefix and is cleared again before the
 * final listing. The customer list is then reopened in select mode, where the picked row is
 * returned through TheCustomer.
 */
using System;
using System.Windows.Forms;
using Accounting;
using Accounting.ClassLibrary;
using Xunit;

namespace LANDAVEL.Tests.Accounting.References
{
	/// <summary>The material price list and the customer list (also the customer picker of a project).</summary>
	[Collection("WinForms")]
	public class MaterialCustomerListTests
	{
		[Fact]
		public void MaterialList_AddFindEditDelete()
		{
			AccountingDb.Fresh();
			using (RefFormHost host = new RefFormHost(new frmRefMaterialList()))
			{
				// Width, length and roll price are set on add; the second material gets only a
				// name.
				host.OnDialog = d => { RefFormHost.Fill(d, "textBoxName", "Shade 35"); RefFormHost.Fill(d, "numericUpDownWidth", 60); RefFormHost.Fill(d, "numericUpDownLength", 100); RefFormHost.Fill(d, "numericUpDownPriceRoll", 250); };
				host.Click("buttonNew");
				host.OnDialog = d => RefFormHost.Fill(d, "textBoxName", "Clear");
				host.Click("buttonNew");
				// The prefix search leaves only the matching material, which must be listed before
				// it can be selected.
				host.Type("textBoxName", "Sh");
				Assert.Equal(new[] { "Shade 35" }, host.Rows("listViewItems"));
				host.Select("listViewItems", "Shade 35");
				decimal width = 0;
				// The width is read before any change, proving Details shows the stored 60; only
				// the foot price is edited.
				host.OnDialog = d => { width = RefFormHost.Get<NumericUpDown>(d, "numericUpDownWidth").Value; RefFormHost.Fill(d, "numericUpDownPriceFoot", 2.5); };
				host.Click("buttonDetails");
				Assert.Equal(60, width);
				Assert.Equal(2.5, Convert.ToDouble(AccountingDb.Scalar("select PriceFoot from Material where Name = 'Shade 35'")));
				host.Click("buttonDelete");
				// The search is cleared so the remaining material is listed again.
				host.Type("textBoxName", "");
				Assert.Equal(new[] { "Clear" }, host.Rows("listViewItems"));
			}
		}

		[Fact]
		public void CustomerList_AddEditDelete_AndPickACustomer()
		{
			AccountingDb.Fresh();
			using (RefFormHost host = new RefFormHost(new frmRefCustomerList()))
			{
				// The email is set here so that the picker below can show that selecting a
				// customer loads its full record.
				host.OnDialog = d => { RefFormHost.Fill(d, "textBoxName", "Joe's Garage"); RefFormHost.Fill(d, "textBoxEmail", "joe@example.com"); };
				host.Click("buttonNew");
				host.OnDialog = d => RefFormHost.Fill(d, "textBoxName", "Fleet Inc");
				host.Click("buttonNew");
				host.Select("listViewItems", "Fleet Inc");
				host.OnDialog = d => RefFormHost.Fill(d, "comboBoxState", "MA");
				host.Click("buttonDetails");
				Assert.Equal("MA", AccountingDb.Scalar("select State from Customer where Name = 'Fleet Inc'"));
				host.Click("buttonDelete");
				Assert.Equal(new[] { "Joe's Garage" }, host.Rows("listViewItems"));
			}

			// A Customer object is supplied up front; after Select, its Email holds the stored
			// value.
			frmRefCustomerList picker = new frmRefCustomerList { SelectMode = true, TheCustomer = new Customer() };
			using (RefFormHost host = new RefFormHost(picker))
			{
				host.Select("listViewItems", "Joe's Garage");
				host.Click("buttonSelect");
				Assert.Equal(DialogResult.OK, picker.DialogResult);
				Assert.Equal("joe@example.com", picker.TheCustomer.Email);
			}
		}
	}
}
