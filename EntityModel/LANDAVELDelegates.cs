/*
 * Declares nested delegate types. The general ones pass an object array, used for background work,
 * progress, data-load, validation, action, event and filter callbacks. The last three take typed
 * arguments for building self-extracting packages, signing a file and starting a database sync.
 */
namespace LANDAVEL.Client.EntityModel
{
	public class LANDAVELDelegates
	{

		#region general
		/// <summary>
		/// The only general delegate that returns a value, giving the worker's result back as
		/// object.
		/// </summary>
		public delegate object WorkerDelegate(object[] parameters);
		public delegate void ProgressChanged(object[] parameters);
		public delegate void DataLoadStarted(object[] parameters);
		public delegate void DataLoadCompleted(object[] parameters);
		public delegate void DataLoadFailed(object[] parameters);
		/// <summary>
		/// Returns bool, so subscribers report pass or fail instead of just being notified.
		/// </summary>
		public delegate bool ValidationDelegate(object[] parameters);
		public delegate void ActionFired(object[] parameters);
		public delegate void EventFired(object[] parameters);
		public delegate void FilterCompleted(object[] parameters);
		#endregion

		#region SFX Update
		public delegate void PatchCreateSFXDelegate(string workFolder, string pathToCompress, string sfxFileName, string sfxTitle, string sfxExePath);
		public delegate void PatchSFXSignDelegate(string fileToSignPath, string signToolExePath, string certFilePath, string password);
		public delegate void DBSyncCall(bool estimateOnly);
		#endregion
	}
}
