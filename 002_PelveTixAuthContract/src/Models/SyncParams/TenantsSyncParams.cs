namespace PelveTix.Auth.Contract.Models.SyncParams
{
    /// <summary>
    /// Filters of a tenant sync.
    /// </summary>
    public class TenantsSyncParams : BaseSyncParams
    {
    }
}
