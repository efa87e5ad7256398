namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site Task records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTaskService : IJalneLixWordPressObjectService<JalneLixWordPressTask, WordPressTask, WordPressTaskSyncHeader>
    {
    }
}
