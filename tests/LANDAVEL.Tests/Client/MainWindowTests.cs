using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>C7: the main window's title and tray icon; closing it hides it in the tray, a click on the tray icon shows it; Exit asks first.</summary>
	[Collection("WinForms")]
	public class MainWindowTests
	{
		[Fact]
		public void MainWindow_ClosesToTheTray_AndExitsOnlyWhenConfirmed()
		{
			ClientRun.Deploy();

			new ClientRun()
				.Ignore()
				.WithMainWindow(form => form.Visible, form =>
				{
					Assert.Equal("LANDAVEL Client [1.0.0]", form.Text);
					Assert.Equal("LANDAVEL Client", ClientRun.Field<NotifyIcon>(form, "notifyIcon1").Text);
					// Closing hides the window in the tray instead of ending the client.
					form.Close();
				})
				.WithMainWindow(form => !form.Visible, form => form.GetType().GetMethod("notifyIcon1_MouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(form, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) }))
				.WithMainWindow(form => form.Visible, form => ClientRun.Field<ToolStripMenuItem>(form, "exitToolStripMenuItem1").PerformClick())
				.When(() => ClientRun.MessageBox != null, () => ClientRun.Answer("No", "Are you sure to exit?"))
				.WithMainWindow(form => form.Visible && ClientRun.MessageBox == null, form => { })
				.Exit()
				.Main();
		}
	}
}
