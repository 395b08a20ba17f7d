/*
 * Bag of flags, dates and a cycle count, grouped by the comments below. There is no constructor,
 * so the bools start false, the int zero and each DateTime at DateTime.MinValue.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
	public class ClientSyncParameters
	{
		public bool UserIsActive { get; set; }
		public bool UserIsAuthenticated { get; set; }
		public DateTime ServerTimeStampUTC { get; set; }

		//CUT LOG PARAMS
		public bool UploadCutLog { get; set; }
		public bool UploadCutLogImgs { get; set; }
		public DateTime LastCutLogItemDate { get; set; }

		//AUTO EXPIRATION PARAMS
		public int AutoExpirationCycle { get; set; }
		public DateTime ServerExpDateUTC { get; set; }

		//DB UPDATE PARAM
		public bool KillSwitch { get; set; }
	}
}
