using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models.SyncParams
{
    /// <summary>
    /// Filters of a group sync.
    /// </summary>
    public class GroupsSyncParams : BaseSyncParams
    {
        public GroupsSyncParams()
        {
            CustomFieldIds = new List<string>();
        }

        public List<string> CustomFieldIds { get; set; }
    }
}
