/*
 * Combines request identity fields with a response status, so one object can serve both
 * directions. The status defaults to FailureUnhandled until something overwrites it.
 */
using PelveTix.Auth.Client.Types;

namespace PelveTix.Auth.Client.Models
{
    public class BaseWebContract : IBaseRequest, IBaseResponse
    {
        public BaseWebContract()
        {
            this.ResponseStatus = ResponseStatusType.FailureUnhandled;
        }

        public string UserApiKey { get; set; }
        public string ClientName { get; set; }

        public string DeviceId { get; set; }

        public ResponseStatusType ResponseStatus { get; set; }
    }
}
