namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site CalendarToContact records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressCalendarToContactService : IJalneLixWordPressObjectService<JalneLixWordPressCalendarToContact, WordPressCalendarToContact, WordPressCalendarToContactSyncHeader>
    {
    }
}
