using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixInvoicePaymentMethodService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixInvoicePaymentMethodService : ISyncEntityService<Guid, InvoicePaymentMethod>
    {
        void Initialize(SyncConfig syncConfig);
        InvoicePaymentMethod Get(Guid id);
        InvoicePaymentMethod Save(InvoicePaymentMethod entity);
        InvoicePaymentMethod Update(InvoicePaymentMethod entity);
        void Delete(Guid id);
        IList<string> GetDistinction(InvoicePaymentMethod entity);
    }
}
