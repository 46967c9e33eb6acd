/*
 * Gets an access token synchronously by posting a client-credentials form built from the settings
 * to AccessTokenEndPoint, then reads the JSON reply into an AccessTokenResult. A non-success
 * status marks the result as an error but the body is still parsed, so the reply's error and
 * error_description reach the caller along with HttpErrorReason. Fields missing from the reply, or
 * of another JSON kind, stay null. The settings given to the constructor serve every call and are
 * attached to each result.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using PelveTix.Auth.Client.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.AccessToken
{
    /// <summary>
    /// Fetches a token with a client-credentials request to AccessTokenEndPoint and fills the
    /// token or error fields of the result from the reply.
    /// </summary>
    public class AuthClientAccessTokenManager : IAuthClientAccessTokenManager
    {
        /// <summary>
        /// One client shared by every instance of this class for all token requests.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();

        private AccessTokenSettings _accessTokenSettings;

        public AuthClientAccessTokenManager(AccessTokenSettings accessTokenSettings)
        {
            _accessTokenSettings = accessTokenSettings;
        }

        public AccessTokenResult GetAccessToken()
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "grant_type", "client_credentials" },
                { "client_id", _accessTokenSettings.ClientId },
                { "client_secret", _accessTokenSettings.Secret },
                { "scope", _accessTokenSettings.Scope }
            });

            // Blocks the calling thread until the reply arrives; a network failure surfaces as an
            // exception here rather than as an error result.
            using (var response = _httpClient.PostAsync(_accessTokenSettings.AccessTokenEndPoint, form).ConfigureAwait(false).GetAwaiter().GetResult())
            {
                var result = new AccessTokenResult { AccessTokenSettings = _accessTokenSettings };
                if (!response.IsSuccessStatusCode)
                {
                    result.IsResponseError = true;
                    // For example a 401 reply with reason Unauthorized gives "401 Unauthorized".
                    result.HttpErrorReason = (int)response.StatusCode + " " + response.ReasonPhrase;
                }

                var responseText = response.Content.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult();
                // An empty or whitespace body leaves every token and error field null; a body that
                // is not JSON makes JsonDocument.Parse throw.
                if (!string.IsNullOrWhiteSpace(responseText))
                {
                    using (var document = JsonDocument.Parse(responseText))
                    {
                        var root = document.RootElement;
                        result.AccessToken = GetString(root, "access_token");
                        result.TokenType = GetString(root, "token_type");
                        result.Error = GetString(root, "error");
                        result.ErrorDescription = GetString(root, "error_description");
                        // An expires_in sent as a string, such as "3600", is ignored and
                        // ExpiresInSec keeps its default.
                        if (root.TryGetProperty("expires_in", out var expiresIn) && expiresIn.ValueKind == JsonValueKind.Number)
                        {
                            result.ExpiresInSec = expiresIn.GetInt64();
                        }
                    }
                }
                return result;
            }
        }

        private static string GetString(JsonElement root, string name)
        {
            // Gives null when the property is absent or not a JSON string; TryGetProperty throws
            // when root is not a JSON object, for example a bare array.
            return root.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
        }
    }
}
