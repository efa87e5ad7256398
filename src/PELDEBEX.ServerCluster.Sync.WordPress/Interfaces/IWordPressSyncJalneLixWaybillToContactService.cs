using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixWaybillToContactService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixWaybillToContactService : ISyncEntityService<Guid, WaybillToContact>
    {
        void Initialize(SyncConfig syncConfig);
        WaybillToContact Get(Guid id);
        WaybillToContact Save(WaybillToContact entity);
        WaybillToContact Update(WaybillToContact entity);
        void Delete(Guid id);
        IList<string> GetDistinction(WaybillToContact entity);
    }
}
