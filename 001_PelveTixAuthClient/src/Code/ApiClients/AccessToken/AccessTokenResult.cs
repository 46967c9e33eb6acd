/*
 * Holds one token endpoint response: the success fields (token, lifetime in seconds, type and
 * settings) and the error fields. IsValid reports failure when IsResponseError is set or when any
 * of Error, ErrorDescription or HttpErrorReason is non-empty.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.AccessToken
{
    public class AccessTokenResult
    {
        // ok response params
        public string AccessToken { get; set; }
        public long ExpiresInSec { get; set; }
        public string TokenType { get; set; }
        public AccessTokenSettings AccessTokenSettings { get; set; }
        // error response params
        public string Error { get; set; }

        public string HttpErrorReason { get; set; }

        public string ErrorDescription { get; set; }

        public bool IsResponseError { get; set; } = false;

        /// <summary>
        /// An empty token or a zero lifetime still counts as valid here;
        /// AccessTokenServiceResult.IsValid adds those two checks.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (IsResponseError)
                    return false;

                if (!string.IsNullOrEmpty(Error))
                    return false;

                if (!string.IsNullOrEmpty(ErrorDescription))
                    return false;

                if (!string.IsNullOrEmpty(HttpErrorReason))
                    return false;

                return true;
            }
        }
    }
}
