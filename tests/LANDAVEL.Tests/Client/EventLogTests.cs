/*
 * Starts the client and calls the main window's private logging method with a warning message. It
 * then checks that the event log grid's last row holds that message.
 */
using System.Reflection;
using System.Windows.Forms;
using IxvoTia.Controls;
using LANDAVEL.Client.EntityModel;
using Xunit;

namespace LANDAVEL.Tests.Client
{
	/// <summary>C20: the client's messages go to the Event Log tab (and the tray balloon).</summary>
	[Collection("WinForms")]
	public class EventLogTests
	{
		[Fact]
		public void Messages_AreListedInTheEventLog()
		{
			ClientRun.Deploy();

			new ClientRun()
				.Ignore()
				.WithMainWindow(form => form.Visible, form =>
				{
					// The method is private, hence reflection; Invoke throws if the argument array
					// does not match its string, message type and tooltip icon parameters.
					form.GetType().GetMethod("LogMessageWithTrayToolTip", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(form, new object[] { "The cut log was uploaded", LANDAVELLogGridMsgType.Warning, ToolTipIcon.Warning });
					DataGridView grid = ClientRun.Field<DataGridView>(ClientRun.Field<LANDAVELLogGrid>(form, "landavelLogGrid1"), "grid");
					Assert.Equal("The cut log was uploaded", grid.Rows[grid.RowCount - 1].Cells["Message"].Value);
				})
				.Exit()
				.Main();
		}
	}
}
