/*
 * Carries an access token, its lifetime in seconds and its token type as settable properties.
 */
using System.Net.Http;
using PelveTix.Auth.Contract;

namespace PelveTix.Auth.Client.Code.ApiClients.AccessToken
{
    public class AccessTokenAsyncResult
    {
        public string AccessToken {get;set;}
        public long ExpiresInSec {get;set;}
        public string TokenType {get;set;}
    }
}
