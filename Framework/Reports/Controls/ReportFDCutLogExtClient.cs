/*
 * Extends the cut-log report filter with grouping, an order list and a tint-first option. The
 * constructor adds the rows in display order. CollectData appends these values after the fourteen
 * shared with the basic cut-log filter.
 */
using System.Globalization;
using System.Windows.Forms;
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.Interfaces;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>Filter of the report "Cut log extended" (ClientFDCutLogExt): period, cut options, grouping, orders, tint first, e-mail.</summary>
    public class ReportFDCutLogExtClient : ReportPeriodFilter
    {
        private ComboBox comboBoxGroupBy;
        private TextBox textBoxOrders;
        private CheckBox checkBoxTintFirst;

        public ReportFDCutLogExtClient(ClientV2LocalController controller, IPriceTableService priceTableService)
        {
            AddPeriod();
            AddCutOptions();
            // The group-by combo comes from the base class, and its Text is passed on unchanged.
            comboBoxGroupBy = AddGroupBy();
            // Items turns this text into the order list, and an empty box means all orders.
            textBoxOrders = AddRow("Orders (comma separated, empty = all)", new TextBox { Name = "textBoxOrders" });
            checkBoxTintFirst = AddRow("", new CheckBox { Name = "checkBoxTintFirst", Text = "Tint first" });
            AddEMail();
        }

        /// <summary>The input of ReportingOLEController.InnerBuilClientFDCutlogExtReport.</summary>
        public override object[] CollectData()
        {
            // After the shared fourteen values come the group text, the e-mail, the order list
            // (possibly null) and the tint-first flag.
            return new object[] { FileNamePrefix, "", Start, Finish, ReportsFolder, null, "", PriceTableId, CultureInfo.CurrentCulture,
                Items(textBoxMakes), numericUpDownLength.Value, checkBoxNormalize.Checked, RollWidthsByTypes, numericUpDownTrim.Value,
                comboBoxGroupBy.Text, EMail, Items(textBoxOrders), checkBoxTintFirst.Checked };
        }
    }
}
