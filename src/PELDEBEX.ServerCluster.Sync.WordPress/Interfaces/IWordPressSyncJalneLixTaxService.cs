using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixTaxService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixTaxService : ISyncEntityService<Guid, Tax>
    {
        void Initialize(SyncConfig syncConfig);
        Tax Get(Guid id);
        Tax Save(Tax entity);
        Tax Update(Tax entity);
        void Delete(Guid id);
        IList<string> GetDistinction(Tax entity);
    }
}
