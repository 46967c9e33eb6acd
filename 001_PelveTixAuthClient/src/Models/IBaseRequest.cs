namespace PelveTix.Auth.Client.Models
{
    /// <summary>
    /// The caller's key, device and client name that a request carries.
    /// </summary>
    public interface IBaseRequest
    {
        string UserApiKey { get; set; }
        string DeviceId { get; set; }
        string ClientName { get; set; }
    }
}
