/*
 * Discount kinds numbered by position: None = 0, Percentage = 1, Value = 2.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public enum WordPressInvoiceDiscountType
    {
        None,

        Percentage,

        Value
    }
}
