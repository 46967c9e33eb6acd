/*
 * Holds a tenant's id and name with a nullable deletion time, extending AuthBaseModel.
 */
using System;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    public class InMemoryTenantDetailModel : AuthBaseModel
    {
        public string TenantId { get; set; }
        public string TenantName { get; set; }

        public DateTime? DeletedUtc { get; set; }
    }
}
