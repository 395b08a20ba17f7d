using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.Reports.Model;

namespace LANDAVEL.Client.Reports.Controls
{
    /// <summary>
    /// The "Schedule" tab of a report: how a scheduler runs the report unattended with the filter choices last
    /// remembered (or a saved configuration): the command line, or an event file dropped into the watched folder.
    /// </summary>
    public class ReportSchedule : UserControl
    {
        public ReportSchedule(Model.Enum.Reports report)
        {
            this.Dock = DockStyle.Fill;
            string exe = Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, LANDAVELClientFolders.THIRDRDPARTY_REPORTTOOL_EXE_FILENAME);
            var text = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                Dock = DockStyle.Fill,
                ScrollBars = ScrollBars.Vertical,
                Font = new Font(FontFamily.GenericMonospace, 9),
                Text = string.Join(Environment.NewLine, new[]
                {
                    string.Format("To run the report \"{0}\" unattended with the filter choices of its last run:", report),
                    "",
                    string.Format("    {0} report={1} [cfg=<saved configuration>]", exe, (int)report),
                    "",
                    "or, while the report tool runs, put a file into the folder",
                    "",
                    string.Format("    {0}", Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, string.Format("report{0}.ev", (int)report))),
                    "",
                    "holding the name of a saved configuration (or nothing)."
                })
            };
            this.Controls.Add(text);
        }

        public List<ReportSettingsItemInfo> PredefinedSettings { get; set; }
    }
}
