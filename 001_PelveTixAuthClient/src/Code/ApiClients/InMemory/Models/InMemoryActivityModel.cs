/*
 * Holds one activity's id, display name and claim value, as copied from an activity config entry
 * by the in-memory test data builders.
 */
using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    #region Activity
    public class InMemoryActivityModel
    {
        public string ActivityId { get; set; }
        public string ActivityName { get; set; }
        public string ClaimValue { get; set; }
    }
    #endregion
}
