namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site OpportunityToProject records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressOpportunityToProjectService : IJalneLixWordPressObjectService<JalneLixWordPressOpportunityToProject, WordPressOpportunityToProject, WordPressOpportunityToProjectSyncHeader>
    {
    }
}
