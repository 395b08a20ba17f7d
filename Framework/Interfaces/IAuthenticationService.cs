namespace LANDAVEL.Client.Framework.Interfaces
{
    /// <summary>The client's sign-in with the vendor's server.</summary>
    public interface IAuthenticationService
    {
        /// <summary>True when the server accepts the token this computer holds.</summary>
        bool TokenIsValid();
    }
}
