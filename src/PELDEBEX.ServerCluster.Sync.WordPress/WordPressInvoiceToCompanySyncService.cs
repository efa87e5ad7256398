/*
 * Wires the invoice-to-company converter, the JalneLix entity service, the WordPress entity
 * service and the WordPress header service into the generic SyncService. It adds no members beyond
 * its constructor.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressInvoiceToCompanySyncService
        : SyncService<long, InvoiceToCompany, WordPressInvoiceToCompany>,
            IWordPressInvoiceToCompanySyncService
    {
        #region Constructor

        public WordPressInvoiceToCompanySyncService(
            IWordPressInvoiceToCompanyConvertService syncEntityConvertService,
            IWordPressSyncJalneLixInvoiceToCompanyService jalneLixEntityService,
            IWordPressInvoiceToCompanyService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService)
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }

        #endregion
    }
}
