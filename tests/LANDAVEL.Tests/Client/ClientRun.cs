using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Landavel.Client.Console;
using LANDAVEL.Client.Config;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using ValsaVex.Core;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>
	/// Runs the client's Program.Main on the test thread, on the tests' root (bin/tests/root), as a user would: each step
	/// waits for its condition on the open windows and then acts (through the posted message queue, so that an action
	/// may open a modal window that a later step answers). A run that does not end within a minute is ended and fails.
	/// </summary>
	internal sealed class ClientRun
	{
		/// <summary>
		/// Main and Program+Parameters are not public, so they are reached by reflection through
		/// this assembly.
		/// </summary>
		private static readonly Assembly Client = typeof(Landavel.Client.Console.FormMain).Assembly;
		private readonly List<KeyValuePair<Func<bool>, Action>> steps = new List<KeyValuePair<Func<bool>, Action>>();
		private int next;
		/// <summary>
		/// Main windows seen during a run. Their watcher and tray icon are disposed when the run
		/// ends.
		/// </summary>
		private static readonly List<FormMain> mainWindows = new List<FormMain>();

		/// <summary>The shell stand-ins (stubs/shell) record here what the client asked them to open.</summary>
		public static readonly string ShellLog = Path.Combine(Path.GetTempPath(), "landavel-tests-shell.log");

		static ClientRun()
		{
			string repository = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", ".."));
			// Put first in PATH, so the commands the client starts resolve to the scripts in
			// stubs/shell, which write to ShellLog.
			Environment.SetEnvironmentVariable("PATH", Path.Combine(repository, "stubs", "shell") + ":" + Environment.GetEnvironmentVariable("PATH"));
			Environment.SetEnvironmentVariable("SHELL_STUBS_LOG", ShellLog);
			// FilmDesign installed: its stand-in, built into bin/root/FDPro
			Directory.CreateDirectory(FDFolders.FDProPath);
			// Overwritten every time so that the copy matches the built program.
			File.Copy(Path.Combine(repository, "bin", "root", "FDPro", FDFolders.FDProExeFilename), Path.Combine(FDFolders.FDProPath, FDFolders.FDProExeFilename), true);
		}

		public ClientRun When(Func<bool> condition, Action action)
		{
			this.steps.Add(new KeyValuePair<Func<bool>, Action>(condition, action));
			return this;
		}

		/// <summary>Goes on from the start-up check with Ignore.</summary>
		public ClientRun Ignore()
		{
			// Acts only when the start-up window is open. If it never opens, this step waits until
			// the deadline.
			return this.When(() => Open<FormPreLounch>() != null, () => Field<Button>(Open<FormPreLounch>(), "buttonIgnore").PerformClick());
		}

		/// <summary>Waits for the main window (shown, or hidden in the tray), then acts.</summary>
		public ClientRun WithMainWindow(Func<FormMain, bool> condition, Action<FormMain> action)
		{
			// Only a main window with a handle counts, so one created but not yet shown is not
			// acted on.
			return this.When(() => MainWindow != null && condition(MainWindow), () => action(MainWindow));
		}

		/// <summary>Exit from the menu, confirmed.</summary>
		public ClientRun Exit()
		{
			return this.WithMainWindow(form => true, form => Field<ToolStripMenuItem>(form, "exitToolStripMenuItem1").PerformClick())
				.When(() => MessageBox != null, () => Answer("Yes", "Are you sure to exit?"));
		}

		/// <summary>
		/// Runs Main(args) until it returns, on a thread of its own (which holds the client's single-instance mutex until it
		/// ends); asserts that every step ran and none failed. A failed or late run is ended by closing its windows.
		/// </summary>
		public void Main(params string[] args)
		{
			// Parameters are static and survive between runs in one process. Bool, string and enum
			// fields are reset to false, empty and the zero value, so one test's arguments do not
			// leak into the next.
			foreach (FieldInfo field in Client.GetType("Landavel.Client.Console.Program+Parameters").GetFields(BindingFlags.Static | BindingFlags.Public))
			{
				if (field.FieldType == typeof(bool) || field.FieldType == typeof(string) || field.FieldType.IsEnum)
				{
					field.SetValue(null, field.FieldType == typeof(string) ? string.Empty : Activator.CreateInstance(field.FieldType));
				}
			}
			// Cleared so that ShellCalls holds only this run's calls.
			File.Delete(ShellLog);
			Exception failure = null;
			var thread = new Thread(() =>
			{
				var invoker = new Control();
				// The handle is created now so BeginInvoke can post to this thread before Main
				// opens any window.
				invoker.CreateControl();
				// Mono's WindowsFormsSynchronizationContext posts (BackgroundWorker's callbacks) through one control of the process's first UI thread; each run is a process of its own
				FieldInfo postControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
				object firstPostControl = postControl.GetValue(null);
				// The original control is put back in finally.
				postControl.SetValue(null, invoker);
				var timer = new Timer { Interval = 250 };
				// One minute for the whole run. After that, every window is closed, which makes
				// Main return.
				DateTime deadline = DateTime.Now.AddMinutes(1);
				bool busy = false;
				timer.Tick += (sender, e) =>
				{
					if (failure != null || DateTime.Now > deadline)
					{
						CloseAll();
					}
					else if (!busy && this.next < this.steps.Count && Holds(this.steps[this.next].Key))
					{
						busy = true;
						Action action = this.steps[this.next++].Value;
						// Posted rather than run inside the tick, so an action that opens a modal
						// window hands control back to the message loop and a later step can
						// answer it.
						invoker.BeginInvoke(new Action(() =>
						{
							busy = false;
							try
							{
								action();
							}
							catch (Exception ex)
							{
								// Only the first failure is kept. It ends the run at the next
								// tick.
								failure = failure ?? ex;
							}
						}));
					}
				};
				timer.Start();
				try
				{
					// Main is private and static. The argument array is passed as its single
					// parameter.
					Client.GetType("Landavel.Client.Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
				}
				catch (TargetInvocationException ex)
				{
					// An exception from Main arrives wrapped, and the inner one is reported unless
					// an action failed first.
					failure = failure ?? ex.InnerException;
				}
				finally
				{
					timer.Dispose();
					postControl.SetValue(null, firstPostControl);
					invoker.Dispose();
					// what ends with the client's process: the main window's watcher of WatchUp, its tray icon (disposed on its thread)
					foreach (FormMain form in mainWindows)
					{
						Field<FileSystemWatcher>(form, "eventFolderWatcher").Dispose();
						Field<NotifyIcon>(form, "notifyIcon1").Dispose();
					}
					mainWindows.Clear();
				}
			});
			// WinForms windows need a single-threaded apartment.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (failure != null)
			{
				// Rethrown on the test thread with its original stack trace.
				ExceptionDispatchInfo.Capture(failure).Throw();
			}
			// A run that ends, or is ended, with steps left fails here, naming the first step not
			// run (counting from 1).
			Assert.True(this.next == this.steps.Count, string.Format("The run stopped before step {0} of {1}", this.next + 1, this.steps.Count));
		}

		/// <summary>Closes the run's windows: message boxes with their first button, the main window without asking.</summary>
		private static void CloseAll()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				// A message box is closed on its own with its first button, and the rest wait for
				// the next tick, since the click may change the open forms.
				if (form.GetType().Name == "MessageBoxForm")
				{
					form.Controls.OfType<Button>().First().PerformClick();
					return;
				}
				if (form is FormMain)
				{
					// Without these, the main window would hide in the tray or ask before exiting,
					// and Main would not return.
					SetField(form, "CLOSE_TO_TRAY", false);
					SetField(form, "ASK_BEFORE_EXIT", false);
				}
				form.Close();
			}
		}

		/// <summary>A condition that cannot be read yet (a file being written) does not hold.</summary>
		private static bool Holds(Func<bool> condition)
		{
			try
			{
				return condition();
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static IEnumerable<Form> OpenForms
		{
			// Only visible forms count, so Open and MessageBox do not find hidden ones such as the
			// main window in the tray.
			get { return Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList(); }
		}

		/// <summary>The client's main window, shown or hidden (in the tray).</summary>
		public static FormMain MainWindow
		{
			get
			{
				// Recorded on first sight so that its watcher and tray icon can be disposed after
				// the run.
				FormMain form = Application.OpenForms.OfType<FormMain>().FirstOrDefault(f => f.IsHandleCreated);
				if (form != null && !mainWindows.Contains(form))
				{
					mainWindows.Add(form);
				}
				return form;
			}
		}

		public static T Open<T>() where T : Form
		{
			return OpenForms.OfType<T>().FirstOrDefault();
		}

		/// <summary>The open message box, null when there is none.</summary>
		public static Form MessageBox
		{
			get { return OpenForms.FirstOrDefault(f => f.GetType().Name == "MessageBoxForm"); }
		}

		/// <summary>Answers the open message box with its button of that text, after checking its text.</summary>
		public static void Answer(string button, string expectedText = null)
		{
			Form box = MessageBox;
			if (expectedText != null)
			{
				// msgbox_text is a private field of Mono's box form.
				Assert.Contains(expectedText, Field<string>(box, "msgbox_text"));
			}
			// Throws when no button of the box has that text.
			box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
		}

		public static T Field<T>(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
				{
					return (T)field.GetValue(owner);
				}
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		public static void SetField(object owner, string name, object value)
		{
			// Unlike Field, this searches only the type's own fields, not those of base classes.
			owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);
		}

		/// <summary>The button (or check box) of the action in the open FormPreLounch.</summary>
		public static Control ActionControl(Landavel.Client.Console.Model.ActionType type)
		{
			return Field<FlowLayoutPanel>(Open<FormPreLounch>(), "flowLayoutPanelBlocks").Controls.Cast<Control>()
				.SelectMany(block => Field<FlowLayoutPanel>(block, "flowLayoutPanelActions").Controls.Cast<Control>())
				.First(c => c.Tag is Landavel.Client.Console.Model.Action && ((Landavel.Client.Console.Model.Action)c.Tag).ActionType == type);
		}

		/// <summary>A registered customer (licence 1234-5678 of bob) whose licence file FD holds, expiring in that many days.</summary>
		public static void Register(int expiresInDays, string billingPlan)
		{
			// ExpDate is written in local time and LastSyncDateUTC in UTC, both as "yyyy-MM-dd
			// HH:mm:ss". A null billing plan is stored as NULL, any other value quoted.
			Sql(LANDAVELClientFolders.REGDB_FILENAME, string.Format("DELETE FROM Customer; INSERT INTO Customer (CDKey, Username, ExpDate, BillingPlan) VALUES ('1234-5678', 'bob', '{0:yyyy-MM-dd HH:mm:ss}', {1}); DELETE FROM ClientSync; INSERT INTO ClientSync (LastSyncDateUTC) VALUES ('{2:yyyy-MM-dd HH:mm:ss}')",
				DateTime.Now.AddDays(expiresInDays), billingPlan == null ? "NULL" : "'" + billingPlan + "'", DateTime.UtcNow));
			Directory.CreateDirectory(FDFolders.ObtainFDLicFolderPath());
			File.WriteAllText(Path.Combine(FDFolders.ObtainFDLicFolderPath(), LANDAVELClientFolders.CLIENTDATA_LICFILENAME), "licence");
		}

		public static void Unregister()
		{
			Sql(LANDAVELClientFolders.REGDB_FILENAME, "DELETE FROM Customer; DELETE FROM ClientSync");
			File.Delete(Path.Combine(FDFolders.ObtainFDLicFolderPath(), LANDAVELClientFolders.CLIENTDATA_LICFILENAME));
		}

		/// <summary>The lines the shell stand-ins recorded, without their time.</summary>
		public static string[] ShellCalls
		{
			// The first 20 characters of each line are the time and are cut off. A line shorter
			// than that throws.
			get { return File.Exists(ShellLog) ? File.ReadAllLines(ShellLog).Select(l => l.Substring(20)).ToArray() : new string[0]; }
		}

		/// <summary>A root without the client's databases (the first run deploys them) and without FD's cut log.</summary>
		public static void RemoveDeployment()
		{
			foreach (string database in new[] { LANDAVELClientFolders.REGDB_FILENAME, LANDAVELClientFolders.CLIENTDB_FILENAME, LANDAVELClientFolders.CUTLOGDB_FILENAME })
			{
				File.Delete(Path.Combine(LANDAVELClientFolders.ClientDataPath, database));
			}
			if (Directory.Exists(FDFolders.FDProCutLogPath))
			{
				Directory.Delete(FDFolders.FDProCutLogPath, true);
			}
		}

		/// <summary>The client's databases and FD's cut log, deployed as the first run does when they are missing.</summary>
		public static void Deploy()
		{
			// Offline mode, which deploys the databases when they are missing. The run must report
			// success.
			Assert.True(new PatchController(UpdateModes.offline, null, true).Run());
		}

		/// <summary>Runs SQL on one of the client's databases (ClientDataPath) or on a database file (SQLite files under the OleDb replacement).</summary>
		public static object Sql(string database, string sql)
		{
			using (var connection = new SqliteConnection("Data Source=" + Path.Combine(LANDAVELClientFolders.ClientDataPath, database)))
			{
				connection.Open();
				using (var command = new SqliteCommand(sql, connection))
				{
					return command.ExecuteScalar();
				}
			}
		}

		/// <summary>Points the configuration beside the tests (clientconfig.json, read by Main) at this server until disposed.</summary>
		public static IDisposable UseServer(string url)
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ClientConfigurationHelper.CONFIGURATION_FILENAME);
			string text = File.ReadAllText(file);
			JObject configurations = JObject.Parse(text);
			// Only the ServerURL of the Default configuration changes. The other configurations
			// are kept.
			configurations["Configurations"][(string)configurations["Default"]]["ServerURL"] = url;
			File.WriteAllText(file, configurations.ToString());
			// On dispose the text is written back exactly as it was read.
			return new Restore(() => File.WriteAllText(file, text));
		}

		private sealed class Restore : IDisposable
		{
			private readonly Action restore;

			public Restore(Action restore)
			{
				this.restore = restore;
			}

			public void Dispose()
			{
				this.restore();
			}
		}
	}
}
