using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteToCompanySyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteToCompanySyncService : ISyncService
    {
    }
}
