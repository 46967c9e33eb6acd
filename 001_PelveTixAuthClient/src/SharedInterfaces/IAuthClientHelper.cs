namespace PelveTix.Auth.Client.SharedInterfaces
{
    /// <summary>
    /// Creates the GraphQL client that the GraphQL services post through.
    /// </summary>
    public interface IAuthClientHelper
    {
        IGraphQLVPBaseClient CreateGraphQLClient(string apiUrl);
    }
}
