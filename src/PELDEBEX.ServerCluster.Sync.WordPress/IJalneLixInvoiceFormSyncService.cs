/*
 * Lifecycle contract whose Start and Stop take no arguments and return nothing.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IJalneLixInvoiceFormSyncService
    {
        void Start();

        void Stop();
    }
}
