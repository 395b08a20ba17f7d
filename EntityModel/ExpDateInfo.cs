/*
 * An expiration date paired with a CD key number. The parameterless constructor gives 1900-01-01
 * and a null key, and DateStr renders the date as text.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
	public class ExpDateInfo
	{
		public DateTime ExpDate { get; set; }
		public string CDKeyNumber { get; set; }


		public string DateStr
		{
			get
			{
				// Month, day, hour, minute and second are zero-padded to two digits, while the
				// year is printed as is. Milliseconds are written as a fixed ".000", and the
				// string ends with a trailing space.
				return
					string.Format("{0}-{1:d2}-{2:d2} {3:d2}:{4:d2}:{5:d2}.000 ", ExpDate.Year, ExpDate.Month, ExpDate.Day,
					              ExpDate.Hour, ExpDate.Minute, ExpDate.Second);
			}
		}

		public ExpDateInfo()
		{
			ExpDate = new DateTime(1900,1,1);
			CDKeyNumber = null;
		}

		public ExpDateInfo(DateTime expDtae, string cdKeyNumber)
			: this()
		{
			ExpDate = expDtae;
			CDKeyNumber = cdKeyNumber;
		}

	}
}
