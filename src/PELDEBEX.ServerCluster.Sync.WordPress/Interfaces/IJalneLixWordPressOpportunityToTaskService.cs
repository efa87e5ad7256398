namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site OpportunityToTask records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressOpportunityToTaskService : IJalneLixWordPressObjectService<JalneLixWordPressOpportunityToTask, WordPressOpportunityToTask, WordPressOpportunityToTaskSyncHeader>
    {
    }
}
