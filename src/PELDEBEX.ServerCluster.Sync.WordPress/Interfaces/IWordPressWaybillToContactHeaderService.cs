using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressWaybillToContactHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressWaybillToContactHeaderService : IWordPressEntitySyncHeaderService<WordPressWaybillToContactSyncHeader>
    {
    }
}
