using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixWaybillToCompanyService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixWaybillToCompanyService : ISyncEntityService<Guid, WaybillToCompany>
    {
        void Initialize(SyncConfig syncConfig);
        WaybillToCompany Get(Guid id);
        WaybillToCompany Save(WaybillToCompany entity);
        WaybillToCompany Update(WaybillToCompany entity);
        void Delete(Guid id);
        IList<string> GetDistinction(WaybillToCompany entity);
    }
}
