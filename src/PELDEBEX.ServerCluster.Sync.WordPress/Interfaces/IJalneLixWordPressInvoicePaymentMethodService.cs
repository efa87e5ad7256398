namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site InvoicePaymentMethod records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressInvoicePaymentMethodService : IJalneLixWordPressObjectService<JalneLixWordPressInvoicePaymentMethod, WordPressInvoicePaymentMethod, WordPressInvoicePaymentMethodSyncHeader>
    {
    }
}
