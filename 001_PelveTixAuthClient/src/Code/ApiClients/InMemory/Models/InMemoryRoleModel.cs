/*
 * Pairs a role id with its role name, both plain strings.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    public class InMemoryRoleModel
    {
        public string RoleId { get; set; }
        public string RoleName { get; set; }
    }
}
