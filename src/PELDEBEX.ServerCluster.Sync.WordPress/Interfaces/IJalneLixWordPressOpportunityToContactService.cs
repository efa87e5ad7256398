namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site OpportunityToContact records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressOpportunityToContactService : IJalneLixWordPressObjectService<JalneLixWordPressOpportunityToContact, WordPressOpportunityToContact, WordPressOpportunityToContactSyncHeader>
    {
    }
}
