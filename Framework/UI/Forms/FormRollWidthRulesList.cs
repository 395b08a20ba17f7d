/*
 * Edits the roll-width rounding rules of one report in a grid and writes the full rule set back to
 * the rules file. The constructor loads every rule, and Load shows only those whose ReportID
 * matches SelectedReportID, so that property must be set before the form is shown. OK runs Save,
 * which swaps that report's rules for the grid rows and saves all rules as JSON.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LANDAVEL.Client.Framework.Model;
using LANDAVEL.Client.Framework.Services;
using Newtonsoft.Json;

namespace LANDAVEL.Client.Framework.UI.Forms
{
    /// <summary>The roll-width rounding rules of one report: pattern type and its roll widths; OK saves all rules.</summary>
    public class FormRollWidthRulesList : Form
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true };

        public FormRollWidthRulesList()
        {
            grid.Columns.Add("PatternType", "Pattern type");
            grid.Columns.Add("RollWidths", "Roll widths (in, comma separated)");
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var ok = new Button { Text = "OK" };
            ok.Click += (s, e) =>
            {
                // DialogResult is set only after Save returns, so a width that fails to parse
                // shows its message and keeps the form open.
                try { Save(); DialogResult = DialogResult.OK; }
                catch (FormatException ex) { MessageBox.Show(this, ex.Message, this.Text); }
            };
            buttons.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel });
            buttons.Controls.Add(ok);
            this.Controls.Add(grid);
            this.Controls.Add(buttons);
            this.Text = "Roll widths";
            this.ClientSize = new Size(460, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Rules = new MeasurementsServices().GetRollWidthRoundingRules();
            this.Load += (s, e) =>
            {
                foreach (RollWidthRoundingRule rule in Rules.Where(r => r.ReportID == (int)SelectedReportID))
                {
                    // Widths are joined with commas in the invariant culture, the format Save
                    // parses back; widths 24 and 30.5 show as "24,30.5".
                    grid.Rows.Add(rule.PatternType, string.Join(",", rule.RollWidths.Select(w => w.ToString(CultureInfo.InvariantCulture))));
                }
            };
        }

        public LANDAVEL.Client.Reports.Model.Enum.Reports SelectedReportID { get; set; }

        /// <summary>All rules, of every report.</summary>
        public List<RollWidthRoundingRule> Rules { get; private set; }

        private void Save()
        {
            var rebuilt = new List<RollWidthRoundingRule>();
            foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow))
            {
                // Blank entries between commas are dropped, so "24, ,30" gives { 24, 30 }; an
                // empty cell gives no widths.
                rebuilt.Add(new RollWidthRoundingRule
                {
                    ReportID = (int)SelectedReportID,
                    PatternType = Convert.ToString(row.Cells[0].Value),
                    RollWidths = Convert.ToString(row.Cells[1].Value).Split(',').Select(w => w.Trim()).Where(w => w.Length > 0).Select(w => double.Parse(w, CultureInfo.InvariantCulture)).ToArray()
                });
            }
            // This is reached only after every row has parsed, so a bad row leaves Rules
            // unchanged. Rules of other reports are kept.
            Rules.RemoveAll(r => r.ReportID == (int)SelectedReportID);
            Rules.AddRange(rebuilt);
            File.WriteAllText(MeasurementsServices.RulesFile, JsonConvert.SerializeObject(Rules, Formatting.Indented));
        }
    }
}
