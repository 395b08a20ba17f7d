/*
 * Filter panel of the inventory-in-stock report: a title box and the e-mail rows. It has no
 * period, so the base class adds no quick period choice, and its validation skips the date check.
 */
using System.Windows.Forms;
using LANDAVEL.Client.Framework;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>Filter of the report "Inventory in stock": title, e-mail.</summary>
    public class ReportInventosyStockFilter : ReportPeriodFilter
    {
        private TextBox textBoxTitle;

        public ReportInventosyStockFilter(ClientV2LocalController controller)
        {
            textBoxTitle = AddRow("Title", new TextBox { Name = "textBoxTitle", Text = "Inventory in stock" });
            AddEMail();
        }

        /// <summary>The input of ReportingOLEController.InnerBuildInventoryInStockReport.</summary>
        public override object[] CollectData()
        {
            return new object[] { FileNamePrefix, textBoxTitle.Text, ReportsFolder, null, EMail };
        }
    }
}
