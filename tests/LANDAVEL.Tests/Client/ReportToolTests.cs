using System;
using System.IO;
using System.Linq;
using LANDAVEL.Client.Config;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>
	/// C17: the menu Reports starts the report tool beside the client program (LANDAVEL.Client.Reports.exe). Beside the test
	/// runner there is none: the client says so and logs the error.
	/// </summary>
	[Collection("WinForms")]
	public class ReportToolTests
	{
		[Fact]
		public void Reports_StartsTheReportTool_OrReportsItsAbsence()
		{
			ClientRun.Deploy();
			string logs = Path.Combine(LANDAVELClientFolders.ROOT_FOLDER, "Logs");
			// This counts occurrences of "Win32Exception" across all log files. Text containing it
			// twice splits into 3 parts, which gives 2.
			Func<int> errors = () => Directory.Exists(logs) ? Directory.GetFiles(logs).Sum(f => File.ReadAllText(f).Split(new[] { "Win32Exception" }, StringSplitOptions.None).Length - 1) : 0;
			// Log files survive earlier runs, so the test measures from a baseline and waits for
			// exactly one more error.
			int before = errors();

			new ClientRun()
				.Ignore()
				.WithMainWindow(form => form.Visible, form => ClientRun.Field<System.Windows.Forms.ToolStripMenuItem>(form, "reportingToolStripMenuItem").PerformClick())
				.When(() => ClientRun.MessageBox != null, () => ClientRun.Answer("OK", "Default path"))
				.When(() => errors() == before + 1, () => { })
				.Exit()
				.Main();
		}
	}
}
