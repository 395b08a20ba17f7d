/*
 * Lists client action kinds as explicit integer codes with gaps, so each member's number, not its
 * position, defines its value.
 */
namespace Landavel.Client.Console.Model
{
	public enum ActionType
	{
		/// <summary>
		/// Zero, so an unassigned ActionType field or default(ActionType) reads as Undefined.
		/// </summary>
		Undefined = 0,
		Download = 2,
		CutlogCompress = 3,
		Install = 5,
		Register = 6,
		ServiceFailure = 7,
		CheckForUpdate = 11,
		Agreement = 12,
		UpdateFull = 13,
		UpdateInc = 14,
		UpdateDiff = 15,
		RemoteSupport = 16,
		Deploy = 17,
		Skip = 18,
		RenewSubscription = 20,
		ContactDistributor = 21,
		DemoUpgrade = 22,
		StartupBanner = 23,
		DoNotShow = 99
	}
}
