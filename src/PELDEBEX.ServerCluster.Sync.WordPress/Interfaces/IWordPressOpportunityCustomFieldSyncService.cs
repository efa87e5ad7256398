namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressOpportunityCustomFieldSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressOpportunityCustomFieldSyncService : ISyncService
    {
    }
}
