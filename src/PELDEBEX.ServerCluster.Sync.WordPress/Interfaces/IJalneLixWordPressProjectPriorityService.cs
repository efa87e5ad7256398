namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site ProjectPriority records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressProjectPriorityService : IJalneLixWordPressObjectService<JalneLixWordPressProjectPriority, WordPressProjectPriority, WordPressProjectPrioritySyncHeader>
    {
    }
}
