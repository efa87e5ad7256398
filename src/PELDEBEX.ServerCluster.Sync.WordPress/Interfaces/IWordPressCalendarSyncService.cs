namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarSyncService : ISyncService
    {
    }
}
