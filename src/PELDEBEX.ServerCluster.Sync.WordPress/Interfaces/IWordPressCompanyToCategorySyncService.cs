using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyToCategorySyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyToCategorySyncService : ISyncService
    {
    }
}
