/*
 * Wires the generic sync engine for ticket-to-company links, keyed by long site ids, to its
 * converter, the JalneLix-side service, the site-side service and the shared sync header service;
 * all sync logic lives in the base class.
 */
#region Packages

using PELDEBEX.ServerCluster.Module;

#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketToCompanySyncService :
        SyncService<long, TicketToCompany,
            WordPressTicketToCompany>, IWordPressTicketToCompanySyncService
    {
        #region Constructors

        public WordPressTicketToCompanySyncService(IWordPressSyncTicketToCompanyConvertService
                syncEntityConvertService, IWordPressSyncJalneLixTicketToCompanyService jalneLixEntityService,
            IWordPressTicketToCompanyService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService) :
            base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }

        #endregion
    }
}
