using System;
using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models.SyncParams
{
    /// <summary>
    /// Filters shared by the syncs. DeletedFilter 0 leaves deleted rows out and 1 takes them, as
    /// GraphQLUserSyncFilterEnum numbers them; a Take of 0 sets no limit.
    /// </summary>
    public class BaseSyncParams
    {
        public BaseSyncParams()
        {
            TenantIds = new List<string>();
        }

        public int DeletedFilter { get; set; }
        public DateTime? ModifiedUtcDate { get; set; }
        public long? ModifiedUtcDateTicks { get; set; }
        public int Skip { get; set; }
        public int Take { get; set; }
        public string ClientId { get; set; }
        public List<string> TenantIds { get; set; }
    }
}
