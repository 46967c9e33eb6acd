/*
 * Sends a GraphQL query and its variables as one JSON POST to a fixed URL, adding every header
 * registered through AddDefaultRequestHeader, and returns the reply's data member as raw JSON text
 * for the caller to deserialize. A non-success HTTP status throws from EnsureSuccessStatusCode,
 * and a non-empty errors array throws with all messages joined, so a returned response never
 * carries GraphQL errors. A missing or null data member yields Data null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using PelveTix.Auth.Client.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL
{
    /// <summary>
    /// Posts GraphQL requests as JSON to one URL and hands back the raw JSON text of the reply's
    /// data; a reply with errors throws with their messages.
    /// </summary>
    public class GraphQLVPBaseClient : IGraphQLVPBaseClient
    {
        /// <summary>
        /// Shared by all instances, so per-client headers are put on each request message, never on
        /// this client.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();

        private readonly string _apiUrl;
        private readonly Dictionary<string, string> _defaultRequestHeaders = new Dictionary<string, string>();

        public GraphQLVPBaseClient(string apiUrl)
        {
            _apiUrl = apiUrl;
        }

        public void AddDefaultRequestHeader(string name, string value)
        {
            // Setting the same name again replaces the earlier value.
            _defaultRequestHeaders[name] = value;
        }

        public GraphQLVPBaseResponse Post(GraphQLVPBaseRequest request)
        {
            // For example Query "{ x }" with Variables null gives {"query":"{ x
            // }","variables":null}.
            var body = JsonSerializer.Serialize(new Dictionary<string, object> { { "query", request.Query }, { "variables", request.Variables } });
            using (var httpRequest = new HttpRequestMessage(HttpMethod.Post, _apiUrl))
            {
                httpRequest.Content = new StringContent(body, Encoding.UTF8, "application/json");
                foreach (var header in _defaultRequestHeaders)
                {
                    // A header that the request's header collection refuses, such as a content
                    // header, is skipped without error.
                    httpRequest.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }

                using (var response = _httpClient.Send(httpRequest))
                {
                    response.EnsureSuccessStatusCode();
                    var responseText = response.Content.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult();
                    using (var document = JsonDocument.Parse(responseText))
                    {
                        var root = document.RootElement;
                        if (root.TryGetProperty("errors", out var errors) && errors.ValueKind == JsonValueKind.Array && errors.GetArrayLength() > 0)
                        {
                            // An entry without a message member contributes its whole JSON text
                            // instead.
                            var messages = errors.EnumerateArray().Select(x => x.TryGetProperty("message", out var message) ? message.ToString() : x.ToString());
                            throw new Exception("GraphQL errors: " + string.Join("; ", messages));
                        }

                        // An errors array that is empty or not an array falls through to here, so
                        // data is still returned.
                        var hasData = root.TryGetProperty("data", out var data) && data.ValueKind != JsonValueKind.Null;
                        return new GraphQLVPBaseResponse { Data = hasData ? data.GetRawText() : null };
                    }
                }
            }
        }
    }
}
