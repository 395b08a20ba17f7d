/*
 * Holds kit measurements, pricing and roll-width data. It reads three numbers from a
 * pipe-delimited string and writes a short semicolon-separated summary. The static roll-width
 * lists build a new array on each read, so callers may change a returned array without affecting
 * later reads. IsValid only checks that a positive area was set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class KitDetailsInfo
	{
		public static int[] PRollWidths
		{
			get
			{
				return new int[] { 12, 18, 24, 30, 36, 40, 48, 60 };
			}
		}

		public static int[] TRollWidths
		{
			get
			{
				return new int[] { 20, 24, 30, 36, 40 };
			}
		}

		public static int[] VRollWidths
		{
			get
			{
				return new int[] { 12, 18, 24, 30, 36, 40, 48, 60 };
			}
		}

		/// <summary>
		/// Starts from the P widths, appends any T or V widths not already present, then sorts. P
		/// supplies 12 through 60, T adds only 20, and V adds nothing, so the result is 12, 18, 20,
		/// 24, 30, 36, 40, 48, 60.
		/// </summary>
		public static int[] AllRollWidths
		{
			get
			{
				List<int> list = new List<int>();
				for (int i = 0; i < PRollWidths.Length; i++)
				{
					list.Add(PRollWidths[i]);
				}
				for (int i = 0; i < TRollWidths.Length; i++)
				{
                    if (!list.Contains(TRollWidths[i]))
                    {
                        list.Add(TRollWidths[i]);
                    }
				}
				for (int i = 0; i < VRollWidths.Length; i++)
				{
                    if (!list.Contains(VRollWidths[i]))
                    {
                        list.Add(VRollWidths[i]);
                    }
				}
				list.Sort();
				return list.ToArray();
			}
		}

		public double SQFT { get; set; }
		public double FrontWindowsSQFT { get; set; }
		public double FrontWindowsPrice { get; set; }
		public double Difficulty { get; set; }
		public double Width { get; set; }
		public double Length { get; set; }
		public int RollWidth { get; set; }
		public double WastePart { get; set; }
		public double DownloadPrice { get; set; }
		public double SuggestedRetail { get; set; }


		/// <summary>
		/// Each part appears only when its value is positive. The area parts always use en-US
		/// digits, so SQFT 25.5 with front windows 3 gives "25.50:3.00ft". Difficulty and the
		/// currency use the current culture. The currency part prints SuggestedRetail even when
		/// only DownloadPrice is positive. A roll width of 60 prints 60".
		/// </summary>
		public override string ToString()
		{
			List<string> strList = new List<string>();
			if (SQFT > 0)
			{
				if (FrontWindowsSQFT > 0)
				{
					strList.Add(string.Format(new System.Globalization.CultureInfo("EN-us").NumberFormat, "{0:F2}:{1:F2}ft", SQFT, FrontWindowsSQFT));
				}
				else
				{
					strList.Add(string.Format(new System.Globalization.CultureInfo("EN-us").NumberFormat, "{0:F2}ft", SQFT));
				}

			}
			if (Difficulty > 0)
			{
				strList.Add(string.Format("{0:F1}", Difficulty));
			}
			if (SuggestedRetail > 0 || DownloadPrice > 0)
				strList.Add(string.Format("{0:C}", SuggestedRetail));
			if (RollWidth > 0)
				strList.Add(string.Format("{0}\"", RollWidth));
			return string.Join("; ", strList.ToArray());
		}

		/// <summary>
		/// Splits on '|' and ignores the first part. Parts 1 to 3 become SQFT, Difficulty and
		/// SuggestedRetail, so "x|25.5|2|199" sets 25.5, 2 and 199. Only a decimal point is
		/// allowed, so "-1" or "1,000" fails to parse and that property keeps its old value. The
		/// method returns true whenever there are at least four parts, even if none of them parsed,
		/// and false with nothing changed otherwise.
		/// </summary>
		public bool Parse(string kitDetails)
		{
			bool bRet = false;
			var space = kitDetails.Split('|');
			if (space.Length >= 4)
			{
				double value = 0;
				if (double.TryParse(space[1], System.Globalization.NumberStyles.AllowDecimalPoint, new System.Globalization.CultureInfo("en-US").NumberFormat, out value))
				{
					SQFT = value;
				}
				value = 0;
				if (double.TryParse(space[2], System.Globalization.NumberStyles.AllowDecimalPoint, new System.Globalization.CultureInfo("en-US").NumberFormat, out value))
				{
					Difficulty = value;
				}
				value = 0;
				if (double.TryParse(space[3], System.Globalization.NumberStyles.AllowDecimalPoint, new System.Globalization.CultureInfo("en-US").NumberFormat, out value))
				{
					SuggestedRetail = value;
				}
				bRet = true;
			}
			return bRet;
		}

		public bool IsValid
		{
			get
			{
				return SQFT > 0;
			}
		}

		public KitDetailsInfo()
		{
			SQFT = 0;
			FrontWindowsSQFT = 0;
			Difficulty = 0;
			SuggestedRetail = 0;
		}
	}
}
