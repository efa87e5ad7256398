namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site TaskToProject records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTaskToProjectService : IJalneLixWordPressObjectService<JalneLixWordPressTaskToProject, WordPressTaskToProject, WordPressTaskToProjectSyncHeader>
    {
    }
}
