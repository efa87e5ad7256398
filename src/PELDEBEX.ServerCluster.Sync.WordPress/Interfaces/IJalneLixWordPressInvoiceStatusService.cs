namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site InvoiceStatus records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressInvoiceStatusService : IJalneLixWordPressObjectService<JalneLixWordPressInvoiceStatus, WordPressInvoiceStatus, WordPressInvoiceStatusSyncHeader>
    {
    }
}
