using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixTicketToContactService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixTicketToContactService : ISyncEntityService<Guid, TicketToContact>
    {
        void Initialize(SyncConfig syncConfig);
        TicketToContact Get(Guid id);
        TicketToContact Save(TicketToContact entity);
        TicketToContact Update(TicketToContact entity);
        void Delete(Guid id);
        IList<string> GetDistinction(TicketToContact entity);
    }
}
