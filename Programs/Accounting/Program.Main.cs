using System;
using System.Windows.Forms;

using Accounting.ClassLibrary;

namespace Accounting
{
	public static partial class Program
	{
		/// <summary>
		/// Starts Accounting once per computer: the main window (it upgrades the DB and asks for the login), or,
		/// with "quick [user]" (how the LogService and the UpdateService start it after a cut), quick accounting
		/// for that user: logged in at once when his password is empty, else after the login.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			if (!IsFirstInstance())
				return;

			// Mono scales the designer layouts (AutoScaleBaseSize) to its own font, several times over: keep them as drawn
			Environment.SetEnvironmentVariable("MONO_MWF_SCALING", "disable");
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// the vendor's server (e-mail of the reports) is the one of clientconfig.json, as for the client and the services
			LANDAVEL.Client.Config.ClientConfigurationHelper.ApplyConfiguration(null);

			if (args.Length > 0 && args[0].Equals("quick", StringComparison.OrdinalIgnoreCase))
			{
				new UpgradeDB().Upgrade();
				CurrentUser = frmLogin.Login(args.Length > 1 ? args[1] : "", "");
				if (CurrentUser == null)
				{
					using (frmLogin frm = new frmLogin())
					{
						if (frm.ShowDialog() != DialogResult.OK)
							return;
					}
				}
				DBManager.SwitchToUser();
				Application.Run(new frmQuickAccounting());
				return;
			}

			Application.Run(new frmMain());
		}
	}
}
