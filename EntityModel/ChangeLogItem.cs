/*
 * One change-log record holding ValueA and ValueB for a Path, tied to a customer, optional
 * license, user and application. Each new instance gets a fresh GUID and the current UTC time; the
 * other fields start null.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
	public class ChangeLogItem
	{

		public Guid ChangeLogItemID { get; set; }
		public string CustomerID { get; set; }
		public Guid? LicenseID { get; set; }
		public string Path { get; set; }
		public string ValueA { get; set; }
		public string ValueB { get; set; }
		public DateTime TimeStampUTC { get; set; }
		public string ChangedByUserID { get; set; }
		public string ApplicationID { get; set; }
		
		public ChangeLogItem()
		{
			ChangeLogItemID = Guid.NewGuid();			
			TimeStampUTC = DateTime.Now.ToUniversalTime();
		}
	}
}
