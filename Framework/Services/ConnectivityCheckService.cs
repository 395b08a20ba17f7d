namespace LANDAVEL.Client.Framework.Services
{
    /// <summary>Declared by the client (Program.WebConCheckService), never created or called.</summary>
    public class ConnectivityCheckService
    {
    }
}
