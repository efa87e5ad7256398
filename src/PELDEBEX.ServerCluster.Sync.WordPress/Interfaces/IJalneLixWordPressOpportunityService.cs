namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site Opportunity records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressOpportunityService : IJalneLixWordPressObjectService<JalneLixWordPressOpportunity, WordPressOpportunity, WordPressOpportunitySyncHeader>
    {
    }
}
