/*
 * Carries out the typed REST calls of its subclasses: each verb helper funnels into Send, which
 * builds one authorization header, then tries the primary ApiUrl and after it each additional
 * connection in order until one answers with a success status, whose reply is read into T. A
 * bearer token from the access token service takes precedence over basic credentials set through
 * ApplyBasicAuthentication; with neither, requests carry no authorization. Non-success statuses
 * and HttpRequestException are logged as warnings per connection, and after the last one an error
 * is logged and default(T) returned, so callers must treat null or zero as failure.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    /// <summary>
    /// Sends the REST requests of the clients to ApiUrl, then to each additional connection in
    /// turn while the request fails. When all fail, the error is logged and default(T) returned.
    /// </summary>
    public class RestClientBaseService
    {
        /// <summary>
        /// One client shared by every service instance; per-request headers go on each message,
        /// never on this client.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();

        private AuthClientConnection _clientConnection = null;
        private IAuthContractLogger _logger = null;
        private IAuthClientHelper _clientHelper = null;
        private AuthApiHelper _apiHelper = null;
        private AccessTokenService _accessTokenService = null;
        private AccessTokenSettings _accessTokenSettings = null;
        /// <summary>
        /// Stays null until ApplyBasicAuthentication is called, and once set serves every later
        /// request of this instance.
        /// </summary>
        private ApiClientBasicAuthBehaviour _basicAuthBehaviour = null;

        public RestClientBaseService(AuthClientConnection clientConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, AuthApiHelper apiHelper)
        {
            _clientConnection = clientConnection;
            _logger = logger;
            _clientHelper = clientHelper;
            _apiHelper = apiHelper;
        }

        /// <summary>
        /// With this constructor every request fetches a bearer token first, which overrides any
        /// basic credentials.
        /// </summary>
        public RestClientBaseService(AuthClientConnection clientConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, AuthApiHelper apiHelper, AccessTokenService accessTokenService, AccessTokenSettings accessTokenSettings)
            : this(clientConnection, logger, clientHelper, apiHelper)
        {
            _accessTokenService = accessTokenService;
            _accessTokenSettings = accessTokenSettings;
        }

        /// <summary>
        /// The following requests send these credentials as basic authentication.
        /// </summary>
        public void ApplyBasicAuthentication(string userName, string password)
        {
            // Replaces earlier credentials; it has no effect while an access token service is set,
            // because Send checks the token service first.
            _basicAuthBehaviour = new ApiClientBasicAuthBehaviour(userName, password);
        }

        public T Get<T>(string uri, List<Tuple<string, object>> queryParams = null)
        {
            return Send<T>(HttpMethod.Get, uri, queryParams, null);
        }

        public T Delete<T>(string uri, List<Tuple<string, object>> queryParams)
        {
            return Send<T>(HttpMethod.Delete, uri, queryParams, null);
        }

        public T Post<T>(string uri, List<Tuple<string, object>> queryParams)
        {
            return Send<T>(HttpMethod.Post, uri, queryParams, null);
        }

        public T Post<T>(string uri, object body)
        {
            return Send<T>(HttpMethod.Post, uri, null, body);
        }

        public T Put<T>(string uri, List<Tuple<string, object>> queryParams)
        {
            return Send<T>(HttpMethod.Put, uri, queryParams, null);
        }

        public T Put<T>(string uri, object body)
        {
            return Send<T>(HttpMethod.Put, uri, null, body);
        }

        /// <summary>
        /// A connection to apiUrl with additionalApiUrl, when set, as its one additional connection.
        /// </summary>
        protected static AuthClientConnection CreateClientConnection(string apiUrl, string additionalApiUrl)
        {
            // For example apiUrl "A" with additionalApiUrl "B" gives A as primary and B as its
            // only fallback; a null or empty additionalApiUrl adds none.
            var clientConnection = new AuthClientConnection { ApiUrl = apiUrl };
            if (!string.IsNullOrEmpty(additionalApiUrl))
            {
                clientConnection.AdditionalConnections.Add(new AuthClientAdditionalConnection { ApiUrl = additionalApiUrl });
            }
            return clientConnection;
        }

        private T Send<T>(HttpMethod method, string uri, List<Tuple<string, object>> queryParams, object body)
        {
            // Fetched once before any request, so a failing token fetch throws to the caller.
            AuthenticationHeaderValue authorization = null;
            if (_accessTokenService != null)
            {
                authorization = new AuthenticationHeaderValue("Bearer", _accessTokenService.GetAccessTokenBearerString());
            }
            else if (_basicAuthBehaviour != null)
            {
                var credentials = Encoding.UTF8.GetBytes(_basicAuthBehaviour.UserName + ":" + _basicAuthBehaviour.Password);
                authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(credentials));
            }

            // The primary URL is wrapped as a connection so it goes through the same loop as the
            // fallbacks, and always first; a null AdditionalConnections leaves it the only one.
            var connections = new List<AuthClientAdditionalConnection> { new AuthClientAdditionalConnection { ApiUrl = _clientConnection.ApiUrl } };
            if (_clientConnection.AdditionalConnections != null)
            {
                connections.AddRange(_clientConnection.AdditionalConnections);
            }

            // Keeps the reason of the latest failed attempt for the final error log.
            var failure = string.Empty;
            foreach (var connection in connections)
            {
                // The URL is rebuilt for each connection, so the query parameters reach every base
                // URL.
                var requestUrl = _apiHelper.GetRequestUrl(connection.ApiUrl, uri, queryParams);
                using (var request = new HttpRequestMessage(method, requestUrl))
                {
                    // The same header object is reused on every attempt, so the token is fetched
                    // once per call, not once per connection.
                    request.Headers.Authorization = authorization;
                    foreach (var requestHeader in connection.RequestHeaders)
                    {
                        request.Headers.TryAddWithoutValidation(requestHeader.Key, requestHeader.Value);
                    }
                    if (body != null)
                    {
                        // Content is created anew per attempt because each request message is
                        // disposed when its attempt ends.
                        request.Content = _apiHelper.GetHttpContentAsJson(body);
                    }

                    try
                    {
                        using (var response = _httpClient.Send(request))
                        {
                            if (response.IsSuccessStatusCode)
                            {
                                // The first success ends the loop; later connections are not
                                // tried.
                                return _apiHelper.ReadObjectResponse<T>(response).Object;
                            }
                            // For example a 503 Service Unavailable reply records "status 503
                            // Service Unavailable" and moves on to the next connection.
                            failure = "status " + (int)response.StatusCode + " " + response.ReasonPhrase;
                        }
                    }
                    catch (HttpRequestException ex)
                    {
                        // Only HttpRequestException is caught; any other exception, such as the
                        // one thrown on a timeout, leaves Send without trying further connections.
                        failure = _apiHelper.HandleExceptionToString(ex);
                    }
                }
                // The logged address joins base URL and uri without the query parameters.
                _logger.LogWarning(method + " " + connection.ApiUrl + uri + " failed with " + failure);
            }

            _logger.LogError(method + " " + uri + " failed on every connection, last with " + failure);
            // default(T) is null for reference types and zero or false for value types, which a
            // caller cannot tell apart from a real zero or false reply.
            return default(T);
        }
    }
}
