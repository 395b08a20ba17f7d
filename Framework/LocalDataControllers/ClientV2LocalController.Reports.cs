namespace LANDAVEL.Client.Framework
{
    /// <summary>The client's local data; the report tool hands it to its filters.</summary>
    public partial class ClientV2LocalController
    {
        public ClientV2LocalController() : this(null)
        {
        }
    }
}
