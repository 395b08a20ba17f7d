using LANDAVEL.Client.Framework.Services;

namespace Accounting
{
	public static partial class Program
	{
		/// <summary>The Accounting DB services the windows call (film types, purchase orders, jobs...).</summary>
		public static AccountingService AccountingService = new AccountingService();
	}
}
