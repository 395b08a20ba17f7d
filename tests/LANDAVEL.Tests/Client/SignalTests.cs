using System.IO;
using LANDAVEL.Client.Config;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>C6: the running client shows its window again when top.ev appears in WatchUp (the signal of a second start).</summary>
	[Collection("WinForms")]
	public class SignalTests
	{
		[Fact]
		public void TopSignal_BringsTheWindowBackFromTheTray()
		{
			ClientRun.Deploy();
			string signal = Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, "top.ev");

			// The steps run in order: Close must hide the window to the tray, and only creating
			// top.ev may make it visible again.
			new ClientRun()
				.Ignore()
				.WithMainWindow(form => form.Visible, form => form.Close())
				.WithMainWindow(form => !form.Visible, form => File.Create(signal).Dispose())
				.WithMainWindow(form => form.Visible, form => { })
				.Exit()
				.Main();
		}
	}
}
