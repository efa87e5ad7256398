namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site InvoiceDiscount records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressInvoiceDiscountService : IJalneLixWordPressObjectService<JalneLixWordPressInvoiceDiscount, WordPressInvoiceDiscount, WordPressInvoiceDiscountSyncHeader>
    {
    }
}
