using System;
using System.IO;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>C3: run=fd starts FilmDesign (its stand-in records a cut) and the client in the tray; its FD button starts FD again.</summary>
	[Collection("WinForms")]
	public class FDStartTests
	{
		private static long Cuts()
		{
			// Each start of FilmDesign adds one row to Cuts, so the count tells how many starts
			// there were.
			return Convert.ToInt64(ClientRun.Sql(Path.Combine(FDFolders.FDProCutLogPath, FDFolders.CUTLOGFILENAME), "SELECT COUNT(*) FROM Cuts"));
		}

		[Fact]
		public void RunFD_StartsFilmDesign_AndTheClientInTheTray()
		{
			ClientRun.Deploy();
			ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "DELETE FROM BroadcastMessages");
			long before = Cuts();

			new ClientRun()
				.Ignore()
				.WithMainWindow(form => !form.Visible && Cuts() == before + 1, form =>
				{
					Assert.Equal("FilmDesign Pro v4.0.0", ClientRun.Field<ToolStripButton>(form, "toolStripButtonFd").Text);
					ClientRun.Field<ToolStripButton>(form, "toolStripButtonFd").PerformClick();
				})
				.When(() => Cuts() == before + 2, () => { })
				.Exit()
				.Main("run=fd");
		}
	}
}
