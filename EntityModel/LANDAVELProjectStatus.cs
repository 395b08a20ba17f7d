namespace LANDAVEL.Client.EntityModel
{
    /// <summary>
    /// Decals to be requested
    /// </summary>
    public enum LANDAVELProjectStatus
    {
        /// <summary>
        /// Value indicating that the project is new, meaning that request has not been yet sent to the server
        /// </summary>
        New = 0,
        /// <summary>
        /// Value indicating that the project has been currently accepted, and waiting to be invoiced
        /// </summary>
        Invoice = 1,

        Closed = 2,

        Quick = 3,

        /// <summary>
        /// NEW shares 0 with New, so Enum.ToString may give either name.
        /// </summary>
        NEW = New,
    }
}
