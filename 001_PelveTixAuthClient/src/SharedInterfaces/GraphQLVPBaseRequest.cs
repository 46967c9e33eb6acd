namespace PelveTix.Auth.Client.SharedInterfaces
{
    /// <summary>
    /// Carries a GraphQL query text as one string for the base service.
    /// </summary>
    public class GraphQLVPBaseRequest
    {
        public string Query { get; set; }
    }
}
