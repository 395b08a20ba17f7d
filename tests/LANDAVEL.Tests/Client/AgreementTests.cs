/*
 * Runs the client's Main through ClientRun on deployed databases. It checks that two start-up
 * answers are stored in the current user's registry and stop their action blocks from being
 * collected. Collect calls ActionBlockController.CollectSystemIssues directly, so each check sees
 * what a new start would list. Each run ends with Ignore on the start-up window and Exit from the
 * main window.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Landavel.Client.Console;
using Landavel.Client.Console.Controllers;
using Landavel.Client.Console.Model;
using Microsoft.Win32;
using TalneVan.Helpers;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>C22: the agreement, once accepted, and the "do not show" of the expiry warning are kept (registry) and checked no more.</summary>
	[Collection("WinForms")]
	public class AgreementTests
	{
		/// <summary>
		/// Returns the action blocks that the system check yields now for the program's OEM, apart
		/// from what is on screen.
		/// </summary>
		private static List<ActionBlock> Collect()
		{
			var blocks = new List<ActionBlock>();
			ActionBlockController.CollectSystemIssues(blocks, Program.OEM);
			return blocks;
		}

		[Fact]
		public void AcceptedAgreement_IsAskedNoMore()
		{
			ClientRun.Deploy();
			// The stored answer is removed first so that the agreement block is offered again.
			RegistryHelper.DeleteValue(Registry.CurrentUser, @"SOFTWARE\LANDAVELSoftware", "Agreement_company_responsibility");

			new ClientRun()
				.When(() => ClientRun.Open<FormPreLounch>() != null, () => ((Button)ClientRun.ActionControl(ActionType.Agreement)).PerformClick())
				.When(() => ClientRun.MessageBox != null, () => ClientRun.Answer("Yes", "Company responsibility agreement"))
				.When(() => Program.ActionBlocks.Single(b => b.ActionBlockNumber == (int)ActionBlockNumbers.AgreementLink).Completed, () =>
				{
					// Once the agreement block is Completed, the registry value exists and the
					// block is no longer collected.
					Assert.NotNull(RegistryHelper.ReadKey(Registry.CurrentUser, @"SOFTWARE\LANDAVELSoftware", "Agreement_company_responsibility"));
					Assert.DoesNotContain(Collect(), b => b.ActionBlockNumber == (int)ActionBlockNumbers.AgreementLink);
				})
				.Ignore()
				.Exit()
				.Main();
		}

		[Fact]
		public void ExpiryWarning_DoNotShow_IsKept()
		{
			ClientRun.Deploy();
			// A registration expiring in five days makes the start show the expiry warning.
			ClientRun.Register(5, null);
			RegistryHelper.DeleteValue(Registry.CurrentUser, @"Software\LANDAVELSoftware\Client\ControlState", "preexpiration");

			// The configured server address is changed for this run and restored when the returned
			// object is disposed.
			using (ClientRun.UseServer("http://127.0.0.1:1/"))
			{
				new ClientRun()
					.When(() => ClientRun.Open<FormPreLounch>() != null, () =>
					{
						ActionBlock expiry = Program.ActionBlocks.Single(b => b.ActionBlockNumber == (int)ActionBlockNumbers.RegistrationAlert);
						Assert.Equal(ActionBlockType.Warning, expiry.BlockType);
						Assert.Equal("Subscription expires soon", expiry.Title);
						((Button)ClientRun.ActionControl(ActionType.RenewSubscription)).PerformClick();
						((CheckBox)ClientRun.ActionControl(ActionType.DoNotShow)).Checked = true;
						// Checking Do not show marks the block skipped and stores the
						// preexpiration flag, so the next collection omits it.
						Assert.True(expiry.Skipped);
						Assert.True(ActionBlockController.LoadDoNotShow("preexpiration"));
						Assert.DoesNotContain(Collect(), b => b.ActionBlockNumber == (int)ActionBlockNumbers.RegistrationAlert);
					})
					.When(() => ClientRun.ShellCalls.Length == 1, () => Assert.Equal("explorer.exe http://127.0.0.1:8740/pay?lic=1234-5678", ClientRun.ShellCalls[0]))
					.Ignore()
					.Exit()
					.Main();
			}
			// The flag and the registration are removed, so later tests start unregistered and see
			// the warning again.
			RegistryHelper.DeleteValue(Registry.CurrentUser, @"Software\LANDAVELSoftware\Client\ControlState", "preexpiration");
			ClientRun.Unregister();
		}
	}
}
