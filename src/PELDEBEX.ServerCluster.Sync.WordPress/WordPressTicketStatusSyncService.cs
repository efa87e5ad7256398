/*
 * Wires the generic sync engine for ticket statuses, keyed by 64-bit site ids, to its converter,
 * the JalneLix-side service, the site-side service and the shared sync header service; all sync
 * logic lives in the base class.
 */
#region Packages

using System;
using PELDEBEX.ServerCluster.Module;

#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketStatusSyncService :
        SyncService<Int64, TicketStatus, WordPressTicketStatus>,
        IWordPressTicketStatusSyncService
    {
        #region Constructors

        public WordPressTicketStatusSyncService(IWordPressTicketStatusConvertService
                syncEntityConvertService, IWordPressSyncJalneLixTicketStatusService jalneLixEntityService,
            IWordPressTicketStatusService externalEntityService, IWordPressSyncHeaderService wordPressSyncHeaderService) :
            base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }

        #endregion
    }
}
