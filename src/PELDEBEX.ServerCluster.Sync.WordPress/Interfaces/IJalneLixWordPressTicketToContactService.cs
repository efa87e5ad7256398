namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site TicketToContact records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTicketToContactService : IJalneLixWordPressObjectService<JalneLixWordPressTicketToContact, WordPressTicketToContact, WordPressTicketToContactSyncHeader>
    {
    }
}
