using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models.SyncParams
{
    /// <summary>
    /// Filters of a user sync.
    /// </summary>
    public class UsersSyncParams : BaseSyncParams
    {
        public UsersSyncParams()
        {
            CustomFieldIds = new List<string>();
        }

        public List<string> CustomFieldIds { get; set; }
    }
}
