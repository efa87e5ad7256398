using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteToContactSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteToContactSyncService : ISyncService
    {
    }
}
