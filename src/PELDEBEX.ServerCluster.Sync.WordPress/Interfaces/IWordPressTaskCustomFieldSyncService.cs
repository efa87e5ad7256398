namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskCustomFieldSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskCustomFieldSyncService : ISyncService
    {
    }
}
