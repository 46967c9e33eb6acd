/*
 * Holds a GraphQL response's data as one unparsed string.
 */
namespace PelveTix.Auth.Client.SharedInterfaces
{
    public class GraphQLVPBaseResponse
    {
        public string Data { get; set; }
    }
}
