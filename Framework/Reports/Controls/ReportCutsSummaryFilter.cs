using System;
using System.Linq;
using System.Windows.Forms;
using LANDAVEL.Client.Framework.LocalDataControllers;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>Filter of the report "Cuts summary" (ClientCutsSummary): period, client, order types.</summary>
    public class ReportCutsSummaryFilter : ReportPeriodFilter
    {
        private TextBox textBoxBarcode;
        private TextBox textBoxFirstName;
        private TextBox textBoxLastName;
        private TextBox textBoxOrderTypes;

        /// <param name="emailOnly">the report is asked for to be e-mailed: the send box starts ticked</param>
        public ReportCutsSummaryFilter(bool emailOnly)
        {
            AddPeriod();
            textBoxBarcode = AddRow("Client barcode", new TextBox { Name = "textBoxBarcode" });
            textBoxFirstName = AddRow("First name", new TextBox { Name = "textBoxFirstName" });
            textBoxLastName = AddRow("Last name", new TextBox { Name = "textBoxLastName" });
            textBoxOrderTypes = AddRow("Order types (comma separated, empty = all)", new TextBox { Name = "textBoxOrderTypes" });
            AddEMail();
            checkBoxSendEmail.Checked = emailOnly;
        }

        /// <summary>The input of ReportingOLEController.InnerBuildClientCutsSummaryReport (all order types of the cut log when none is given).</summary>
        public override object[] CollectData()
        {
            string[] orderTypes = Items(textBoxOrderTypes) ?? new CutLogDataController().GetOrderTypes().Select(t => t.ShortName).ToArray();
            return new object[] { Start, Finish, textBoxBarcode.Text.Trim(), textBoxFirstName.Text.Trim(), textBoxLastName.Text.Trim(), true, orderTypes, ReportsFolder };
        }
    }
}
