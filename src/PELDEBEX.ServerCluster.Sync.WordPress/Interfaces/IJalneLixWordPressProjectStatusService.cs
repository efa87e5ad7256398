namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site ProjectStatus records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressProjectStatusService : IJalneLixWordPressObjectService<JalneLixWordPressProjectStatus, WordPressProjectStatus, WordPressProjectStatusSyncHeader>
    {
    }
}
