namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site TicketStatus records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTicketStatusService : IJalneLixWordPressObjectService<JalneLixWordPressTicketStatus, WordPressTicketStatus, WordPressTicketStatusSyncHeader>
    {
    }
}
