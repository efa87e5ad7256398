namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site Ticket records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTicketService : IJalneLixWordPressObjectService<JalneLixWordPressTicket, WordPressTicket, WordPressTicketSyncHeader>
    {
    }
}
