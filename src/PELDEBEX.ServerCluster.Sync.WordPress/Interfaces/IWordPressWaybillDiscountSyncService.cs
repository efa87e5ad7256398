namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillDiscountSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillDiscountSyncService : ISyncService
    {
    }
}
