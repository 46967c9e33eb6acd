/*
 * Token endpoint and client credentials; AccessTokenService refuses to hand out tokens unless all
 * four are non-empty.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.AccessToken
{
    public class AccessTokenSettings
    {
        public string AccessTokenEndPoint { get; set; }

        public string ClientId { get; set; }

        public string Secret { get; set; }

        public string Scope { get; set; }
    }
}
