namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site InvoiceTerm records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressInvoiceTermService : IJalneLixWordPressObjectService<JalneLixWordPressInvoiceTerm, WordPressInvoiceTerm, WordPressInvoiceTermSyncHeader>
    {
    }
}
