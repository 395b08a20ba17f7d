using System.IO;
using LANDAVEL.Client.Config;
using Landavel.Client.Console;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>
	/// C1: the first run (databases missing, or deploy.act) deploys the client's databases and FD's cut log through
	/// ValsaVex's window (in the client, closing by itself) before the start-up check.
	/// </summary>
	[Collection("WinForms")]
	public class FirstRunDeploymentTests
	{
		[Fact]
		public void FirstRun_DeploysTheDatabases_ThenChecksTheSystem()
		{
			// The databases are removed and deploy.act is written, so both first-run triggers are
			// present.
			ClientRun.RemoveDeployment();
			string flag = Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, "deploy.act");
			File.WriteAllText(flag, "");

			new ClientRun()
				.When(() => ClientRun.Open<FormPreLounch>() != null, () =>
				{
					foreach (string database in new[] { LANDAVELClientFolders.REGDB_FILENAME, LANDAVELClientFolders.CLIENTDB_FILENAME, LANDAVELClientFolders.CUTLOGDB_FILENAME })
					{
						Assert.True(File.Exists(Path.Combine(LANDAVELClientFolders.ClientDataPath, database)), database);
					}
					Assert.True(File.Exists(Path.Combine(FDFolders.FDProCutLogPath, FDFolders.CUTLOGFILENAME)));
					ClientRun.Field<System.Windows.Forms.Button>(ClientRun.Open<FormPreLounch>(), "buttonCancel").PerformClick();
				})
				.Main();

			// The run consumes the flag.
			Assert.False(File.Exists(flag));
		}
	}
}
