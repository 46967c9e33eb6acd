/*
 * Posts a GraphQL request and can add default request headers by name and value.
 */
namespace PelveTix.Auth.Client.SharedInterfaces
{
    public interface IGraphQLVPBaseClient
    {
        void AddDefaultRequestHeader(string name, string value);

        GraphQLVPBaseResponse Post(GraphQLVPBaseRequest request);
    }

}
