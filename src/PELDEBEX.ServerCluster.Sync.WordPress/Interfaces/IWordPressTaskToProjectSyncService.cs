namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskToProjectSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskToProjectSyncService : ISyncService
    {
    }
}
