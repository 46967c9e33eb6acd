namespace PelveTix.Auth.Client.Models
{
    /// <summary>
    /// Request base carrying the caller's key, device and client name.
    /// </summary>
    public class BaseRequest : IBaseRequest
    {
        /// <summary>
        /// Variable for IUserApiKeyRequestBase must be forced by derivered classes implicetly
        /// by crosschutting components like support, authentification, loggin and networking
        /// </summary>
        public string UserApiKey { get; set; }
        public string DeviceId { get; set; }

        public string ClientName { get; set; }
    }
}
