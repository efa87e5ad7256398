/*
 * Contract for storing a JalneLixInvoiceFormSyncConfig and reading one back, keyed by a url string
 * rather than a Guid.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IJalneLixInvoiceFormSyncConfigDao
    {
        void SaveOrUpdate(JalneLixInvoiceFormSyncConfig jalneLixInvoiceFormSyncConfig);

        JalneLixInvoiceFormSyncConfig Get(string url);
    }
}
