namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL.Responses
{
    /// <summary>
    /// Reply to the role entities mutation; handleRoleEntities is false when it is missing.
    /// </summary>
    public class HandleRoleEntitiesResponse
    {
        public bool handleRoleEntities { get; set; }
    }
}
