using System.Windows.Forms;
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.Interfaces;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>Filter of the reports "Job summary" and "Job detailed": period, orders, e-mail.</summary>
    public class ReportJobFilter : ReportPeriodFilter
    {
        private TextBox textBoxOrders;

        public ReportJobFilter(ClientV2LocalController controller, IPriceTableService priceTableService)
        {
            AddPeriod();
            textBoxOrders = AddRow("Orders (comma separated, empty = all)", new TextBox { Name = "textBoxOrders" });
            AddEMail();
        }

        /// <summary>The input of InnerBuildJobSummaryReport / InnerBuildJobDetailedReport.</summary>
        public override object[] CollectData()
        {
            return new object[] { "", "", ReportsFolder, null, Start, Finish, EMail, Items(textBoxOrders) };
        }
    }
}
