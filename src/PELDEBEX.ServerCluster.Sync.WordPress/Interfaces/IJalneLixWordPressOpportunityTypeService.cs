namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site OpportunityType records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressOpportunityTypeService : IJalneLixWordPressObjectService<JalneLixWordPressOpportunityType, WordPressOpportunityType, WordPressOpportunityTypeSyncHeader>
    {
    }
}
