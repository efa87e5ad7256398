namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketSyncService : ISyncService
    {
    }
}
