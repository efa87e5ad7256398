/*
 * Customer kinds where the default value 0 is None, kept apart from Contact and Company.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public enum CustomerType
    {
        None = 0,
        Contact = 1,
        Company = 2
    }
}
