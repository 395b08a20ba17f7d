using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>C18: chat, profile and video tutorials open in the default browser (here explorer.exe, which hands links on: its stand-in).</summary>
	[Collection("WinForms")]
	public class WebLinkTests
	{
		[Fact]
		public void Menus_OpenTheWebPages_InTheBrowser()
		{
			ClientRun.Deploy();

			new ClientRun()
				.Ignore()
				.WithMainWindow(form => form.Visible, form =>
				{
					foreach (string item in new[] { "chatToolStripMenuItem", "toolStripMenuItemProfile", "videoTutorialsToolStripMenuItem" })
					{
						ClientRun.Field<ToolStripMenuItem>(form, item).PerformClick();
					}
				})
				.When(() => ClientRun.ShellCalls.Length == 3, () => Assert.Equal(new[]
				{
					"explorer.exe http://127.0.0.1:8740/chat",
					"explorer.exe http://127.0.0.1:8740/profile",
					"explorer.exe https://www.vendor.example/knowledge-base/video-tutorials"
				}, ClientRun.ShellCalls.OrderBy(c => c)))
				.Exit()
				.Main();
		}
	}
}
