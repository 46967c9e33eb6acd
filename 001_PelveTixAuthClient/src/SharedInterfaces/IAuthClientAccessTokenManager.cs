/*
 * Returns one token response per call; AccessTokenService catches and wraps its exceptions.
 */
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;

namespace PelveTix.Auth.Client.SharedInterfaces
{
    public interface IAuthClientAccessTokenManager
    {
        AccessTokenResult GetAccessToken();
    }
}
