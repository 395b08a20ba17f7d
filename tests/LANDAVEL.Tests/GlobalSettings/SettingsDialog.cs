using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANDAVEL.Client.Framework;

namespace LANDAVEL.Tests.GlobalSettings
{
	/// <summary>
	/// FormGlobalSettings shown as its openers show it, with a guard that answers every modal box or dialog it opens
	/// (after OnDialog has had its say) with OK, or closes it, so that none stays open.
	/// </summary>
	internal sealed class SettingsDialog : IDisposable
	{
		/// <summary>
		/// A WinForms timer ticks on the UI thread, so it still fires while a modal dialog runs its
		/// own message loop and can answer it.
		/// </summary>
		private readonly Timer guard = new Timer { Interval = 200 };

		public SettingsDialog()
		{
			this.Form = new FormGlobalSettings();
			this.Form.Show();
			// Lets the form handle the messages of showing before a test reads or clicks its
			// controls.
			Application.DoEvents();
			this.guard.Tick += (sender, e) => Answer();
			this.guard.Start();
		}

		public FormGlobalSettings Form { get; private set; }

		/// <summary>Captions of the modal boxes and dialogs answered, in order.</summary>
		public List<string> Answered { get; } = new List<string>();

		/// <summary>What the user does in a modal dialog before OK.</summary>
		public Action<Form> OnDialog { get; set; }

		/// <summary>A control or component of the dialog by its designer name.</summary>
		public T Get<T>(string name)
		{
			return (T)typeof(FormGlobalSettings).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.Form);
		}

		/// <summary>Clicks the button or check box as the user does.</summary>
		public void Click(string controlName)
		{
			// Control.OnClick is protected, so it is invoked by reflection; check boxes get no
			// PerformClick of their own.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Control>(controlName), new object[] { EventArgs.Empty });
		}

		public void ClickToolbar(string buttonName)
		{
			Get<ToolStrip>("toolStrip1").Items[buttonName].PerformClick();
		}

		public void ClickAuthorsMenu(string itemName)
		{
			Get<DataGridView>("dataGridViewColoredAuthors").ContextMenuStrip.Items[itemName].PerformClick();
		}

		private void Answer()
		{
			// ToList takes a snapshot, because clicking OK or closing a dialog changes
			// Application.OpenForms during the loop.
			foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != this.Form && f.Modal).ToList())
			{
				this.Answered.Add(dialog.Text);
				this.OnDialog?.Invoke(dialog);
				Button ok = Find(dialog);
				if (ok != null)
				{
					ok.PerformClick();
				}
				else
				{
					dialog.Close();
				}
			}
		}

		private static Button Find(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				// Mnemonic ampersands are removed, so "&OK" also matches. The search is
				// depth-first and the first OK found wins.
				Button found = child is Button && child.Text.Replace("&", "") == "OK" ? (Button)child : Find(child);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public void Dispose()
		{
			// The timer is stopped first, so no tick runs while the form closes.
			this.guard.Dispose();
			this.Form.Close();
			this.Form.Dispose();
		}
	}
}
