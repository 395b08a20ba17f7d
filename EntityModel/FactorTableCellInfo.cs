/*
 * Serializable cell of a factor table: a string ID, a double value and a pattern type string.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class FactorTableCellInfo : LANDAVELBaseInfo
	{
		private string _id;
		private double _value;
		private string _patternType;

		public string ID
		{
			get { return _id; } 
			set { _id = value; }
		}

		public double Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public string PatternType
		{
			get { return _patternType; }
			set { _patternType = value; }
		}


		/// <summary>
		/// Gives a new GUID string as the ID, a value of 0.0 and an empty pattern type.
		/// </summary>
		public FactorTableCellInfo()
		{
			_id = Guid.NewGuid().ToString();
			_value = 0.0;
			_patternType = string.Empty;
		}

		/// <summary>
		/// Stores the arguments as given, so a null ID or pattern type is kept as null.
		/// </summary>
		public FactorTableCellInfo(string id, double cellValue, string patternType)
		{
			_id = id;
			_value = cellValue;
			_patternType = patternType;
		}
	}
}
