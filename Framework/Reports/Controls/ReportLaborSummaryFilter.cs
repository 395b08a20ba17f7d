/*
 * Filter panel of the labor summary report: period, title, labor type, a user group and two flags.
 * CollectData packs them into an eleven-item array in the order the builder expects. The labor
 * type goes out as its index, so the order of the two combo items set in the constructor is part
 * of that contract.
 */
using System.Windows.Forms;
using LANDAVEL.Client.Framework;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>Filter of the report "Labor summary": period, labor type, user group, job info, e-mail.</summary>
    public class ReportLaborSummaryFilter : ReportPeriodFilter
    {
        private TextBox textBoxTitle;
        private ComboBox comboBoxLaborType;
        private TextBox textBoxGroup;
        private CheckBox checkBoxJobInfo;
        private CheckBox checkBoxAllUsers;

        public ReportLaborSummaryFilter(ClientV2LocalController controller)
        {
            AddPeriod();
            textBoxTitle = AddRow("Title", new TextBox { Name = "textBoxTitle", Text = "Labor summary" });
            comboBoxLaborType = AddRow("Labor", new ComboBox { Name = "comboBoxLaborType", DropDownStyle = ComboBoxStyle.DropDownList });
            comboBoxLaborType.Items.AddRange(new object[] { "Per car", "Hourly" });
            // Index 0 preselects "Per car"; the box is a DropDownList, so CollectData sends 0 for
            // "Per car" or 1 for "Hourly".
            comboBoxLaborType.SelectedIndex = 0;
            textBoxGroup = AddRow("Users (group, empty = none)", new TextBox { Name = "textBoxGroup" });
            checkBoxAllUsers = AddRow("", new CheckBox { Name = "checkBoxAllUsers", Text = "A report for each user" });
            checkBoxJobInfo = AddRow("", new CheckBox { Name = "checkBoxJobInfo", Text = "Use the jobs of Accounting" });
            AddEMail();
        }

        /// <summary>The input of ReportingOLEController.InnerBuildLaborSummaryReport.</summary>
        public override object[] CollectData()
        {
            // An empty or blank group is sent as null, meaning no group.
            string group = textBoxGroup.Text.Trim();
            return new object[] { FileNamePrefix, textBoxTitle.Text, ReportsFolder, null, Start, Finish, comboBoxLaborType.SelectedIndex,
                group.Length == 0 ? null : group, checkBoxJobInfo.Checked, EMail, checkBoxAllUsers.Checked };
        }
    }
}
