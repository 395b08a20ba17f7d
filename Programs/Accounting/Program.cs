using System;
using System.IO;
using System.Windows.Forms;

using Accounting.ClassLibrary;
using LANDAVEL.Client.Config;
using LANDAVEL.Client.EntityModel;
using LANDAVEL.Client.Framework.Helpers;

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
		/// true when no other Accounting runs on this computer; it then listens for later starts (Temp\Accounting.instance).
		/// false when one runs: that one is told to come to the front.
		/// </summary>
		public static bool IsFirstInstance()
		{
			return SingleInstanceHelper.IsFirstInstance("Accounting", WM_SHOWFIRSTINSTANCE, LANDAVEL.Client.EntityModel.Enum.LANDAVELApplications.Accounting.ToString());
		}
	}
}
