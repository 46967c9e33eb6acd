using PelveTix.Auth.Client.Code.ApiClients.GraphQL;
using PelveTix.Auth.Client.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    /// <summary>
    /// Creates the HTTP GraphQL client that the GraphQL services post through.
    /// </summary>
    public class AuthClientHelper : IAuthClientHelper
    {
        public IGraphQLVPBaseClient CreateGraphQLClient(string apiUrl)
        {
            return new GraphQLVPBaseClient(apiUrl);
        }
    }
}
