using System;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketToContactSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketToContactSyncService : ISyncService
    {
    }
}
