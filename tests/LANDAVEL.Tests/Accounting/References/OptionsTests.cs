/*
 * Saves one user's price settings and paths through frmOptions and reads them back with Options. A
 * different user reads zero CutDays. Saving the same user again changes the value while
 * OptionsSettings keeps a single row.
 */
using System;
using Accounting;
using Accounting.ClassLibrary;
using Xunit;

namespace LANDAVEL.Tests.Accounting.References
{
	/// <summary>The options window: the user's price settings (a row of his own) and the shared paths, kept.</summary>
	[Collection("WinForms")]
	public class OptionsTests
	{
		[Fact]
		public void Options_StoresTheUsersSettings_AndThePaths()
		{
			AccountingDb.Fresh();
			frmOptions frm = new frmOptions("ann");
			using (RefFormHost host = new RefFormHost(frm))
			{
				// Values are set on the form itself; no modal dialog is involved, so OnDialog is
				// left unset.
				RefFormHost.Fill(frm, "numericUpDownLaborRate", 45);
				RefFormHost.Fill(frm, "numericUpDownCutDays", 14);
				RefFormHost.Fill(frm, "textBoxCutlogPath", "/tmp/cutlog.mdb");
				host.Click("buttonOK");
			}
			Options ann = new Options("ann");
			ann.LoadOptions();
			Assert.Equal(45, ann.LaborRate);
			Assert.Equal(14, ann.CutDays);
			Assert.Equal("/tmp/cutlog.mdb", ann.CutlogPath);
			Options bob = new Options("bob");
			// Another user has no stored settings, so CutDays reads 0.
			bob.LoadOptionsSettings();
			Assert.Equal(0, bob.CutDays);

			frm = new frmOptions("ann");
			using (RefFormHost host = new RefFormHost(frm))
			{
				// The reopened form shows the stored 45, proving that it loads the saved settings.
				Assert.Equal(45, RefFormHost.Get<System.Windows.Forms.NumericUpDown>(frm, "numericUpDownLaborRate").Value);
				RefFormHost.Fill(frm, "numericUpDownLaborRate", 50);
				host.Click("buttonOK");
			}
			ann.LoadOptions();
			Assert.Equal(50, ann.LaborRate);
			// The second save updated the user's row instead of adding one.
			Assert.Equal(1, Convert.ToInt32(AccountingDb.Scalar("select count(*) from OptionsSettings")));
		}
	}
}
