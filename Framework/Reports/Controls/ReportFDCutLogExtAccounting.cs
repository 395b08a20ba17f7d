/*
 * Extends the cut-log report filter with grouping, an order list, an invoice form, an Accounting
 * customer number and a waste option. The constructor adds the rows in display order, and
 * CollectData appends the extra values after the fourteen values shared with the basic cut-log
 * filter.
 */
using System.Globalization;
using System.Windows.Forms;
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.Interfaces;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>Filter of the report "Cut log extended with material" (FDCutLogExtWithMaterial): period, cut options, grouping, orders, invoice form, Accounting customer, waste, e-mail.</summary>
    public class ReportFDCutLogExtAccounting : ReportPeriodFilter
    {
        private ComboBox comboBoxGroupBy;
        private TextBox textBoxOrders;
        private ComboBox comboBoxForm;
        private NumericUpDown numericUpDownCustomer;
        private CheckBox checkBoxWaste;

        public ReportFDCutLogExtAccounting(ClientV2LocalController controller, IPriceTableService priceTableService)
        {
            AddPeriod();
            AddCutOptions();
            comboBoxGroupBy = AddGroupBy();
            textBoxOrders = AddRow("Orders (comma separated, empty = all)", new TextBox { Name = "textBoxOrders" });
            // The drop-down list lets only the three listed forms be chosen.
            comboBoxForm = AddRow("Form", new ComboBox { Name = "comboBoxForm", DropDownStyle = ComboBoxStyle.DropDownList });
            // The item order gives the index sent: 0 for the cut log, 1 for the detailed invoice
            // and 2 for the short invoice.
            comboBoxForm.Items.AddRange(new object[] { "Cut log", "Invoice, detailed", "Invoice, short" });
            comboBoxForm.SelectedIndex = 0;
            // With Maximum at int.MaxValue and the default Minimum of 0, the cast to int in
            // CollectData cannot overflow. 0 means no customer.
            numericUpDownCustomer = AddRow("Accounting customer # (0 = none)", new NumericUpDown { Name = "numericUpDownCustomer", Maximum = int.MaxValue });
            checkBoxWaste = AddRow("", new CheckBox { Name = "checkBoxWaste", Text = "Include waste cuts" });
            AddEMail();
        }

        /// <summary>The input of ReportingOLEController.InnerBuildAccountingFDCutLogWithMaterialReport.</summary>
        public override object[] CollectData()
        {
            // After the shared fourteen values come the group text, the e-mail, the order list
            // (possibly null), the form index, the customer number and the waste flag.
            return new object[] { FileNamePrefix, "", Start, Finish, ReportsFolder, null, "", PriceTableId, CultureInfo.CurrentCulture,
                Items(textBoxMakes), numericUpDownLength.Value, checkBoxNormalize.Checked, RollWidthsByTypes, numericUpDownTrim.Value,
                comboBoxGroupBy.Text, EMail, Items(textBoxOrders), comboBoxForm.SelectedIndex, (int)numericUpDownCustomer.Value, checkBoxWaste.Checked };
        }
    }
}
