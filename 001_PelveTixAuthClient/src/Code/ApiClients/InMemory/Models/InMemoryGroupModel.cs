/*
 * Holds a group's id, name and owning tenant, plus a nullable deletion time, extending
 * AuthBaseModel.
 */
using System;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    public class InMemoryGroupModel : AuthBaseModel
    {
        public string TenantId { get; set; }
        public string GroupId { get; set; }
        public string Name { get; set; }
        public DateTime? DeletedUtc { get; set; }
    }
}
