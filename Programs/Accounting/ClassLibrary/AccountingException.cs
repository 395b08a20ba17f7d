/*
 * Defines an exception that carries only a message. Also gives display text for JobStatus: New is
 * Open, Close is Closed, and any other value is empty.
 */
using System;

namespace Accounting.ClassLibrary
{
	public class AccountingException : Exception
	{
		public AccountingException(string message) : base(message)
		{
		}
	}

	public class JobStatusName
	{
		public static string Description(JobStatus jobStatus)
		{
			switch (jobStatus)
			{
				case JobStatus.New:
					return "Open";
				case JobStatus.Close:
					return "Closed";
				default:
					return "";
			}
		}
	}
}
