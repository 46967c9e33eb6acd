/*
 * Response base whose status starts as FailureUnhandled, so a response that is never explicitly
 * updated reports failure.
 */
using PelveTix.Auth.Client.Types;

namespace PelveTix.Auth.Client.Models
{
    public class BaseResponse : IBaseResponse
    {
        public BaseResponse()
        {
            this.ResponseStatus = ResponseStatusType.FailureUnhandled;
        }

        public ResponseStatusType ResponseStatus { get; set; }
    }
}
