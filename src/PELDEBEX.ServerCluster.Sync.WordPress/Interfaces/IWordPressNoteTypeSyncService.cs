using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressNoteTypeSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressNoteTypeSyncService : ISyncService
    {
    }
}
