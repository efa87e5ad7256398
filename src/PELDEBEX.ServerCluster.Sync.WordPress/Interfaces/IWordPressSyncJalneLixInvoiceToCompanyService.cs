using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixInvoiceToCompanyService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixInvoiceToCompanyService : ISyncEntityService<Guid, InvoiceToCompany>
    {
        void Initialize(SyncConfig syncConfig);
        InvoiceToCompany Get(Guid id);
        InvoiceToCompany Save(InvoiceToCompany entity);
        InvoiceToCompany Update(InvoiceToCompany entity);
        void Delete(Guid id);
        IList<string> GetDistinction(InvoiceToCompany entity);
    }
}
