using Accounting.ClassLibrary;

namespace Accounting
{
	/// <summary>Makes the data layer work for the user logged in (Program.CurrentUser).</summary>
	public static class DBManager
	{
		/// <summary>The rights of the data classes (User.sCanCut, User.sCanReport) become those of Program.CurrentUser.</summary>
		public static void SwitchToUser()
		{
			Log.Write("SwitchToUser " + Program.CurrentUser.Username);
			User.sCanCut = Program.CurrentUser.CanCut;
			User.sCanReport = Program.CurrentUser.CanReport;
		}
	}
}
