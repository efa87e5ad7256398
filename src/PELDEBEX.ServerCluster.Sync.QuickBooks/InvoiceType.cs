/*
 * Estimate is 1 and Invoice is 2, so the default value 0 matches neither.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public enum InvoiceType
    {
        Estimate = 1,
        Invoice = 2
    }
}
