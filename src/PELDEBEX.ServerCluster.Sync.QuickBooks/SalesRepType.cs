/*
 * Sales rep kinds numbered 1 to 3, so the default value 0 names no member.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public enum SalesRepType
    {
        Vendor = 1,
        Employee = 2,
        Other = 3
    }
}
