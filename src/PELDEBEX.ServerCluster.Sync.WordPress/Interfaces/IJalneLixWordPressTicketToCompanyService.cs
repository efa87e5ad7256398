namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site TicketToCompany records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTicketToCompanyService : IJalneLixWordPressObjectService<JalneLixWordPressTicketToCompany, WordPressTicketToCompany, WordPressTicketToCompanySyncHeader>
    {
    }
}
