using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyToProjectSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyToProjectSyncService : ISyncService
    {
    }
}
