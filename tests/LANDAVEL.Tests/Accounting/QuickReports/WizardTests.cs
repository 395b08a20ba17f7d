/*
 * Drives FormWizard and frmVersionChanges modally on a freshly created database, reaching their
 * controls through FormSteps.Field and pushing buttons directly. The wizard tests select a pending
 * step and open its window. They then make that step's data exist: an inserted Labor row, or
 * company fields and a logo file filled in frmOptions. Finally they wait for the step's row to
 * read Completed before closing the wizard. The version test compares the first label's text with
 * the version of the assembly that holds frmVersionChanges.
 */
using System.Linq;
using System.Windows.Forms;
using Accounting;
using LANDAVEL.Tests.Accounting.Inventory;
using Xunit;

namespace LANDAVEL.Tests.Accounting.QuickReports
{
	/// <summary>
	/// The setup wizard (FormWizard) and the version window (frmVersionChanges) of frmMain's toolbar, opened directly
	/// on a fresh Accounting DB: the wizard lists WizardController's steps, Open shows the labor price list for the
	/// labor step, and the steps are checked again when it closes.
	/// </summary>
	[Collection("WinForms")]
	public class WizardTests
	{
		/// <summary>
		/// Returns every column of one list row as text, so a whole row (step name, status,
		/// reasons) is compared in one assertion.
		/// </summary>
		private static string[] Row(ListView list, int index)
		{
			return list.Items[index].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		[Fact]
		public void Wizard_ShowsTheSteps_AndOpensTheLaborPriceList()
		{
			CutLogDb.Fresh("boss");
			using (FormWizard frm = new FormWizard())
			{
				ListView steps = FormSteps.Field<ListView>(frm, "listViewSteps");
				new FormSteps()
					.When(() => steps.Items.Count == 3, () =>
					{
						// Row 1 is the labor step; its reason stays LaborPricesNotSet until a
						// Labor row exists.
						Assert.Equal(new[] { "LaborSettings", "Pending", "LaborPricesNotSet" }, Row(steps, 1));
						Assert.Equal(new[] { "Inventory", "Pending", "InventoryIsEmpty" }, Row(steps, 2));
						// Open acts on the selected row, so row 1 is selected before the click.
						steps.Items[1].Selected = true;
						FormSteps.Field<Button>(frm, "buttonOpen").PerformClick();
					})
					.When(() => FormSteps.Open<frmRefLaborList>() != null, () =>
					{
						// the price the user sets in the list
						AccountingDb.Execute("insert into Labor (Name, Hours, Price) values ('Install', 1, 60)");
						// Closing the list lets the wizard check its steps again; the last
						// condition waits for the list to be gone and for row 1 to read Completed.
						FormSteps.Open<frmRefLaborList>().Close();
					})
					.When(() => FormSteps.Open<frmRefLaborList>() == null && steps.Items.Count == 3 && Row(steps, 1)[1] == "Completed", () => frm.Close())
					.ShowDialog(frm);
			}
		}

		[Fact]
		public void Wizard_CompanyStep_IsCompletedByTheOptionsCompanyAndLogo()
		{
			CutLogDb.Fresh("boss");
			// GetTempFileName creates an empty file, so the logo path points at a file that
			// exists; it is deleted at the end of the test.
			string logo = System.IO.Path.GetTempFileName();
			using (FormWizard frm = new FormWizard())
			{
				ListView steps = FormSteps.Field<ListView>(frm, "listViewSteps");
				new FormSteps()
					.When(() => steps.Items.Count == 3, () =>
					{
						// Row 0 lists its three missing pieces separated by commas; all of them
						// are supplied in one pass through frmOptions.
						Assert.Equal(new[] { "CompanySettings", "Pending", "CompanyInfoIsMissing, ShippingInfoIsMissing, LogoIsMissing" }, Row(steps, 0));
						steps.Items[0].Selected = true;
						FormSteps.Field<Button>(frm, "buttonOpen").PerformClick();
					})
					.When(() => FormSteps.Open<frmOptions>() != null && FormSteps.Open<frmOptions>().Visible, () =>
					{
						frmOptions options = FormSteps.Open<frmOptions>();
						// The eight values go in order into the textBoxCompany array, one per box;
						// the empty seventh entry leaves that box blank.
						string[] company = { "Film Shop", "1 Main St", "Springfield", "IL", "62701", "555-1000", "", "Ann" };
						TextBox[] boxes = FormSteps.Field<TextBox[]>(options, "textBoxCompany");
						for (int i = 0; i < company.Length; i++) boxes[i].Text = company[i];
						FormSteps.Field<TextBox>(options, "textBoxLogoPath").Text = logo;
						FormSteps.Control<Button>(options, "OK").PerformClick();
					})
					.When(() => FormSteps.Open<frmOptions>() == null && steps.Items.Count == 3 && Row(steps, 0)[1] == "Completed", () => frm.Close())
					.ShowDialog(frm);
			}
			// Checks that OK stored the company row, matched by the city and zip typed above.
			Assert.Equal("Film Shop", AccountingDb.Scalar("select Name from OptionsCompany where City = 'Springfield' and Zip = '62701'"));
			System.IO.File.Delete(logo);
		}

		[Fact]
		public void VersionWindow_ShowsProgramAndDatabaseVersions()
		{
			AccountingDb.Fresh();
			using (frmVersionChanges frm = new frmVersionChanges())
			{
				string text = null;
				// The label is read while the window is visible, and the window is closed in the
				// same step so that ShowDialog returns.
				new FormSteps().When(() => frm.Visible, () => { text = FormSteps.All(frm).OfType<Label>().First().Text; frm.Close(); }).ShowDialog(frm);
				string version = typeof(frmVersionChanges).Assembly.GetName().Version.ToString();
				// Both lines are expected to carry the same version, the one of the assembly that
				// holds frmVersionChanges.
				Assert.Equal("LANDAVEL Accounting " + version + System.Environment.NewLine + "Database version " + version, text);
			}
		}
	}
}
