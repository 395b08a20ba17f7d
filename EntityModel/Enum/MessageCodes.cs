/*
 * Numbers progress messages in blocks of five per operation, with started, completed and failed
 * codes in each block.
 */
namespace LANDAVEL.Client.EntityModel.Enum
{
    public enum MessageCodes
    {
        DataSyncStarted = 100,
        DataSyncCompleted = 101,
        DataSyncFailed = 102,
        SyncStarted = 105,
        SyncCompleted = 106,
        SyncFailed = 107,
        UploadStarted = 110,
        /// <summary>
        /// Upload puts Failed before Completed (111, 112), unlike the other blocks.
        /// </summary>
        UploadFailed = 111,
        UploadCompleted = 112,
        DownloadStarted = 115,
        DownloadCompleted = 116,
        DownloadFailed = 117,
        PackageExtractStarted = 120,
        /// <summary>
        /// These take 121 and 122 implicitly from the value before them.
        /// </summary>
        PackageExtractCompleted,
        PackageExtractFailed,
 
    }
}
