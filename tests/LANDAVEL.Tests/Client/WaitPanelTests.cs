/*
 * Checks a registered client with an agreement date but no log service config, whose start-up
 * check should raise DeploymentIncomplete as its only critical block. A ControlAdded handler
 * records the labels and picture of the control the form adds during Deploy. The assertions right
 * after PerformClick expect the work finished, the config rewritten and the panel gone again. OK
 * then leads to the visible main window, and Unregister undoes Register at the end.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using LANDAVEL.Client.Config;
using Landavel.Client.Console;
using Landavel.Client.Console.Model;
using Microsoft.Win32;
using TalneVan.Helpers;
using ValsaVex.Core;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>
	/// C21 with C2's actions: a registered client whose deployment is incomplete (FD's licence settings, the services):
	/// Deploy runs ValsaVex's UpdateClient under the "please wait" panel, the block is done, OK goes on.
	/// </summary>
	[Collection("WinForms")]
	public class WaitPanelTests
	{
		[Fact]
		public void DeployAction_RunsUnderTheWaitPanel_ThenOKStarts()
		{
			ClientRun.Deploy();
			ClientRun.Register(40, "yearly");
			// Writing an agreement date keeps the agreement block from being a second critical
			// block.
			RegistryHelper.WriteKey(Registry.CurrentUser, @"SOFTWARE\LANDAVELSoftware", "Agreement_company_responsibility", "01/01/2026");
			// Deleting the log service config is what makes the deployment incomplete; the same
			// path is read back after Deploy.
			File.Delete(PatchController.LogServiceConfigPath);
			string[] panelTexts = null;
			bool panelShown = false;

			using (ClientRun.UseServer("http://127.0.0.1:1/"))
			{
				new ClientRun()
					.When(() => ClientRun.Open<FormPreLounch>() != null, () =>
					{
						FormPreLounch form = ClientRun.Open<FormPreLounch>();
						ActionBlock deployment = Program.ActionBlocks.Single(b => b.ActionBlockNumber == (int)ActionBlockNumbers.DeploymentIncomplete);
						// Deployment must be the only critical block, so whether OK can go on
						// rests on that block alone.
						Assert.DoesNotContain(Program.ActionBlocks, b => b.BlockType == ActionBlockType.Critical && b != deployment);
						Assert.Contains("The FD licence settings are missing", deployment.Description);
						form.ControlAdded += (sender, e) =>
						{
							// The captured texts are checked after the click: the action's name
							// and the block's title, in that order.
							panelTexts = e.Control.Controls.OfType<Label>().Select(l => l.Text).ToArray();
							panelShown = e.Control.Controls.OfType<PictureBox>().Single().Image != null;
						};
						((Button)ClientRun.ActionControl(ActionType.Deploy)).PerformClick();

						Assert.Equal(new[] { "Deploy", "Deployment is incomplete" }, panelTexts);
						Assert.True(panelShown);
						// No plain Panel may remain among the form's direct children; the exact
						// GetType() comparison ignores Panel subclasses.
						Assert.DoesNotContain(form.Controls.Cast<Control>(), c => c.GetType() == typeof(Panel));
						Assert.True(deployment.Completed);
						var settings = new XmlDocument();
						settings.Load(PatchController.LogServiceConfigPath);
						// The rewritten config sets its cutlogpath node to FD's cut log folder.
						Assert.Equal(FDFolders.FDProCutLogPath, settings.SelectSingleNode("/logservice/configuration/cutlogpath").InnerText);
						ClientRun.Field<Button>(form, "buttonOK").PerformClick();
					})
					.WithMainWindow(form => form.Visible, form => { })
					.Exit()
					.Main();
			}
			ClientRun.Unregister();
		}
	}
}
