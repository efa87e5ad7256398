namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyCustomFieldSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyCustomFieldSyncService : ISyncService
    {
    }
}
