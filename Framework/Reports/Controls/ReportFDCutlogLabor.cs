/*
 * Builds the filter panel of the cut-log labor report and turns its choices into the argument
 * array of the report builder. The constructor adds the period, the cut options, the users box and
 * the e-mail in that order. AddEMail comes last because it adds the quick period choice only once
 * the period pickers exist.
 */
using System.Globalization;
using System.Windows.Forms;
using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Framework.Services;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>Filter of the report "Cut log with time flag" (CutLogLabor): period, cut options, users, e-mail.</summary>
    public class ReportFDCutlogLabor : ReportPeriodFilter
    {
        private readonly CutLogService cutLogService;
        private TextBox textBoxUsers;

        public ReportFDCutlogLabor(IPriceTableService priceTableService, CutLogService cutLogService)
        {
            this.cutLogService = cutLogService;
            AddPeriod();
            AddCutOptions();
            textBoxUsers = AddRow("Users (double-click to choose, empty = all)", new TextBox { Name = "textBoxUsers" });
            // Each double-click asks the service for the user list again, and ChooseUsers
            // pre-ticks the names already in the box.
            textBoxUsers.MouseDoubleClick += (s, e) => ChooseUsers(textBoxUsers, cutLogService.GetUsers());
            AddEMail();
        }

        /// <summary>The input of ReportingOLEController.InnerBuilClientCutlogLaborReport.</summary>
        public override object[] CollectData()
        {
            return new object[] { Start, Finish, PriceTableId, CultureInfo.CurrentCulture, numericUpDownLength.Value, checkBoxNormalize.Checked,
                RollWidthsByTypes, numericUpDownTrim.Value, Items(textBoxUsers), EMail };
        }
    }
}
