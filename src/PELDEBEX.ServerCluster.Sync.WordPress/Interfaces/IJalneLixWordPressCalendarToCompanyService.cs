namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site CalendarToCompany records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressCalendarToCompanyService : IJalneLixWordPressObjectService<JalneLixWordPressCalendarToCompany, WordPressCalendarToCompany, WordPressCalendarToCompanySyncHeader>
    {
    }
}
