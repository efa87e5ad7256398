namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressCalendarService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressCalendarService : IJalneLixWordPressObjectService<JalneLixWordPressCalendar, WordPressCalendar, WordPressCalendarSyncHeader>
    {
    }
}
