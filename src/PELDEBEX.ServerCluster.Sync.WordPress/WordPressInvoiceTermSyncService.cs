/*
 * Assembles invoice term sync from the generic SyncService. The term converter, the
 * WordPressSyncJalneLixInvoiceTermService wrapper, the WordPress-side term service and the shared
 * WordPress header service are handed to the base, and the class adds no members of its own.
 */
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoiceTermSyncService : ISyncService
    {
    }

    public class WordPressInvoiceTermSyncService : SyncService<long, InvoiceTerm, WordPressInvoiceTerm>, IWordPressInvoiceTermSyncService
    {
        public WordPressInvoiceTermSyncService(
            IWordPressInvoiceTermConvertService syncEntityConvertService,
            IWordPressSyncJalneLixInvoiceTermService jalneLixEntityService,
            IWordPressInvoiceTermService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(
                  syncEntityConvertService,
                  jalneLixEntityService,
                  externalEntityService,
                  wordPressSyncHeaderService)
        {
        }
    }
}
