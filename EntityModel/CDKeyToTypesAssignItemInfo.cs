/*
 * Pairs one CD key pattern with a list of pattern types. The constructor starts that list empty so
 * callers can add to it at once, but the public setter can still replace it with null.
 */
using System.Collections.Generic;

namespace LANDAVEL.Client.EntityModel
{
	public class CDKeyToTypesAssignItemInfo
	{
		private string _cdKeyPattern;
		private List<PatternTypeInfo> _patternTypes;

		public string CDKeyPattern
		{
			get { return _cdKeyPattern; }
			set { _cdKeyPattern = value; }
		}

		public List<PatternTypeInfo> PatternTypes
		{
			get { return _patternTypes; }
			set { _patternTypes = value; }
		}

		public CDKeyToTypesAssignItemInfo(string cdKeyPattern)
		{
			_cdKeyPattern = cdKeyPattern;
			_patternTypes = new List<PatternTypeInfo>();
		}
	}
}
