namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site TaskStatus records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTaskStatusService : IJalneLixWordPressObjectService<JalneLixWordPressTaskStatus, WordPressTaskStatus, WordPressTaskStatusSyncHeader>
    {
    }
}
