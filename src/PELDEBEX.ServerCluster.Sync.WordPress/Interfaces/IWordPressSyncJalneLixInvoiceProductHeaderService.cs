using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixInvoiceProductHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixInvoiceProductHeaderService : ISyncEntityHeaderService<Guid, InvoiceProductSyncHeader>
    {
    }
}
