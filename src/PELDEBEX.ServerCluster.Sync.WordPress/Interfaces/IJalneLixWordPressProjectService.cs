namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site Project records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressProjectService : IJalneLixWordPressObjectService<JalneLixWordPressProject, WordPressProject, WordPressProjectSyncHeader>
    {
    }
}
