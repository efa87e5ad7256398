namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site Company records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressCompanyService : IJalneLixWordPressObjectService<JalneLixWordPressCompany, WordPressCompany, WordPressCompanySyncHeader>
    {
    }
}
