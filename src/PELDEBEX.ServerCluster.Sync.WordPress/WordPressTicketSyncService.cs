namespace PELDEBEX.ServerCluster.Sync.WordPress {
    /// <summary>
    /// Implementation of a <code>WordPressTicketSyncService</code> that is used.
    /// </summary>
    public class WordPressTicketSyncService : SyncService<long, ServerCluster.Module.Ticket, WordPressTicket>,
        IWordPressTicketSyncService {
        /// <summary>
        /// Initializes a new instance of the <see cref="WordPressTicketSyncService"/> class.
        /// </summary>
        /// <param name="syncEntityConvertService">Object that provides the service to convert
        /// objects to desired syncing type.</param>
        /// <param name="jalneLixEntityService">Object that provides the service to read, save and
        /// update objects of <code>ServerCluster.Module.Ticket</code> type.</param>
        /// <param name="externalEntityService">Object that provides the service to read, save and
        /// update objects of <code>WordPressTicket</code> type.</param>
        /// <param name="wordPressSyncHeaderService">Object that provides the service to read
        /// and manage objects of <code>WordPressSyncHeader</code> type.</param>
        public WordPressTicketSyncService(
            IWordPressSyncTicketConvertService syncEntityConvertService,
            IWordPressSyncJalneLixTicketService jalneLixEntityService,
            IWordPressTicketService externalEntityService,
            IWordPressSyncHeaderService wordPressSyncHeaderService )
            : base(syncEntityConvertService, jalneLixEntityService, externalEntityService, wordPressSyncHeaderService)
        {
        }
    }
}
