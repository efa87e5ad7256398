namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site TaskPriority records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTaskPriorityService : IJalneLixWordPressObjectService<JalneLixWordPressTaskPriority, WordPressTaskPriority, WordPressTaskPrioritySyncHeader>
    {
    }
}
