/*
 * Builds the filter panel of the job summary report on the shared period filter base, then turns
 * its choices into the positional argument array that the report builder takes. The constructor
 * adds its rows in a fixed order and ends with AddEMail. Because the period pickers exist by then,
 * AddEMail puts the quick period choice in the last row.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.Interfaces;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>Filter of the report "Job summary (imitation)" (JobSummaryAuto): period, user, grouping, price table, cut options, revenue film type, e-mail.</summary>
    public class ReportJobSummaryExt : ReportPeriodFilter
    {
        private TextBox textBoxUser;
        private ComboBox comboBoxGroupBy;
        private CheckBox checkBoxMultiply;
        private TextBox textBoxFilmType;

        public ReportJobSummaryExt(ClientV2LocalController controller, IPriceTableService priceTableService)
        {
            AddPeriod();
            AddCutOptions();
            // In CollectData a blank or all-space user box becomes null, which stands for all
            // users.
            textBoxUser = AddRow("User (empty = all)", new TextBox { Name = "textBoxUser" });
            comboBoxGroupBy = AddGroupBy();
            checkBoxMultiply = AddRow("", new CheckBox { Name = "checkBoxMultiply", Text = "Multiply the film size" });
            textBoxFilmType = AddRow("Revenue film type", new TextBox { Name = "textBoxFilmType" });
            AddEMail();
        }

        /// <summary>The input of ReportingOLEController.InnerBuildJobSummaryAutoReport.</summary>
        public override object[] CollectData()
        {
            string user = textBoxUser.Text.Trim();
            // The argument positions are fixed. The roll widths are passed only when rounding is
            // ticked; otherwise an empty dictionary is passed. EMail is null unless sending is
            // ticked or forced.
            return new object[] { FileNamePrefix, "", ReportsFolder, null, "", CultureInfo.CurrentCulture, user.Length == 0 ? null : user, Start, Finish,
                comboBoxGroupBy.Text, PriceTableId, numericUpDownLength.Value, false, checkBoxNormalize.Checked ? RollWidthsByTypes : new Dictionary<string, double[]>(), numericUpDownTrim.Value, checkBoxMultiply.Checked, "",
                textBoxFilmType.Text.Trim(), EMail };
        }
    }
}
