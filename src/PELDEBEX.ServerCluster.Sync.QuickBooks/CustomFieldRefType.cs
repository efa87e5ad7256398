/*
 * Custom field reference targets; the default value 0 is Contact, and Unknown is 3.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public enum CustomFieldRefType
    {
        Contact = 0,
        Job = 1,
        Invoice = 2,
        Unknown = 3
    }
}
