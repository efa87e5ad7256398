namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site ContactToProject records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressContactToProjectService : IJalneLixWordPressObjectService<JalneLixWordPressContactToProject, WordPressContactToProject, WordPressContactToProjectSyncHeader>
    {
    }
}
