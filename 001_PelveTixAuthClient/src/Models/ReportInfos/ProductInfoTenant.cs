/*
 * Identifies one tenant of a product by its id and name.
 */
namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class ProductInfoTenant
    {
        public string TenantId { get; set; }
        public string TenantName { get; set; }
    }
}
