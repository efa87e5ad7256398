namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site TaskType records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTaskTypeService : IJalneLixWordPressObjectService<JalneLixWordPressTaskType, WordPressTaskType, WordPressTaskTypeSyncHeader>
    {
    }
}
