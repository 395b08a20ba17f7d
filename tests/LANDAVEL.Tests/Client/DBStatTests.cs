/*
 * Seeds the client database with fixed makes, models, patterns and download rows, and the
 * registration database with an account and a recent sync date. It then starts the client past its
 * start-up check and compares the status strip, the two date labels and the Statistics list with
 * the seeded values. The account and sync rows are deleted at the end.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using Landavel.Client.Console.Controls;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>C8: what the client DB holds and the account status, in the status strip, the Statistics tab and the coloured dates.</summary>
	[Collection("WinForms")]
	public class DBStatTests
	{
		[Fact]
		public void MainWindow_ShowsTheDatabaseStatistics_AndTheAccount()
		{
			ClientRun.Deploy();
			// The expected counts follow from these rows: 2 makes, 3 models, and 4 patterns of 3
			// distinct types (L, S, W) by 2 author codes. There are 5 download-cart rows because
			// pattern 4 is listed twice, so Files counts rows, not patterns.
			ClientRun.Sql(LANDAVELClientFolders.CLIENTDB_FILENAME, "DELETE FROM CarMake; DELETE FROM VehicleModel; DELETE FROM CarPattern; DELETE FROM DownloadCart;" +
				"INSERT INTO CarMake (MakeID, Name) VALUES ('1', 'Ford'), ('2', 'Kia');" +
				"INSERT INTO VehicleModel (Id, MakeId, Name) VALUES ('1', '1', 'Focus'), ('2', '1', 'Fiesta'), ('3', '2', 'Rio');" +
				"INSERT INTO CarPattern (PatternID, [Type], VehicleModelId, AuthorCode) VALUES ('1', 'W', '1', 'AB'), ('2', 'S', '1', 'AB'), ('3', 'W', '2', 'CD'), ('4', 'L', '3', 'CD');" +
				"INSERT INTO DownloadCart (FDCode, PatternID) VALUES ('A1', '1'), ('A2', '2'), ('A3', '3'), ('A4', '4'), ('A5', '4')");
			// Expiry is 40 days ahead in local time and the last sync 2 days back in UTC; the
			// green colours asserted below are expected for these dates.
			ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, string.Format("DELETE FROM Customer; INSERT INTO Customer (CDKey, Username, ExpDate, BillingPlan) VALUES ('1234-5678', 'bob', '{0:yyyy-MM-dd HH:mm:ss}', 'yearly'); DELETE FROM ClientSync; INSERT INTO ClientSync (LastSyncDateUTC) VALUES ('{1:yyyy-MM-dd HH:mm:ss}')",
				DateTime.Now.AddDays(40), DateTime.UtcNow.AddDays(-2)));

			new ClientRun()
				.Ignore()
				.WithMainWindow(form => form.Visible, form =>
				{
					Assert.Equal("Products: :3; Authors: :2; Makes: :2; Models: :3; Patterns: :4; Files: :5", ClientRun.Field<ToolStripDropDownButton>(form, "toolStripSplitButtonStatistics").Text);
					Assert.Equal(Color.Green, ClientRun.Field<Label>(form, "labelLastSync").ForeColor);
					Assert.Equal(Color.Green, ClientRun.Field<Label>(form, "labelExpdate").ForeColor);
					ClientRun.Field<ToolStripDropDownButton>(form, "toolStripSplitButtonStatistics").PerformClick();
					Assert.Equal(2, ClientRun.Field<TabControl>(form, "tabControl1").SelectedIndex);
					// The list is read as first column to second; ToDictionary throws if two rows
					// share a name.
					var rows = ClientRun.Field<ListView>(ClientRun.Field<DBStat>(form, "dbStat1"), "listViewStat").Items.Cast<ListViewItem>()
						.ToDictionary(i => i.SubItems[0].Text, i => i.SubItems[1].Text);
					Assert.Equal("3: L, S, W", rows["Products"]);
					Assert.Equal("2: AB, CD", rows["Authors"]);
					Assert.Equal("5", rows["Files"]);
					Assert.Equal("1234-5678", rows["Licence"]);
					Assert.Equal("bob", rows["User"]);
				})
				.Exit()
				.Main();
			ClientRun.Sql(LANDAVELClientFolders.REGDB_FILENAME, "DELETE FROM Customer; DELETE FROM ClientSync");
		}
	}
}
