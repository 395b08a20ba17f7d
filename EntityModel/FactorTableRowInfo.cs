/*
 * Serializable factor table row. Its threshold is held as either a double or a string, with the
 * chosen type recorded beside it, and it also carries a list of cells and a deleted flag. The
 * static Compare and CompareDesc methods order rows by threshold, numerically when both thresholds
 * parse as numbers and as text otherwise.
 */
using System;
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class FactorTableRowInfo : LANDAVELBaseInfo
	{

		private string _id;
		private object _thresholdValue;
		private Type _thresholdValueType;
		private List<FactorTableCellInfo> _cells;
		private bool _deleted;

		public string ID
		{
			get { return _id; }
			set { _id = value; }
		}


		public object ThresholdValue
		{
			get { return _thresholdValue; }
			set { _thresholdValue = value; }
		}


		public Type ThresholdValueType
		{
			get { return _thresholdValueType; }
			set { _thresholdValueType = value; }
		}

		public List<FactorTableCellInfo> Cells
		{
			get { return _cells; }
			set { _cells = value; }
		}


		public bool Deleted
		{
			get { return _deleted; }
			set { _deleted = value; }
		}



		/// <summary>
		/// A new row starts with a GUID string ID, no cells, not deleted, and an empty-string
		/// threshold typed as string.
		/// </summary>
		public FactorTableRowInfo()
		{
			_deleted = false;
			_id = Guid.NewGuid().ToString();
			_cells = new List<FactorTableCellInfo>();
			_thresholdValue = string.Empty;
			_thresholdValueType = typeof(string);
		}

		/// <summary>
		/// The threshold is parsed with the current culture. For example "12.5" is stored as the
		/// double 12.5 with type double, while "high" stays the string "high". A null argument
		/// fails to parse and is stored as null with type string.
		/// </summary>
		public FactorTableRowInfo(string id, string thresholdValue) : this()
		{
			_id = id;
			var d = -1.0;

			if(!double.TryParse(thresholdValue, out d))
			{
				_thresholdValue = thresholdValue;
				_thresholdValueType = typeof(string);
			}
			else
			{
				_thresholdValue = d;
				_thresholdValueType = typeof(double);
			}
		}

		/// <summary>
		/// Negates Compare for descending order, for example
		/// List.Sort(FactorTableRowInfo.CompareDesc).
		/// </summary>
		public static int CompareDesc(FactorTableRowInfo r1, FactorTableRowInfo r2)
		{
			return Compare(r1, r2) * -1;
		}

		/// <summary>
		/// Each threshold is turned into a string and parsed again. When both parse, "9" comes
		/// before "10"; when either fails, the current-culture string comparison decides. Equal
		/// numbers return 0, and a null threshold throws on ToString.
		/// </summary>
		public static int Compare(FactorTableRowInfo r1, FactorTableRowInfo r2)
		{
			var r1val = 0.0;
			var r2val = 0.0;

			var result = 0;

			if(double.TryParse(r1.ThresholdValue.ToString(), out r1val) && double.TryParse(r2.ThresholdValue.ToString(), out r2val))
			{
				if(r1val > r2val)
				{
					result = 1;
				}
				if(r1val < r2val)
				{
					result = -1;
				}
			}
			else
			{
				result = string.Compare(r1.ThresholdValue.ToString(), r2.ThresholdValue.ToString());
			}
			return result;
		}
	}
}
