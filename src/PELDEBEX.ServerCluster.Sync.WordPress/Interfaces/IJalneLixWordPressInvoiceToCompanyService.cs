namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site InvoiceToCompany records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressInvoiceToCompanyService : IJalneLixWordPressObjectService<JalneLixWordPressInvoiceToCompany, WordPressInvoiceToCompany, WordPressInvoiceToCompanySyncHeader>
    {
    }
}
