namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site CalendarToProject records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressCalendarToProjectService : IJalneLixWordPressObjectService<JalneLixWordPressCalendarToProject, WordPressCalendarToProject, WordPressCalendarToProjectSyncHeader>
    {
    }
}
