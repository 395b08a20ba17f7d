using LANDAVEL.Client.Framework.Interfaces;
using LANDAVEL.Client.Framework.Services;
using LANDAVEL.Client.Reports.Providers;

namespace Accounting
{
	public static partial class Program
	{
		private static IPriceTableService priceTableService = null;

		/// <summary>The customer's price tables (the report tool's price tags).</summary>
		public static IPriceTableService PriceTableService
		{
			get
			{
				if (priceTableService == null)
					priceTableService = new PriceTableService(new PriceTablesOLEController(), new WebApiProvider());
				return priceTableService;
			}
		}

		/// <summary>The report tool's builders making Accounting's job reports and invoices (PDF); frmMain and Quick Accounting renew it.</summary>
		public static ReportingOLEController reportingController = new ReportingOLEController(PriceTableService);

		/// <summary>Accounting's calls to the vendor's web server (e-mail of a job report).</summary>
		public static Accounting.Controllers.WebAPIController WebAPIController = new Accounting.Controllers.WebAPIController();
	}
}
