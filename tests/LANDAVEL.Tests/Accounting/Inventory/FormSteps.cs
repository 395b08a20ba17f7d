using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Xunit;

namespace LANDAVEL.Tests.Accounting.Inventory
{
	/// <summary>
	/// Shows a window modally on the test thread as a user would use it: each step waits for its condition on the open
	/// windows and then acts (posted, so that an action may open a modal window a later step answers). Fails when a step
	/// throws or the steps are not all done within 30 seconds (the windows are then closed).
	/// </summary>
	internal sealed class FormSteps
	{
		/// <summary>
		/// Steps run strictly in the order added; only the first step not yet run has its condition
		/// checked.
		/// </summary>
		private readonly List<KeyValuePair<Func<bool>, Action>> steps = new List<KeyValuePair<Func<bool>, Action>>();

		public FormSteps When(Func<bool> condition, Action action)
		{
			this.steps.Add(new KeyValuePair<Func<bool>, Action>(condition, action));
			return this;
		}

		public void ShowDialog(Form form)
		{
			int next = 0;
			// Set while a step's action is posted and not yet started, so the same step is not
			// posted twice by a later tick.
			bool busy = false;
			Exception failure = null;
			DateTime deadline = DateTime.Now.AddSeconds(30);
			using (Timer timer = new Timer { Interval = 100 })
			{
				timer.Tick += (sender, e) =>
				{
					// On a failure or at the deadline the windows are closed newest first, so a
					// modal child goes before the window that opened it; a message box is answered
					// with its first button instead of closed.
					if (failure != null || DateTime.Now > deadline)
					{
						timer.Stop();
						// The list is copied first because closing a window changes
						// Application.OpenForms.
						foreach (Form open in Application.OpenForms.Cast<Form>().Reverse().ToList())
						{
							if (open.GetType().Name == "MessageBoxForm")
								open.Controls.OfType<Button>().First().PerformClick();
							else
								open.Close();
						}
					}
					else if (!busy && next < this.steps.Count && Holds(this.steps[next].Key))
					{
						busy = true;
						Action action = this.steps[next++].Value;
						form.BeginInvoke(new Action(() =>
						{
							// Cleared before the action runs, so when the action opens a modal
							// window, the ticks raised inside that window's loop can run the later
							// steps that answer it.
							busy = false;
							try { action(); }
							catch (Exception ex) { failure = failure ?? ex; }
						}));
					}
				};
				timer.Start();
				form.ShowDialog();
			}
			if (failure != null)
				throw new Exception("A step failed", failure);
			// The dialog may close before every step ran, for example when a step closes it early;
			// that is a failure too.
			Assert.True(next == this.steps.Count, string.Format("only {0} of {1} steps ran", next, this.steps.Count));
		}

		private static bool Holds(Func<bool> condition)
		{
			// A condition that throws, such as reading a field of a window not open yet, counts as
			// not holding, so conditions need no null checks.
			try { return condition(); }
			catch (Exception) { return false; }
		}

		/// <summary>The open (visible) window of this type, null when there is none.</summary>
		public static T Open<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
		}

		/// <summary>The open message box, null when there is none.</summary>
		public static Form OpenMessageBox
		{
			get { return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm"); }
		}

		/// <summary>Answers the open message box with its button of that text.</summary>
		public static void Answer(string button)
		{
			OpenMessageBox.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
		}

		public static T Field<T>(object owner, string name)
		{
			// The field is read by name, public or not; an unknown name makes GetField return null
			// and the call throw.
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
		}

		/// <summary>Runs the window's own handler.</summary>
		public static void Handler(object owner, string name)
		{
			// The handler gets the window itself as sender and EventArgs.Empty, so it must take
			// (object, EventArgs).
			owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, new object[] { owner, EventArgs.Empty });
		}

		/// <summary>The control of a window that has no field for it, by its text.</summary>
		public static T Control<T>(Form form, string text) where T : Control
		{
			return All(form).OfType<T>().First(c => c.Text == text);
		}

		/// <summary>
		/// Depth first, each control before its children.
		/// </summary>
		public static IEnumerable<Control> All(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in All(child))
					yield return grandChild;
			}
		}
	}
}
