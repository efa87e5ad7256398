namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site TicketCategory records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressTicketCategoryService : IJalneLixWordPressObjectService<JalneLixWordPressTicketCategory, WordPressTicketCategory, WordPressTicketCategorySyncHeader>
    {
    }
}
