using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>C5: run=ts starts TechSupport (its stand-in) without deploying or checking, the client in the tray; so does the menu.</summary>
	[Collection("WinForms")]
	public class TechSupportTests
	{
		[Fact]
		public void RunTS_StartsTechSupport_WithoutDeployment()
		{
			// Without a deployment, the check below proves run=ts created no client database.
			ClientRun.RemoveDeployment();

			new ClientRun()
				.WithMainWindow(form => !form.Visible && ClientRun.ShellCalls.Contains("TechSupport.exe "), form =>
				{
					Assert.False(File.Exists(Path.Combine(LANDAVELClientFolders.ClientDataPath, LANDAVELClientFolders.CLIENTDB_FILENAME)));
					ClientRun.Field<ToolStripMenuItem>(form, "toolStripMenuItemLogMeIn").PerformClick();
				})
				.When(() => ClientRun.ShellCalls.Count(c => c == "TechSupport.exe ") == 2, () => { })
				.Exit()
				.Main("run=ts");
		}
	}
}
