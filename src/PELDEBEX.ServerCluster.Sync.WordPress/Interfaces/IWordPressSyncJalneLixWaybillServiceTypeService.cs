using System;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixWaybillServiceTypeService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixWaybillServiceTypeService : ISyncEntityService<Guid,WaybillServiceType>
    {
    }
}
