namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Local copies of site OpportunityCustomField records, keyed by the site long id.
    /// </summary>
    public interface IJalneLixWordPressOpportunityCustomFieldService : IJalneLixWordPressObjectService<JalneLixWordPressOpportunityCustomField, WordPressCustomField, WordPressOpportunityCustomFieldSyncHeader>, IJalneLixWordPressCustomFieldService
    {
    }
}
