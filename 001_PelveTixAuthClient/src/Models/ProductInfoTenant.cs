/*
 * Pairs a tenant identifier string with a tenant name string.
 */
namespace PelveTix.Auth.Client.Models
{
  public class ProductInfoTenant
  {
    public string TenantId { get; set; }

    public string TenantName { get; set; }
  }
}
