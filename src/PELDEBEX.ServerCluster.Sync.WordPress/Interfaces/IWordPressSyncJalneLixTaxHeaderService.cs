using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixTaxHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixTaxHeaderService : ISyncEntityHeaderService<Guid, TaxSyncHeader>
    {
    }
}
