using System;
using System.IO;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel.Enum;
using LANDAVEL.Client.Framework.Helpers;

namespace LANDAVEL.Client.Reports
{
    /// <summary>
    /// The report tool LANDAVEL.Client.Reports.exe (FormReporting, which names this class): the OEM branding, the global
    /// settings, the command line (report=N [days=D] [cfg=name]: run the report N unattended with the filter choices
    /// of its last run or a saved configuration; reportsw=N [reportdays=D]: show the report N, D days back) and the
    /// single instance: a second start brings the running tool to the front (SingleInstanceHelper) and hands its
    /// scheduled run or its report to show on to it, then ends.
    /// </summary>
    public static class Program
    {
        /// <summary>The message the running tool's window gets when the tool is started again.</summary>
        public static int WM_SHOWFIRSTINSTANCE = 0x8000 + 0x1A6;

        public static OemInfo OEM = new OemInfo(Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, "oem.txt"));

        public static GlobalConfigInfo CONFIG = new GlobalConfigInfo();

        public static ReportCmdParameters CmdParameters = new ReportCmdParameters();

        public static int Main(string[] args)
        {
            CmdParameters = ReportCmdParameters.Parse(args);
            if (!SingleInstanceHelper.IsFirstInstance("ReportTool", WM_SHOWFIRSTINSTANCE, LANDAVELApplications.Reports.ToString()))
            {
                // a scheduled run goes to the running tool as report<N>.ev (FormReporting's watcher of WatchUp)
                if (CmdParameters.ReportToRun != Model.Enum.Reports.None)
                {
                    File.WriteAllText(Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, string.Format("report{0}.ev", (int)CmdParameters.ReportToRun)), CmdParameters.ReportCfgName ?? "");
                }
                // a report to show goes as reportsw<N>_<D>.ev (D is 0 when no days are given), a new file each time:
                // the watcher leaves it behind and is told of new files only
                if (CmdParameters.ReportToShow != Model.Enum.Reports.None)
                {
                    string showFile = Path.Combine(LANDAVELClientFolders.WtatchUpFullPath, string.Format("reportsw{0}_{1}.ev", (int)CmdParameters.ReportToShow, CmdParameters.ReportDays));
                    File.Delete(showFile);
                    File.WriteAllText(showFile, "");
                }
                return 0;
            }
            CONFIG.Load();
            ClientConfigurationHelper.ApplyConfiguration(null);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (s, e) => TalneVan.ExcHandler.ProcessException(e.Exception, LANDAVELApplications.Reports.ToString());
            Application.Run(new FormReporting());
            return 0;
        }

        /// <summary>Restores the window and brings it to the front.</summary>
        public static void ShowToFront(IntPtr window)
        {
            Form form = Control.FromHandle(window) as Form;
            if (form != null)
            {
                if (form.WindowState == FormWindowState.Minimized)
                {
                    form.WindowState = FormWindowState.Normal;
                }
                form.Show();
                form.Activate();
            }
        }
    }

    /// <summary>The report tool's command line: report=N days=D cfg=name reportsw=N reportdays=D.</summary>
    public class ReportCmdParameters
    {
        public Model.Enum.Reports ReportToRun { get; set; }
        public Model.Enum.Reports ReportToShow { get; set; }
        public int ReportDays { get; set; }
        public string ReportCfgName { get; set; }

        public static ReportCmdParameters Parse(string[] args)
        {
            var parameters = new ReportCmdParameters();
            foreach (string arg in args)
            {
                string[] pair = arg.Split(new[] { '=' }, 2);
                string value = pair.Length == 2 ? pair[1].Trim() : "";
                int number;
                int.TryParse(value, out number);
                switch (pair[0].Trim().ToLowerInvariant())
                {
                    case "report": parameters.ReportToRun = (Model.Enum.Reports)number; break;
                    case "reportsw": parameters.ReportToShow = (Model.Enum.Reports)number; break;
                    case "days":
                    case "reportdays": parameters.ReportDays = number; break;
                    case "cfg": parameters.ReportCfgName = value; break;
                }
            }
            return parameters;
        }
    }
}
