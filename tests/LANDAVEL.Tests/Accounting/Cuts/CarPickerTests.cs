/*
 * Checks the make, model and year pickers against a client DB seeded by CutLogDb.Fresh, and two
 * controls built on the same data. MakeModelYear offers the makes with a blank entry, and
 * VehicleOptions reads a car from a cut title and hands back what its boxes show. Each list loads
 * on a timer tick, so forms are shown and pumped before their items are read.
 */
using System.Linq;
using System.Windows.Forms;
using Accounting;
using Accounting.ClassLibrary;
using Accounting.Controls;
using Xunit;

namespace LANDAVEL.Tests.Accounting
{
	/// <summary>
	/// Car make / model / year pickers (J9-J11) on the client DB, and the controls that open them: MakeModelYear
	/// (quick search) and VehicleOptions (quick accounting).
	/// </summary>
	[Collection("WinForms")]
	public class CarPickerTests
	{
		/// <summary>
		/// Shows and pumps the form, selects the item with the given text and runs the select
		/// handler by reflection. It then asserts that the dialog closed with OK and returns the
		/// picked item.
		/// </summary>
		private static ListViewItem Pick(Form frm, string list, string text)
		{
			frm.Show();
			CutLogDb.Pump();
			ListView listView = CutLogDb.Field<ListView>(frm, list);
			ListViewItem item = listView.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == text);
			Assert.NotNull(item);
			item.Selected = true;
			CutLogDb.Call(frm, "buttonSelect_Click", null, null);
			Assert.Equal(DialogResult.OK, frm.DialogResult);
			return item;
		}

		[Fact]
		public void Pickers_ListTheActiveCarsOfTheClientDb_AndReturnThePick()
		{
			// The seed has Ford and Honda active and Trabant inactive. The make list is expected
			// to hold only the two active ones, sorted here because list order is not fixed.
			CutLogDb.Fresh("boss");

			using (frmCarMakeList frm = new frmCarMakeList { SelectMode = true })
			{
				Pick(frm, "listViewCarMake", "Honda");
				Assert.Equal(new[] { "Ford", "Honda" }, CutLogDb.Field<ListView>(frm, "listViewCarMake").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
				Assert.Equal("Honda", frm.TheCarMake.Name);
			}
			// MakeFilter "Ford" limits the models to Focus and Fiesta, leaving out Honda's Civic.
			using (frmCarModelList frm = new frmCarModelList { SelectMode = true, MakeFilter = "Ford" })
			{
				Pick(frm, "listViewCarModel", "Fiesta");
				Assert.Equal(new[] { "Fiesta", "Focus" }, CutLogDb.Field<ListView>(frm, "listViewCarModel").Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
				Assert.Equal("Fiesta", frm.TheCarModel.Name);
			}
			using (frmCarYearList frm = new frmCarYearList { SelectMode = true })
			{
				Pick(frm, "listViewCarYear", "2014");
				Assert.Equal(2014, frm.TheCarYear.Name);
			}
		}

		[Fact]
		public void MakeModelYear_ListsTheMakes_AnyWhenNoneChosen()
		{
			CutLogDb.Fresh("boss");
			using (Form host = new Form())
			{
				MakeModelYear control = new MakeModelYear();
				host.Controls.Add(control);
				host.Show();
				control.Fill();
				ComboBox makes = CutLogDb.Field<ComboBox>(control, "comboBoxMake");
				// The first combo item is blank. With nothing chosen, Make, Model and Year each
				// return "%"; choosing index 1 gives "Ford".
				Assert.Equal(new[] { "", "Ford", "Honda" }, makes.Items.Cast<string>());
				Assert.Equal(new[] { "%", "%", "%" }, new[] { control.Make, control.Model, control.Year });
				makes.SelectedIndex = 1;
				Assert.Equal("Ford", control.Make);
			}
		}

		[Fact]
		public void VehicleOptions_TakesTheCarFromTheCutTitle_AndHoldsWhatTheBoxesShow()
		{
			using (Form host = new Form())
			{
				VehicleOptions control = new VehicleOptions();
				host.Controls.Add(control);
				host.Show();
				control.VIN = "1FADP3K2XEL000001";
				control.SearchPattern = "Ford_Focus_SE_2014_[S]_(A1)";
				// RefreshVehicle splits SearchPattern into the make, model and year boxes, so a
				// title like Ford_Focus_SE_2014 yields Ford, Focus and 2014.
				control.RefreshVehicle();
				Assert.Equal(new[] { "Ford", "Focus", "2014" }, new[] { control.textBoxMake.Text, control.textBoxModel.Text, control.textBoxYear.Text });

				// VehicleInstance is expected to read the boxes at the time it is called, so this
				// edited model shows up in it. Make, year and VIN keep their earlier values.
				control.textBoxModel.Text = "Fiesta";
				var vehicle = control.VehicleInstance;
				Assert.Equal("Ford", vehicle.Make.Name);
				Assert.Equal("Fiesta", vehicle.Model.Name);
				Assert.Equal(2014, vehicle.Year);
				Assert.Equal("1FADP3K2XEL000001", vehicle.Vin);
			}
		}
	}
}
