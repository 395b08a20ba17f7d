/*
 * Starts the client, selects the second tab and clicks its three tool buttons. It then waits until
 * three shell calls are recorded and compares them with the expected commands.
 */
using System.Linq;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>C19: the Tools tab opens Computer Management, the network connections and FD's cut log folder (the shell stand-ins).</summary>
	[Collection("WinForms")]
	public class EmergencyToolTests
	{
		[Fact]
		public void ToolButtons_OpenTheWindowsTools()
		{
			ClientRun.Deploy();

			new ClientRun()
				.Ignore()
				.WithMainWindow(form => form.Visible, form =>
				{
					ClientRun.Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
					// The recorded calls are sorted before the comparison, so the click order need
					// not match the expected list.
					foreach (string button in new[] { "buttonCmpMgmt", "buttonNetwork", "buttonFDCutlog" })
					{
						ClientRun.Field<Button>(form, button).PerformClick();
					}
				})
				.When(() => ClientRun.ShellCalls.Length == 3, () => Assert.Equal(new[]
				{
					"control.exe netconnections",
					"explorer.exe " + FDFolders.FDProCutLogPath,
					"mmc compmgmt.msc"
				}, ClientRun.ShellCalls.OrderBy(c => c)))
				.Exit()
				.Main();
		}
	}
}
