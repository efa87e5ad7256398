namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site OpportunityStage records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressOpportunityStageService : IJalneLixWordPressObjectService<JalneLixWordPressOpportunityStage, WordPressOpportunityStage, WordPressOpportunityStageSyncHeader>
    {
    }
}
