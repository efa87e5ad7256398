namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site InvoiceToContact records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressInvoiceToContactService : IJalneLixWordPressObjectService<JalneLixWordPressInvoiceToContact, WordPressInvoiceToContact, WordPressInvoiceToContactSyncHeader>
    {
    }
}
