/*
 * Invoice line kinds, where the default value 0 is SalesLine.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public enum LineType
    {
        SalesLine = 0,
        DiscountLine = 1
    }
}
