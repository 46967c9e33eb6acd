/*
 * Holds one role and entity link, with the entity's type and name and a deleted flag.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL
{
    public class RoleEntityExportModel
    {
        public string roleId { get; set; }
        public string entityId { get; set; }
        public string entityType { get; set; }
        public string entityName { get; set; }
        public bool deleted { get; set; }
    }
}
