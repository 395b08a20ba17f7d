/*
 * Checks that the IxvoTia dialogs store and restore the user's choices under the current user's
 * registry, and that the description dialog builds its text from the ticked parts. Each registry
 * test uses a GUID in its key or panel name, so no earlier run interferes. The message box test
 * deletes its values in finally, even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxvoTia;
using IxvoTia.Controls;
using Microsoft.Win32;
using TalneVan.Helpers;
using Xunit;

namespace LANDAVEL.Tests.IxvoTia
{
	/// <summary>
	/// The IxvoTia dialogs and controls (008) that remember the user's choices and build kit descriptions.
	/// They create windows: run under Xvfb.
	/// </summary>
	[Collection("WinForms")]
	public class IxvoTiaDialogTests
	{
		/// <summary>
		/// Depth-first search by exact type and text. A matching child is returned before its own
		/// children are searched, the first match wins, and null means no match.
		/// </summary>
		private static T Find<T>(Control parent, string text) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				if (child is T && child.Text == text)
				{
					return (T)child;
				}
				T found = Find<T>(child, text);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		[Fact]
		public void MessageBox_DontAskMeAgain_RemembersTheChoice()
		{
			// The "N" format gives 32 hex digits without dashes, so no stored choice can exist for
			// this key yet.
			string key = "Test" + Guid.NewGuid().ToString("N");
			DialogResult choice = DialogResult.Cancel;
			// With nothing stored, DontAsk returns false and resets the ref value from Cancel to
			// None.
			Assert.False(LANDAVELMessageBox.DontAsk(key, ref choice));
			Assert.Equal(DialogResult.None, choice);
			try
			{
				using (var box = new LANDAVELMessageBox("Delete the pattern?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, null, key))
				{
					box.Show();
					Find<CheckBox>(box, "Don't ask me again").Checked = true;
					Find<Button>(box, "Yes").PerformClick();
					// Clicking Yes must hide the box.
					Assert.False(box.Visible);
				}

				// After the ticked box and the Yes click, DontAsk returns true and hands back Yes.
				Assert.True(LANDAVELMessageBox.DontAsk(key, ref choice));
				Assert.Equal(DialogResult.Yes, choice);
			}
			finally
			{
				// Two values were written, the key itself and the key with "Choice" appended. Both
				// are removed.
				RegistryHelper.DeleteValue(Registry.CurrentUser, @"Software\LANDAVELSoftware\TalneVan\DontAsk", key);
				RegistryHelper.DeleteValue(Registry.CurrentUser, @"Software\LANDAVELSoftware\TalneVan\DontAsk", key + "Choice");
			}
		}

		[Fact]
		public void StateRecoverControl_RemembersRestoresAndClearsThePanelValues()
		{
			var panel = new StateRecoverControl { Name = "TestPanel" + Guid.NewGuid().ToString("N") };
			// The trailing space is kept here on purpose, because the restored value must come
			// back as "ACME" without it.
			var customer = new TextBox { Name = "textBoxCustomer", Text = "ACME " };
			var email = new CheckBox { Name = "checkBoxEmail", Checked = true };
			var days = new NumericUpDown { Name = "numericUpDownDays", Maximum = 100, Value = 30 };
			panel.Controls.AddRange(new Control[] { customer, email, days });

			panel.RememberChoice();
			customer.Text = string.Empty;
			email.Checked = false;
			days.Value = 1;
			panel.RestoreChoice();

			Assert.Equal("ACME", customer.Text);
			Assert.True(email.Checked);
			Assert.Equal(30, days.Value);

			// After ClearChoice, RestoreChoice must leave the current value alone, and the panel's
			// registry subkey must no longer exist.
			panel.ClearChoice();
			customer.Text = "Other";
			panel.RestoreChoice();

			Assert.Equal("Other", customer.Text);
			Assert.Null(Registry.CurrentUser.OpenSubKey(Path.Combine(panel.RootPath, panel.Name)));
		}

		[Fact]
		public void FormDescription_BuildsTheKitDescriptionFromTheTickedParts()
		{
			using (var form = new FormDescription("F", 24))
			{
				form.Show();
				Find<RadioButton>(form, "HFM").Checked = true;
				Find<CheckBox>(form, "HOOD").Checked = true;
				Find<CheckBox>(form, "FENDERS").Checked = true;
				Find<Button>(form, "OK").PerformClick();

				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.Equal("HFM", form.Description.Prefix);
				Assert.True(form.Description.Hood && form.Description.Fenders);
				Assert.False(form.Description.Mirrors);
				Assert.Equal(24, form.Description.RollWidth);
				// The text box must show the prefix, then the ticked parts in order, then the roll
				// width with an inch mark.
				Assert.Contains(form.Controls.OfType<TextBox>(), t => t.Text == "HFM HOOD FENDERS 24\"");
			}
		}
	}
}
