using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using LANDAVEL.Client.Config;

namespace LANDAVEL.Client.Framework.Helpers
{
    /// <summary>
    /// One running copy of a program per computer (the report tool, Accounting): the first start listens on a loopback
    /// port written to Temp\&lt;name&gt;.instance; a later start finds it there, tells it and is told to end. The running
    /// program's main window then gets the message showMessage (it comes to the front).
    /// </summary>
    public static class SingleInstanceHelper
    {
        /// <summary>true when no other copy runs (this one now listens for later starts); false when one runs: it was told.</summary>
        public static bool IsFirstInstance(string name, int showMessage, string applicationName)
        {
            string portFile = Path.Combine(LANDAVELClientFolders.TempPath, name + ".instance");
            int port;
            if (File.Exists(portFile) && int.TryParse(File.ReadAllText(portFile), out port))
            {
                try
                {
                    using (TcpClient client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, port);
                        return false;
                    }
                }
                catch (SocketException)
                {
                    // the program that wrote the file has ended
                }
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            File.WriteAllText(portFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            new Thread(() => ListenToNextInstances(listener, showMessage, applicationName)) { IsBackground = true }.Start();
            return true;
        }

        private static void ListenToNextInstances(TcpListener listener, int showMessage, string applicationName)
        {
            while (true)
            {
                listener.AcceptTcpClient().Close();
                try
                {
                    // the window may close while it is looked up
                    Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                    if (main != null)
                    {
                        main.BeginInvoke((MethodInvoker)delegate
                        {
                            Message message = Message.Create(main.Handle, showMessage, IntPtr.Zero, IntPtr.Zero);
                            main.WindowTarget.OnMessage(ref message);
                        });
                    }
                }
                catch (Exception ex)
                {
                    TalneVan.ExcHandler.ProcessException(ex, applicationName);
                }
            }
        }
    }
}
