using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using static PELDEBEX.ServerCluster.Module.ContactSyncHeader;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixContactHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixContactHeaderService : ISyncEntityHeaderService<Guid, ContactSyncHeader>
    {
    }
}
