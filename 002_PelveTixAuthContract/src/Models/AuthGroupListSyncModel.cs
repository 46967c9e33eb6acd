using System;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// One group row of a group sync.
    /// </summary>
    public class AuthGroupListSyncModel : AuthBaseModel
    {
        public string GroupId { get; set; }
        public string TenantId { get; set; }
        public string Name { get; set; }
        public DateTime? DeletedUtc { get; set; }
    }
}
