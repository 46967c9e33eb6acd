/*
 * Provides the request plumbing shared by the GraphQL services. Connection, logging, JSON and
 * token collaborators are set once in a constructor. Every query passes through CreateClient, a
 * POST of the query and variables, and then deserialization. A new client is created for each
 * query, and when a token service is present, a bearer token is fetched and attached to that
 * client each time. The typed GetQueryResult<T> logs and rethrows failures and returns a new T
 * when the server sends no data, which is why callers null-check the response's members.
 */
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;
using System;

namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL
{
    public class GraphQLClientBaseService
    {
        private AuthClientConnection _clientConnection = null;
        private readonly AuthApiHelper _authApiHelper = null;
        private AccessTokenService _accessTokenService = null;
        private readonly AccessTokenSettings _accessTokenSettings;
        private IAuthContractLogger _logger = null;
        private IAuthClientHelper _clientHelper = null;
        private IAuthContractJsonConverter _jsonConverter = null;

        /// <summary>
        /// This constructor sets no token service or settings, so CreateClient sends no
        /// Authorization header and ClientId is null.
        /// </summary>
        public GraphQLClientBaseService(AuthClientConnection clientConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, IAuthContractJsonConverter jsonConverter, AuthApiHelper authApiHelper)
        {
            _clientConnection = clientConnection;
            _logger = logger;
            _clientHelper = clientHelper;
            _jsonConverter = jsonConverter;
            _authApiHelper = authApiHelper;
        }

        public GraphQLClientBaseService(AuthClientConnection clientConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, IAuthContractJsonConverter jsonConverter, AuthApiHelper authApiHelper, AccessTokenService accessTokenService, AccessTokenSettings accessTokenSettings)
        {
            _clientConnection = clientConnection;
            _logger = logger;
            _clientHelper = clientHelper;
            _jsonConverter = jsonConverter;
            _authApiHelper = authApiHelper;
            _accessTokenService = accessTokenService;
            _accessTokenSettings = accessTokenSettings;
        }

        /// <summary>
        /// Read from the token settings, so it is null when none were supplied.
        /// </summary>
        public string ClientId
        {
            get
            {
                return _accessTokenSettings?.ClientId;
            }
        }

        /// <summary>
        /// Returns the response's raw Data, or null when the response or its Data is null. The
        /// typed overload treats that null as "no data".
        /// </summary>
        public string GetQueryResult(string query, object variables = null)
        {
            var client = CreateClient();

            var requestBody = new GraphQLVPBaseRequest
            {
                Query = query,
                Variables = variables
            };

            var response = client.Post(requestBody);

            if (response != null && response.Data != null)
            {
                return response.Data;
            }

            return null;
        }

        /// <summary>
        /// Deserializes the raw data into T. Exceptions from the request or from deserialization
        /// are turned into a message, logged together with the exception, and thrown again. Null
        /// data skips deserialization and falls through to Activator.CreateInstance, so T needs a
        /// public parameterless constructor.
        /// </summary>
        public T GetQueryResult<T>(string query, object variables = null)
        {
            try
            {
                var resultString = GetQueryResult(query, variables);
                if (resultString != null)
                {
                    var result = _jsonConverter.DeserializeObject<T>(resultString);
                    return result;
                }
            }
            catch (Exception ex)
            {
                var exMessage = _authApiHelper.HandleExceptionToString(ex);

                _logger.LogError($"Failed to get query result from graph api message! Exception Message:  {exMessage}", ex);
                throw ex;
            }

            return (T)Activator.CreateInstance(typeof(T));
        }

        /// <summary>
        /// Appends "graphql" to the server URL, adding a slash only when one is missing. For
        /// example, "host" and "host/" both become "host/graphql". A null URL throws on EndsWith.
        /// </summary>
        public static string GetGraphQLApiUrl(string authServerUrl)
        {
            var apiUrl = authServerUrl;

            if (!apiUrl.EndsWith("/"))
            {
                apiUrl += "/";
            }

            apiUrl += "graphql";
            return apiUrl;
        }

        /// <summary>
        /// Builds the client from the connection's ApiUrl. The token is read for each client, so
        /// every query uses whatever GetAccessTokenBearerString returns at that moment. An empty
        /// token sends the request without authorization.
        /// </summary>
        private IGraphQLVPBaseClient CreateClient()
        {
            var client = _clientHelper.CreateGraphQLClient(_clientConnection.ApiUrl);

            _logger.LogDebug("Created GraphQLClient with url:" + _clientConnection.ApiUrl);

            if (_accessTokenService != null)
            {
                var accesssToken = _accessTokenService.GetAccessTokenBearerString();

                if (!string.IsNullOrEmpty(accesssToken))
                {
                    _logger.LogDebug("Bearer Token Used!");

                    // The header value is the lowercase scheme "bearer", a space, then the token.
                    var _accessToken = $"bearer {accesssToken}";

                    client.AddDefaultRequestHeader("Authorization", _accessToken);
                }
                else
                {
                    _logger.LogDebug("Bearer Token not Used!");
                }
            }

            return client;
        }
    }
}
