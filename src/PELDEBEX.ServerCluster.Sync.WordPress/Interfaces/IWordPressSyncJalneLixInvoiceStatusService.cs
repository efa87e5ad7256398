using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixInvoiceStatusService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixInvoiceStatusService : ISyncEntityService<Guid, InvoiceStatus>
    {
        void Initialize(SyncConfig syncConfig);
        InvoiceStatus Get(Guid id);
        InvoiceStatus Save(InvoiceStatus entity);
        InvoiceStatus Update(InvoiceStatus entity);
        void Delete(Guid id);
        IList<string> GetDistinction(InvoiceStatus entity);
    }
}
