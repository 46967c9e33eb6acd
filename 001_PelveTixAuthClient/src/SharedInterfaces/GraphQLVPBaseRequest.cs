namespace PelveTix.Auth.Client.SharedInterfaces
{
    /// <summary>
    /// Carries a GraphQL query text and its variables for the base service.
    /// </summary>
    public class GraphQLVPBaseRequest
    {
        public string Query { get; set; }

        /// <summary>
        /// The values of the query's variables, sent as the request's "variables".
        /// </summary>
        public object Variables { get; set; }
    }
}
