/*
 * Drives one client start against the web server fixture with a signed-in user but no customer, no
 * sync record and no agreement value, then checks the pre-launch form while it is open. The When
 * step runs its action once FormPreLounch can be found; pressing Ignore there lets the
 * WithMainWindow step see a visible main window before Exit ends the run. The client uses the
 * fixture's URL only inside the using block. The user and BroadcastMessages rows left behind are
 * deleted after the run.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using Landavel.Client.Console;
using Landavel.Client.Console.Controls;
using Landavel.Client.Console.Model;
using LANDAVEL.Tests.WebServer;
using Microsoft.Win32;
using TalneVan.Helpers;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>
	/// C2: the start-up check against the server stand-in, which refuses the token: FormPreLounch lists the registration
	/// alert, the agreement and the patterns update (not the broadcast message, kept for the banner); OK stays off while a
	/// critical block is open; Ignore goes on to the main window.
	/// </summary>
	[Collection("WinForms")]
	public class StartupCheckTests : IClassFixture<WebServerFixture>
	{
		/// <summary>
		/// The fixture's Folder is where the message file is written, and its Url is what the
		/// client is pointed at.
		/// </summary>
		private readonly WebServerFixture server;

		public StartupCheckTests(WebServerFixture server)
		{
			this.server = server;
		}

		[Fact]
		public void StartupCheck_ListsTheBlocksThatApply_IgnoreOpensTheMainWindow()
		{
			ClientRun.Deploy();
			// With no Customer row and one user holding a token, the registration alert is
			// expected to carry both the missing-customer text and the rejected sign-in text.
			ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "DELETE FROM Customer; DELETE FROM ClientSync; DELETE FROM UserAccount; INSERT INTO UserAccount (Username, Token) VALUES ('bob', 'a-token')");
			// With no agreement value, the AgreementLink block is expected to be critical.
			RegistryHelper.DeleteValue(Registry.CurrentUser, @"SOFTWARE\LANDAVELSoftware", "Agreement_company_responsibility");
			Directory.CreateDirectory(Path.Combine(this.server.Folder, "messages"));
			// A single approved startup-banner message that is due in five days, with times
			// written as FILETIME integers from ToFileTime.
			File.WriteAllText(Path.Combine(this.server.Folder, "messages", "1.json"), string.Format(
				"{{\"messageID\":\"{0}\",\"header\":\"New patterns\",\"body\":\"<p>New patterns are out</p>\",\"dueDateInt\":{1},\"datePostedInt\":{2},\"approved\":true,\"isStartupBanner\":true}}",
				Guid.NewGuid(), DateTime.Now.AddDays(5).ToFileTime(), DateTime.Now.ToFileTime()));

			using (ClientRun.UseServer(this.server.Url))
			{
				new ClientRun()
					.When(() => ClientRun.Open<FormPreLounch>() != null, () =>
					{
						var blocks = Program.ActionBlocks;
						ActionBlock registration = blocks.Single(b => b.ActionBlockNumber == (int)ActionBlockNumbers.RegistrationAlert);
						Assert.Equal(ActionBlockType.Critical, registration.BlockType);
						Assert.Contains("No registered customer on this computer", registration.Description);
						Assert.Contains("The server did not accept the sign-in of this computer", registration.Description);
						Assert.Equal(ActionBlockType.Critical, blocks.Single(b => b.ActionBlockNumber == (int)ActionBlockNumbers.AgreementLink).BlockType);
						Assert.Equal(ActionBlockType.Warning, blocks.Single(b => b.ActionBlockNumber == (int)ActionBlockNumbers.PatternsUpdate).BlockType);
						// The broadcast block exists but is hidden, and the messages for the
						// banner ride in its first action's Tag.
						ActionBlock banner = blocks.Single(b => b.ActionBlockNumber == (int)ClientIssues.BroadcastMessage);
						Assert.False(banner.Show);
						Assert.Equal("New patterns", ((System.Collections.Generic.IEnumerable<BroadcastMessageInfo>)banner.Actions[0].Tag).Single().Header);

						FormPreLounch form = ClientRun.Open<FormPreLounch>();
						// Each shown block, and only those, must appear as an ActionBlockCtl in
						// the panel; both sides are ordered by ID, so layout order does not
						// matter.
						Assert.Equal(blocks.Where(b => b.Show).Select(b => b.ActionBlockID).OrderBy(id => id),
							ClientRun.Field<FlowLayoutPanel>(form, "flowLayoutPanelBlocks").Controls.OfType<ActionBlockCtl>().Select(c => c.Block.ActionBlockID).OrderBy(id => id));
						// OK is expected to stay disabled while the critical registration and
						// agreement blocks are open.
						Assert.False(ClientRun.Field<Button>(form, "buttonOK").Enabled);
						ClientRun.Field<Button>(form, "buttonIgnore").PerformClick();
					})
					.WithMainWindow(form => form.Visible, form => { })
					.Exit()
					.Main();
			}
			// Removes the user and the stored broadcast messages so they do not carry into later
			// tests.
			ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "DELETE FROM UserAccount; DELETE FROM BroadcastMessages");
		}
	}
}
