using System;

namespace PelveTix.Auth.Client.Code.ApiClients.AccessToken
{
    public enum AccessTokenServiceUserType
    {
        Normal = 0,
        BackgroundJob = 1
    }
    public class AccessTokenParams
    {
        /// <summary>
        /// The default is already Normal as value 0; this sets it explicitly.
        /// </summary>
        public AccessTokenParams()
        {
            this.ServiceUserType = AccessTokenServiceUserType.Normal;
        }

        public string AccessTokenBearerString { get; set; } // The actual access token string/id


        /// <summary>
        /// Set to the fetch start minus the margin, not the time the server issued the token.
        /// </summary>
        public DateTime AccessTokenIssuerDate { get; set; } // When was it issued last time

        public long LatestAccessTokenExpireInSec { get; set; } // The number of seconds after the token is expired



        public AccessTokenServiceUserType ServiceUserType { get; set; }
    }
}
