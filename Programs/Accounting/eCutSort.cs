namespace Accounting
{
	/// <summary>The columns of the cut lists (frmCarCutsList) that sort other than by text.</summary>
	public enum eCutSort
	{
		ecsCutID = 0,
		ecsOrderId = 1,
		ecsTimeStamp = 3,
		ecsWidth = 5,
		ecsLength = 6
	}
}
