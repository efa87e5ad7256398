using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using Spring.Stereotype;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoiceToContactSyncService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoiceToContactSyncService : ISyncService
    {
    }
}
