using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel.Enum;

namespace LANDAVEL.Client.Reports
{
    /// <summary>
    /// The report tool LANDAVEL.Client.Reports.exe (FormReporting, which names this class): the OEM branding, the global
    /// settings, the command line (report=N [days=D] [cfg=name]: run the report N unattended with the filter choices
    /// of its last run or a saved configuration; reportsw=N [reportdays=D]: show the report N, D days back) and the
    /// single instance: a second start brings the running tool to the front (through a loopback port named in
    /// Temp\ReportTool.instance) and ends.
    /// </summary>
    public static class Program
    {
        /// <summary>The message the running tool's window gets when the tool is started again.</summary>
        public static int WM_SHOWFIRSTINSTANCE = 0x8000 + 0x1A6;

        public static OemInfo OEM = new OemInfo(Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, "oem.txt"));

        public static GlobalConfigInfo CONFIG = new GlobalConfigInfo();

        public static ReportCmdParameters CmdParameters = new ReportCmdParameters();

        private static TcpListener instanceListener;

        public static int Main(string[] args)
        {
            CmdParameters = ReportCmdParameters.Parse(args);
            if (!IsFirstInstance())
            {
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

        private static bool IsFirstInstance()
        {
            string portFile = Path.Combine(LANDAVELClientFolders.TempPath, "ReportTool.instance");
            int port;
            if (File.Exists(portFile) && int.TryParse(File.ReadAllText(portFile), out port))
            {
                try
                {
                    new TcpClient().Connect(IPAddress.Loopback, port);
                    return false;
                }
                catch (SocketException)
                {
                    // the tool that wrote the file has ended
                }
            }
            instanceListener = new TcpListener(IPAddress.Loopback, 0);
            instanceListener.Start();
            File.WriteAllText(portFile, ((IPEndPoint)instanceListener.LocalEndpoint).Port.ToString());
            new Thread(() =>
            {
                while (true)
                {
                    instanceListener.AcceptTcpClient().Close();
                    Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                    main?.BeginInvoke((MethodInvoker)delegate
                    {
                        Message message = Message.Create(main.Handle, WM_SHOWFIRSTINSTANCE, IntPtr.Zero, IntPtr.Zero);
                        main.WindowTarget.OnMessage(ref message);
                    });
                }
            }) { IsBackground = true }.Start();
            return true;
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
