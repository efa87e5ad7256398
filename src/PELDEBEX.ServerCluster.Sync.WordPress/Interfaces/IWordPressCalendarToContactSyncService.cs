using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCalendarToContactSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCalendarToContactSyncService : ISyncService
    {
    }
}
