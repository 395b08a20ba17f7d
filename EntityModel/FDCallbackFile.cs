/*
 * Serializable settings for one file, covering titles, codes, a VIN, save and open behaviour,
 * mirroring, a cut limit, a view mode and message texts. The constructor sets RestrictSave and
 * DeleteOnOpen to false, MaxNumberOfCuts to 0 and ViewMode to "fill"; Mirror starts false and the
 * strings start null.
 */
using System;

namespace LANDAVEL.Client.EntityModel
{
	[Serializable]
	public class FDCallbackFile : LANDAVELBaseInfo
	{
		public string FileName { get; set; }
		public string FDTitle { get; set; }
		public string CutLogTitle { get; set; }
		public string FDCode { get; set; }
		public string VIN { get; set; }
		public bool RestrictSave { get; set; }
		public bool DeleteOnOpen { get; set; }
		public bool Mirror { get; set; }
		public int MaxNumberOfCuts { get; set; }
		public string ViewMode { get; set; }
		public string Warning { get; set; }
		public string Info { get; set; }

		public FDCallbackFile() : base()
		{
			RestrictSave = false;
			DeleteOnOpen = false;
			MaxNumberOfCuts = 0;
			// ViewMode is a free string; "fill" is the only value this class assigns.
			ViewMode = "fill";
		}
	}
}
