namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site ContactToCompany records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressContactToCompanyService : IJalneLixWordPressObjectService<JalneLixWordPressContactToCompany, WordPressContactToCompany, WordPressContactToCompanySyncHeader>
    {
    }
}
