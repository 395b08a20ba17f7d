/*
 * Provides the base panel for report filters. Helper methods stack labelled controls down the
 * panel, 30 pixels apart, and properties turn the controls into the values a subclass passes to
 * its report. A subclass calls AddPeriod, AddCutOptions and AddGroupBy as needed, then AddEMail.
 * Fields of sections that were not added stay null, which ValidateCtl and SetPredefinedSettings
 * check through the start picker and the price table box. The quick period choice writes both date
 * pickers through SetPeriod. Start and Finish read the pickers back as a period that covers the
 * whole last day.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Reports.Model;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>
    /// Base of the report tool's filter panels: the period (with a quick choice and "since the last run"), the options
    /// of the cut-log reports and the e-mail, laid out top to bottom. The controls stand directly on the panel, so
    /// that ReportFilter remembers and restores them; the quick choice comes last, so a restored "Yesterday" means
    /// yesterday of the day the report runs.
    /// </summary>
    public class ReportPeriodFilter : ReportFilter
    {
        protected DateTimePicker dateTimePickerDateStart;
        protected DateTimePicker dateTimePickerDateFinish;
        protected DateTimePicker dateTimePickerLastRun;
        protected CheckBox checkBoxFromLastRun;
        protected ComboBox comboBoxPeriod;
        protected TextBox textBoxMakes;
        protected TextBox textBoxPriceTable;
        protected NumericUpDown numericUpDownLength;
        protected CheckBox checkBoxNormalize;
        protected NumericUpDown numericUpDownTrim;
        protected TextBox textBoxRollWidths;
        protected TextBox textBoxEMail;
        protected CheckBox checkBoxSendEmail;
        /// <summary>
        /// Y position of the next row. It starts at 12 and AddRow moves it down 30 pixels per row.
        /// </summary>
        private int top = 12;

        public ReportPeriodFilter()
        {
            // Named after the concrete subclass, e.g. "ReportJobSummaryExt", not after this base
            // class.
            this.Name = GetType().Name;
            this.Dock = DockStyle.Fill;
            this.AutoScroll = true;
        }

        protected T AddRow<T>(string label, T control) where T : Control
        {
            // The label's name uses the current control count, which grows with each add, so
            // labels get different names. The label sits 3 pixels lower than its control so the
            // texts line up.
            this.Controls.Add(new Label { Text = label, Location = new Point(12, top + 3), AutoSize = true, Name = "label" + this.Controls.Count });
            control.Location = new Point(280, top);
            // Other controls are widened to at least 260 pixels. Check boxes size themselves to
            // their text instead.
            if (!(control is CheckBox))
            {
                control.Width = Math.Max(control.Width, 260);
            }
            else
            {
                control.AutoSize = true;
            }
            control.Name = control.Name ?? "";
            this.Controls.Add(control);
            top += 30;
            return control;
        }

        protected void AddPeriod()
        {
            // By default the period runs from seven days before today through today.
            dateTimePickerDateStart = AddRow("From", new DateTimePicker { Name = "dateTimePickerDateStart", Format = DateTimePickerFormat.Short, Value = DateTime.Today.AddDays(-7) });
            dateTimePickerDateFinish = AddRow("To", new DateTimePicker { Name = "dateTimePickerDateFinish", Format = DateTimePickerFormat.Short, Value = DateTime.Today });
            // Shows the time to the minute, because Start uses this picker's full value when "From
            // the last run on" is ticked.
            dateTimePickerLastRun = AddRow("Last run", new DateTimePicker { Name = "dateTimePickerLastRun", Format = DateTimePickerFormat.Custom, CustomFormat = "MM/dd/yyyy HH:mm", Value = DateTime.Now });
            checkBoxFromLastRun = AddRow("", new CheckBox { Name = "checkBoxFromLastRun", Text = "From the last run on" });
        }

        protected void AddCutOptions()
        {
            textBoxMakes = AddRow("Makes (comma separated, empty = all)", new TextBox { Name = "textBoxMakes" });
            textBoxPriceTable = AddRow("Price table (id, empty = none)", new TextBox { Name = "textBoxPriceTable" });
            // Both numeric boxes accept 0 to 100 with two decimals.
            numericUpDownLength = AddRow("Add to each cut length (in)", new NumericUpDown { Name = "numericUpDownLength", DecimalPlaces = 2, Maximum = 100 });
            checkBoxNormalize = AddRow("", new CheckBox { Name = "checkBoxNormalize", Text = "Round widths up to the roll widths" });
            numericUpDownTrim = AddRow("Trim width (in)", new NumericUpDown { Name = "numericUpDownTrim", DecimalPlaces = 2, Maximum = 100 });
            // Read-only here. The Rules button hands this box to OnRollWidthsClick, when one is
            // attached, in a one-item object array.
            textBoxRollWidths = AddRow("Roll widths", new TextBox { Name = "textBoxRollWidths", ReadOnly = true });
            // Placed one pixel above the roll widths box, at the right of that row, so the two
            // line up.
            var button = new Button { Text = "Rules...", Location = new Point(550, textBoxRollWidths.Top - 1), Name = "buttonRollWidths" };
            button.Click += (s, e) => OnRollWidthsClick?.Invoke(new object[] { textBoxRollWidths });
            this.Controls.Add(button);
        }

        protected ComboBox AddGroupBy()
        {
            // DropDownList limits the grouping to the listed values. Index 0 makes "VIN" the
            // default, so the text is never empty.
            ComboBox groupBy = AddRow("Group by", new ComboBox { Name = "comboBoxGroupBy", DropDownStyle = ComboBoxStyle.DropDownList });
            groupBy.Items.AddRange(new object[] { "VIN", "OrderID" });
            groupBy.SelectedIndex = 0;
            return groupBy;
        }

        /// <summary>The e-mail, then the quick period choice (kept last, see the class), and the buttons that remember the choices or forget them.</summary>
        protected void AddEMail()
        {
            // Apply and Clear sit at fixed positions at the top right, outside the row flow, so
            // they do not move top.
            var apply = new Button { Text = "Apply", Name = "buttonApply", Location = new Point(550, 12) };
            apply.Click += (s, e) => RememberChoice();
            var clear = new Button { Text = "Clear", Name = "buttonClear", Location = new Point(550, 42) };
            clear.Click += (s, e) => ClearChoice();
            this.Controls.Add(apply);
            this.Controls.Add(clear);
            textBoxEMail = AddRow("E-mail", new TextBox { Name = "textBoxEMail" });
            checkBoxSendEmail = AddRow("", new CheckBox { Name = "checkBoxSendEmail", Text = "Send the report to this e-mail" });
            // The quick choice exists only when AddPeriod ran before this. It is then the last
            // row.
            if (dateTimePickerDateStart != null)
            {
                comboBoxPeriod = AddRow("Period", new ComboBox { Name = "comboBoxPeriod", DropDownStyle = ComboBoxStyle.DropDownList });
                comboBoxPeriod.Items.AddRange(new object[] { "Custom", "Today", "Yesterday", "This week", "Last week", "This month", "Last month" });
                // Choosing an entry rewrites both date pickers. "Custom" matches no case in
                // SetPeriod, so the dates stay as they are.
                comboBoxPeriod.SelectedIndexChanged += (s, e) => SetPeriod(comboBoxPeriod.Text);
            }
        }

        private void SetPeriod(string period)
        {
            DateTime today = DateTime.Today;
            // Monday of this week. DayOfWeek counts Sunday as 0, so (day + 6) % 7 gives the days
            // since Monday: Wednesday (3) goes back 2 days, Sunday (0) goes back 6. Weeks
            // therefore run Monday to Sunday.
            DateTime monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
            DateTime month = new DateTime(today.Year, today.Month, 1);
            switch (period)
            {
                case "Today": SetPeriod(today, today); break;
                case "Yesterday": SetPeriod(today.AddDays(-1), today.AddDays(-1)); break;
                case "This week": SetPeriod(monday, today); break;
                // From the Monday seven days earlier to the Sunday just before this Monday.
                case "Last week": SetPeriod(monday.AddDays(-7), monday.AddDays(-1)); break;
                case "This month": SetPeriod(month, today); break;
                // From the first of the previous month to its last day. The last day is found as
                // one day before the first of this month, so 28, 29, 30 or 31 come out right.
                case "Last month": SetPeriod(month.AddMonths(-1), month.AddDays(-1)); break;
            }
        }

        private void SetPeriod(DateTime start, DateTime finish)
        {
            // No order check here. ValidateCtl rejects a start after the finish later.
            dateTimePickerDateStart.Value = start;
            dateTimePickerDateFinish.Value = finish;
        }

        public DateTime LastRun
        {
            // Start reads this picker when "From the last run on" is ticked. Callers may also set
            // it.
            get { return dateTimePickerLastRun.Value; }
            set { dateTimePickerLastRun.Value = value; }
        }

        /// <summary>The first moment of the period: the last run, or the start day at 00:00.</summary>
        protected DateTime Start
        {
            // Ticked: the period begins at the exact time of LastRun. Unticked: it begins at
            // midnight of the start day, with any time part dropped.
            get { return checkBoxFromLastRun.Checked ? LastRun : dateTimePickerDateStart.Value.Date; }
        }

        /// <summary>The last moment of the period: the end day at 23:59:59.</summary>
        protected DateTime Finish
        {
            // The picker's time part is dropped first, so a finish day of the 10th always ends at
            // 23:59:59 on the 10th.
            get { return dateTimePickerDateFinish.Value.Date.Add(new TimeSpan(23, 59, 59)); }
        }

        /// <summary>The recipient, when the report is to be sent.</summary>
        protected string EMail
        {
            // ForceEmailOnly returns the address even when the box is unticked. A blank address
            // comes back as "", not null.
            get { return checkBoxSendEmail.Checked || ForceEmailOnly ? textBoxEMail.Text.Trim() : null; }
        }

        /// <summary>The comma separated items of a text box, null when it is empty.</summary>
        protected static string[] Items(TextBox box)
        {
            // E.g. " a, ,b " gives ["a", "b"]. Text that is only commas and spaces gives null.
            string[] items = box.Text.Split(',').Select(i => i.Trim()).Where(i => i.Length > 0).ToArray();
            return items.Length == 0 ? null : items;
        }

        protected string PriceTableId
        {
            // Trimmed text, or null for blank text. ValidateCtl requires it to parse as a Guid.
            get { return textBoxPriceTable.Text.Trim().Length == 0 ? null : textBoxPriceTable.Text.Trim(); }
        }

        protected string FileNamePrefix
        {
            get { return Report.ToString(); }
        }

        public override bool ValidateCtl()
        {
            // Checks run in this order and stop at the first failure, which is highlighted red:
            // e-mail, period order, then price table id. The e-mail only has to contain "@".
            if ((checkBoxSendEmail.Checked || ForceEmailOnly) && !textBoxEMail.Text.Contains("@"))
            {
                HighlightRequiredControl(textBoxEMail, Color.Red);
                return false;
            }
            // With the last run option ticked, Start is the last run time, so a last run later
            // than the end day's 23:59:59 fails here.
            if (dateTimePickerDateStart != null && Start > Finish)
            {
                HighlightRequiredControl(dateTimePickerDateStart, Color.Red);
                return false;
            }
            Guid id;
            // The Guid is parsed only to test the format. PriceTableId still passes the text on as
            // a string.
            if (textBoxPriceTable != null && PriceTableId != null && !Guid.TryParse(PriceTableId, out id))
            {
                HighlightRequiredControl(textBoxPriceTable, Color.Red);
                return false;
            }
            return true;
        }

        public override void SetPredefinedSettings(ReportSettingsItemInfo settings)
        {
            if (dateTimePickerDateStart != null && settings.Attributes.ContainsKey("period"))
            {
                // "Custom" is set first. Its change handler runs SetPeriod("Custom"), which
                // changes nothing, so the dates set just below are not overwritten. The
                // attribute's first and second values become start and finish.
                comboBoxPeriod.Text = "Custom";
                checkBoxFromLastRun.Checked = false;
                SetPeriod(Convert.ToDateTime(settings.Attributes["period"][0]), Convert.ToDateTime(settings.Attributes["period"][1]));
            }
        }

        /// <summary>Lets the user tick users; their user names go into the box, comma separated.</summary>
        protected static void ChooseUsers(TextBox box, List<UserInfo> users)
        {
            using (var form = new IxvoTia.FormItemList2())
            {
                form.List.Columns.Add("Username", 100);
                form.List.Columns.Add("Display name", 180);
                // Users already named in the box start ticked. The match is exact and
                // case-sensitive.
                string[] chosen = Items(box) ?? new string[0];
                foreach (UserInfo user in users)
                {
                    form.List.Items.Add(new ListViewItem(new[] { user.Username, user.DisplayName }) { Checked = chosen.Contains(user.Username) });
                }
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Only on OK. The box gets the ticked rows' first column, the usernames,
                    // joined by commas without spaces. Ticking none empties the box.
                    box.Text = string.Join(",", form.List.CheckedItems.Cast<ListViewItem>().Select(i => i.Text));
                }
            }
        }

        protected static string ReportsFolder
        {
            get { return LANDAVELClientFolders.ReportsPath; }
        }
    }
}
