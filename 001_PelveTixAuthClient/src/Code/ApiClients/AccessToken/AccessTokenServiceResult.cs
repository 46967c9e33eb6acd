/*
 * Wraps one token request made by AccessTokenService.GetAccessToken. It holds the start and end
 * times, the issue date moved back by the expiry margin, the manager's response, and any caught
 * exception or error text.
 */
using System;

namespace PelveTix.Auth.Client.Code.ApiClients.AccessToken
{
    public class AccessTokenServiceResult
    {
        /// <summary>
        /// Starts with an empty AccessTokenResult, which stays in place when the manager throws
        /// before returning.
        /// </summary>
        public AccessTokenServiceResult()
        {
            this.AccessTokenResult = new AccessTokenResult();
        }

        public DateTime StartExecutionTime { get; set; }

        public DateTime? EndExecutionTime { get; set; }

        public DateTime CalculatedAccessTokenIssuerDate { get; set; }

        public AccessTokenResult AccessTokenResult { get; set; }

        public Exception Exception { get; set; }

        public string ExceptionString { get; set; } = null;

        /// <summary>
        /// True only when the response is valid, has a non-empty token and a positive lifetime, and
        /// no exception or error text was recorded.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (this.AccessTokenResult == null || this.AccessTokenResult.IsValid == false)
                    return false;

                if (string.IsNullOrEmpty(this.AccessTokenResult.AccessToken))
                    return false;

                if (this.AccessTokenResult.ExpiresInSec <= 0)
                    return false;

                if(this.Exception != null)
                    return false;

                if (string.IsNullOrEmpty(this.ExceptionString) == false)
                    return false;


                return true;
            }
        }

    }
}
