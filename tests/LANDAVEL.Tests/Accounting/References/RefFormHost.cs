using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace LANDAVEL.Tests.Accounting.References
{
	/// <summary>
	/// A reference list or dialog of Accounting shown modeless as its opener would show it, with a guard that answers
	/// every modal dialog or box it opens: OnDialog fills the dialog as the user would, then OK (or Yes) is clicked,
	/// or the dialog is closed; so none stays open.
	/// </summary>
	internal sealed class RefFormHost : IDisposable
	{
		/// <summary>
		/// A WinForms timer keeps ticking inside the nested message loop of ShowDialog, so it can
		/// answer the dialog that a click is blocked on.
		/// </summary>
		private readonly System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 100 };

		/// <summary>
		/// A dialog stays in OpenForms until its posted click closes it. Without this set, a later
		/// tick would answer it again.
		/// </summary>
		private readonly HashSet<Form> answering = new HashSet<Form>();

		public RefFormHost(Form form)
		{
			this.Form = form;
			this.guard.Tick += (sender, e) => Answer();
			this.guard.Start();
			form.Show();
			// Lets the form finish its load, and its timerForm when it has one, before the test
			// reads its lists.
			Pump();
		}

		public Form Form { get; private set; }

		/// <summary>Captions of the modal dialogs and boxes answered, in order.</summary>
		public List<string> Answered { get; } = new List<string>();

		/// <summary>What the user does in the next modal dialog before OK (then forgotten).</summary>
		public Action<Form> OnDialog { get; set; }

		/// <summary>A field of the form (or of a base class) by its designer name.</summary>
		public static T Get<T>(object form, string name)
		{
			// GetField does not return private fields declared on a base class, hence the walk up
			// the base types.
			for (Type type = form.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (field != null)
					return (T)field.GetValue(form);
			}
			throw new MissingFieldException(form.GetType().Name, name);
		}

		public T Get<T>(string name)
		{
			return Get<T>(this.Form, name);
		}

		/// <summary>Clicks the button as the user does, then lets the list reload.</summary>
		public void Click(string buttonName)
		{
			Get<Button>(buttonName).PerformClick();
			Pump();
		}

		public void Type(string textBoxName, string text)
		{
			Get<TextBox>(textBoxName).Text = text;
			Pump();
		}

		public void Check(string checkBoxName, bool isChecked)
		{
			Get<CheckBox>(checkBoxName).Checked = isChecked;
			Pump();
		}

		/// <summary>The first column of the list's rows, in order.</summary>
		public string[] Rows(string listViewName)
		{
			return Get<ListView>(listViewName).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		/// <summary>Selects the row whose first column is text.</summary>
		public void Select(string listViewName, string text)
		{
			ListView list = Get<ListView>(listViewName);
			foreach (ListViewItem item in list.Items)
				item.Selected = item.Text == text;
			// as a mouse click on the row does (some lists enable Details/Delete on Click)
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
			Pump();
		}

		/// <summary>Runs the window's messages until its wait timer (timerForm, when it has one) has done its load.</summary>
		public void Pump()
		{
			FieldInfo timer = this.Form.GetType().GetField("timerForm", BindingFlags.NonPublic | BindingFlags.Instance);
			for (int i = 0; i < 100; i++)
			{
				Application.DoEvents();
				Thread.Sleep(10);
				// At least 7 rounds (about 70 ms) run even without a timerForm. At most 100 rounds
				// (about a second) wait for it to stop.
				if (i > 5 && (timer == null || !((System.Windows.Forms.Timer)timer.GetValue(this.Form)).Enabled))
					break;
			}
			// One more round handles the messages posted by the last load.
			Application.DoEvents();
		}

		/// <summary>Sets the named text box, combo box, numeric box or check box of a dialog.</summary>
		public static void Fill(Form dialog, string name, object value)
		{
			Control control = Get<Control>(dialog, name);
			// The value must suit the control: a number for a numeric box, a bool for a check box,
			// a string otherwise. Any other value throws on the cast.
			if (control is NumericUpDown) ((NumericUpDown)control).Value = Convert.ToDecimal(value);
			else if (control is CheckBox) ((CheckBox)control).Checked = (bool)value;
			else control.Text = (string)value;
		}

		private void Answer()
		{
			foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != this.Form && f.Modal && !this.answering.Contains(f)).ToList())
			{
				this.answering.Add(dialog);
				this.Answered.Add(dialog.Text);
				// OnDialog is taken and cleared before it runs, so it applies to one dialog only.
				// A further box, such as a refused entry, just gets OK.
				Action<Form> onDialog = this.OnDialog;
				this.OnDialog = null;
				onDialog?.Invoke(dialog);
				// OK is tried before Yes. A dialog with neither is only closed.
				Button ok = Find(dialog, "OK") ?? Find(dialog, "Yes");
				// after this tick: a box the click opens (a refused entry) is then answered by the next ticks
				dialog.BeginInvoke((MethodInvoker)delegate
				{
					if (ok != null)
						ok.PerformClick();
					// Closes what the click left open, such as a dialog that refused its OK.
					if (!dialog.IsDisposed && dialog.Visible)
						dialog.Close();
				});
			}
		}

		private static Button Find(Control parent, string text)
		{
			foreach (Control child in parent.Controls)
			{
				// Ampersands are removed so that "&OK" matches "OK". Hidden buttons are skipped,
				// and nested containers are searched.
				Button found = child is Button && child.Visible && child.Text.Replace("&", "") == text ? (Button)child : Find(child, text);
				if (found != null)
					return found;
			}
			return null;
		}

		public void Dispose()
		{
			// The guard stops first so that no tick answers dialogs while the form closes.
			this.guard.Stop();
			this.guard.Dispose();
			this.Form.Close();
			this.Form.Dispose();
			Application.DoEvents();
		}
	}
}
