using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using Accounting.ClassLibrary;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;

namespace Accounting
{
	/// <summary>
	/// The Accounting program: what its windows share (the user logged in, his options, the customer of the
	/// client) and the single instance: a second start brings the running Accounting to the front.
	/// </summary>
	public static partial class Program
	{
		/// <summary>The message the running Accounting's windows get when Accounting is started again.</summary>
		public const int WM_SHOWFIRSTINSTANCE = 0x8000 + 0x1A5;

		/// <summary>The user logged in (frmLogin).</summary>
		public static UserInfo CurrentUser = null;

		/// <summary>The customer (LANDAVEL account) of the client on this computer.</summary>
		public static CustomerInfo Customer = new CustomerInfo();

		public static Options ProgramOptions = null;

		public static OemInfo OEMInfo = new OemInfo(Path.Combine(LANDAVELClientFolders.INSTALL_FOLDER, "oem.txt"));

		/// <summary>Accounting's key under HKEY_CURRENT_USER.</summary>
		public static string RegRootPath = @"Software\LANDAVELSoftware\Accounting";

		private static frmWait progressForm = null;
		private static TcpListener instanceListener = null;

		/// <summary>The "please wait" window of long tasks.</summary>
		public static frmWait ProgressForm
		{
			get
			{
				if (progressForm == null || progressForm.IsDisposed)
					progressForm = new frmWait();
				return progressForm;
			}
		}

		/// <summary>The folder of FD's cut log (its thumbnails are in Thumbnails there).</summary>
		public static string FDCutlogPath
		{
			get { return FDFolders.ObtainFDCutLogPath(); }
		}

		/// <summary>Restores the window and brings it to the front.</summary>
		public static void ShowToFront(IntPtr window)
		{
			Form form = Control.FromHandle(window) as Form;
			if (form == null)
				return;
			if (form.WindowState == FormWindowState.Minimized)
				form.WindowState = FormWindowState.Normal;
			form.Show();
			form.BringToFront();
			form.Activate();
		}

		/// <summary>
		/// true when no other Accounting runs on this computer; it then listens for later starts (on a loopback
		/// port written to Temp\Accounting.instance). false when one runs: that one is told to come to the front.
		/// </summary>
		public static bool IsFirstInstance()
		{
			string portFile = Path.Combine(LANDAVELClientFolders.TempPath, "Accounting.instance");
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
					// the Accounting that wrote the file has ended
				}
			}

			instanceListener = new TcpListener(IPAddress.Loopback, 0);
			instanceListener.Start();
			File.WriteAllText(portFile, ((IPEndPoint)instanceListener.LocalEndpoint).Port.ToString());
			Thread thread = new Thread(ListenToNextInstances);
			thread.IsBackground = true;
			thread.Start();
			return true;
		}

		private static void ListenToNextInstances()
		{
			while (true)
			{
				instanceListener.AcceptTcpClient().Close();
				try
				{
					// the window may close while it is looked up
					Form main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
					if (main != null)
					{
						main.BeginInvoke((MethodInvoker)delegate
						{
							Message message = Message.Create(main.Handle, WM_SHOWFIRSTINSTANCE, IntPtr.Zero, IntPtr.Zero);
							main.WindowTarget.OnMessage(ref message);
						});
					}
				}
				catch (Exception ex)
				{
					TalneVan.ExcHandler.ProcessException(ex, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
				}
			}
		}
	}
}
