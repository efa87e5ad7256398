namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectCustomFieldSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectCustomFieldSyncService : ISyncService
    {
    }
}
