using System;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Represents an implementation for synchronizing TicketToContacts between WordPress and JalneLix.
    /// </summary>
    public class WordPressTicketToContactSyncService : SyncService<Int64, TicketToContact, WordPressTicketToContact>,
        IWordPressTicketToContactSyncService
    {
        /// <summary>
        /// Wires the converter, the JalneLix and WordPress entity services and the shared header
        /// service into the base sync flow, which does all the work.
        /// </summary>
        public WordPressTicketToContactSyncService(IWordPressSyncTicketToContactConvertService syncEntityConvertService,
            IWordPressSyncJalneLixTicketToContactService jalneLixEntityService,
            IWordPressTicketToContactService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService) : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
