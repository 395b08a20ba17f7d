using Accounting.Controllers;

namespace Accounting
{
	public static partial class Program
	{
		/// <summary>Accounting's own tasks on the material inventory.</summary>
		public static AccountingController accountingController = new AccountingController();
	}
}
