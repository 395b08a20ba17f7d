using System;
using System.Diagnostics;
using LANDAVEL.Client.EntityModel.Enum;
using TalneVan;

namespace Accounting.ClassLibrary
{
	/// <summary>
	/// Trace of the Accounting program (System.Diagnostics.Trace, category "Accounting"); errors also go to
	/// the program's error log through ExcHandler.
	/// </summary>
	public static class Log
	{
		public static void Write(string message)
		{
			Trace.WriteLine(message, "Accounting");
		}

		public static void Write(object sender, string message)
		{
			Write(string.Format("{0}: {1}", sender == null ? "" : sender.GetType().Name, message));
		}

		public static void Error(object sender, string method, Exception ex)
		{
			Write(sender, method + ": " + ex.Message);
			ExcHandler.ProcessException(ex, LANDAVELApplications.Accounting.ToString());
		}
	}
}
