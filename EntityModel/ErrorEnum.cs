namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Error types enumerator.
    /// </summary>
    public enum ErrorEnum
    {
        /// <summary>
        /// Zero means success; every error value is negative.
        /// </summary>
        NoError = 0,
        GeneralError = -1,
        AcessDeniedError = -2,
        ServiceOffline = -3
    }
}
