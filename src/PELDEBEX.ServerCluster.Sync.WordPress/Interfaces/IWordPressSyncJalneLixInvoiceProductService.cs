using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixInvoiceProductService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixInvoiceProductService : ISyncEntityService<Guid, InvoiceProduct>
    {
        void Initialize(SyncConfig syncConfig);
        InvoiceProduct Get(Guid id);
        InvoiceProduct Save(InvoiceProduct jalneLixEntity);
        InvoiceProduct Update(InvoiceProduct jalneLixEntity);
        void Delete(Guid id);
        IList<string> GetDistinction(InvoiceProduct entity);
    }
}
