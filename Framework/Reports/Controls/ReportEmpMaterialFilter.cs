/*
 * Builds a report filter on ReportPeriodFilter: period, working hours, employee, two title words
 * and e-mail. The employee box can be filled from the cut log's users by double-clicking.
 * CollectData returns the inputs as a positional array.
 */
using System;
using System.Windows.Forms;
using LANDAVEL.Client.Framework;
using LANDAVEL.Client.Framework.Services;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>Filter of the report "Employee vs cuts" (EployeeVSCuts): period, working hours, employee, title words, e-mail.</summary>
    public class ReportEmpMaterialFilter : ReportPeriodFilter
    {
        private DateTimePicker dateTimePickerTimeStart;
        private DateTimePicker dateTimePickerTimeFinish;
        private TextBox textBoxEmployee;
        private TextBox textBoxFirstName;
        private TextBox textBoxLastName;

        public ReportEmpMaterialFilter(ClientV2LocalController controller, CutLogService cutLogService)
        {
            AddPeriod();
            // Only the time part is shown. The defaults are 08:00 today and, for the end, 17:00.
            dateTimePickerTimeStart = AddRow("Working hours from", new DateTimePicker { Name = "dateTimePickerTimeStart", Format = DateTimePickerFormat.Time, ShowUpDown = true, Value = DateTime.Today.AddHours(8) });
            dateTimePickerTimeFinish = AddRow("Working hours to", new DateTimePicker { Name = "dateTimePickerTimeFinish", Format = DateTimePickerFormat.Time, ShowUpDown = true, Value = DateTime.Today.AddHours(17) });
            textBoxEmployee = AddRow("Employee (double-click to choose)", new TextBox { Name = "textBoxEmployee" });
            // The users are fetched from the cut log service on every double-click, and the base
            // class's ChooseUsers writes the choice into the box.
            textBoxEmployee.MouseDoubleClick += (s, e) => ChooseUsers(textBoxEmployee, cutLogService.GetUsers());
            textBoxFirstName = AddRow("Title contains (first word)", new TextBox { Name = "textBoxFirstName" });
            textBoxLastName = AddRow("Title contains (second word)", new TextBox { Name = "textBoxLastName" });
            AddEMail();
        }

        /// <summary>The input of ReportingOLEController.InnerBuildEmployeeVSMaterialReport ([3] is read as the start; a date is no file name).</summary>
        public override object[] CollectData()
        {
            // The second element is always an empty string, and the start date is at index 3. The
            // employee and title texts are trimmed, and the order must match the report builder's
            // parameters.
            return new object[] { FileNamePrefix, "", ReportsFolder, Start, Finish, dateTimePickerTimeStart.Value, dateTimePickerTimeFinish.Value,
                textBoxEmployee.Text.Trim(), textBoxFirstName.Text.Trim(), textBoxLastName.Text.Trim(), EMail };
        }
    }
}
