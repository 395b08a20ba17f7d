using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Tests.WebServer;
using Landavel.Client.Console;
using Microsoft.Win32;
using TalneVan.Helpers;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>
	/// C4: before run=fd starts FilmDesign, the broadcast messages of the server stand-in are shown in FormStartupBanner, the next
	/// one of the rotation each time; a link of the message opens in the default browser (explorer.exe's stand-in) and closes the
	/// banner. Mono's WebBrowser has no engine: it renders nothing and raises no events, so the test raises the link's event.
	/// </summary>
	[Collection("WinForms")]
	public class StartupBannerTests : IClassFixture<WebServerFixture>
	{
		private readonly WebServerFixture server;

		public StartupBannerTests(WebServerFixture server)
		{
			this.server = server;
		}

		/// <summary>
		/// Writes one message file for the server to serve, due five days ahead and posted now,
		/// both as Windows file times.
		/// </summary>
		private void Message(string name, string body)
		{
			Directory.CreateDirectory(Path.Combine(this.server.Folder, "messages"));
			File.WriteAllText(Path.Combine(this.server.Folder, "messages", name), string.Format(
				"{{\"messageID\":\"{0}\",\"header\":\"{1}\",\"body\":\"{2}\",\"dueDateInt\":{3},\"datePostedInt\":{4},\"approved\":true,\"isStartupBanner\":true}}",
				Guid.NewGuid(), name, body, DateTime.Now.AddDays(5).ToFileTime(), DateTime.Now.ToFileTime()));
		}

		[Fact]
		public void RunFD_ShowsTheNextBroadcastMessage_ItsLinkOpensInTheBrowser_ThenFilmDesignStarts()
		{
			ClientRun.Deploy();
			// Empties the local broadcast messages so the two files below are the whole rotation.
			ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "DELETE FROM BroadcastMessages");
			this.Message("1.json", "<p>New patterns are out</p>");
			this.Message("2.json", "<p>Read <a href='http://127.0.0.1:1/news'>the news</a></p>");
			// Index 0 was shown last, so this start must pick message 1 and store 1 back.
			RegistryHelper.WriteKey(Registry.CurrentUser, "Software\\LANDAVELSoftware", "LastBroadcastMsgIndex", 0);
			string cutLog = Path.Combine(FDFolders.FDProCutLogPath, FDFolders.CUTLOGFILENAME);
			// Cuts before the run; FilmDesign's start shows up as exactly one more cut.
			long cuts = Convert.ToInt64(ClientRun.Sql(cutLog, "SELECT COUNT(*) FROM Cuts"));

			using (ClientRun.UseServer(this.server.Url))
			{
				new ClientRun()
					.Ignore()
					.When(() => ClientRun.Open<FormStartupBanner>() != null, () =>
					{
						FormStartupBanner banner = ClientRun.Open<FormStartupBanner>();
						Assert.Equal(1, ClientRun.Field<int>(banner, "messageIndexToDsiplay"));
						Assert.Equal("1", RegistryHelper.ReadKey(Registry.CurrentUser, "Software\\LANDAVELSoftware", "LastBroadcastMsgIndex").ToString());
						// No new cut yet: FilmDesign must not start while the banner is open.
						Assert.Equal(0L, Convert.ToInt64(ClientRun.Sql(cutLog, "SELECT COUNT(*) FROM Cuts")) - cuts);
						// the web view's event for a click on the link
						typeof(FormStartupBanner).GetMethod("webBrowser1_Navigating", BindingFlags.Instance | BindingFlags.NonPublic)
							.Invoke(banner, new object[] { ClientRun.Field<WebBrowser>(banner, "webBrowser1"), new WebBrowserNavigatingEventArgs(new Uri("http://127.0.0.1:1/news"), null) });
					})
					.WithMainWindow(form => !form.Visible && Convert.ToInt64(ClientRun.Sql(cutLog, "SELECT COUNT(*) FROM Cuts")) == cuts + 1, form =>
					{
						// The link is the only shell call of the run, and it goes to explorer.exe.
						Assert.Equal(new[] { "explorer.exe http://127.0.0.1:1/news" }, ClientRun.ShellCalls);
						// The broadcast message is not left as a block of the start-up check.
						Assert.DoesNotContain(Program.ActionBlocks, b => b.ActionBlockNumber == (int)Landavel.Client.Console.Model.ClientIssues.BroadcastMessage);
					})
					.Exit()
					.Main("run=fd");
			}
			// Leaves no messages behind for the other tests that use the registration database.
			ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "DELETE FROM BroadcastMessages");
		}
	}
}
