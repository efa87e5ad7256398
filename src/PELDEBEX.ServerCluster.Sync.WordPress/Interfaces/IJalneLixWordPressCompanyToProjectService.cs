namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site CompanyToProject records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressCompanyToProjectService : IJalneLixWordPressObjectService<JalneLixWordPressCompanyToProject, WordPressCompanyToProject, WordPressCompanyToProjectSyncHeader>
    {
    }
}
