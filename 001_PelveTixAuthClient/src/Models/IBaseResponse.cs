using PelveTix.Auth.Client.Types;

namespace PelveTix.Auth.Client.Models
{
    /// <summary>
    /// The outcome that a response carries.
    /// </summary>
    public interface IBaseResponse
    {
        ResponseStatusType ResponseStatus { get; set; }
    }
}
