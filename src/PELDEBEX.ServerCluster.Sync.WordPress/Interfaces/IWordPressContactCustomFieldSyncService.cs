namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressContactCustomFieldSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressContactCustomFieldSyncService : ISyncService
    {
    }
}
