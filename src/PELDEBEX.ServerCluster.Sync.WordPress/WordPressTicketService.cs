namespace PELDEBEX.ServerCluster.Sync.WordPress {
    using System;
    using ServerCluster.Module;

    /// <summary>
    /// Implementation of a service that represents an object for handling and managing of
    /// <code>WordPressTicket</code> type.
    /// </summary>
    public class WordPressTicketService : WordPressEntityService<WordPressTicket, JalneLixWordPressTicket>,
        IWordPressTicketService
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="WordPressTicketService"/> class.
        /// </summary>
        /// <param name="wordPressApiService">Object that will be used to access Wordpress API.</param>
        /// <param name="wordPressApiAnalyzerService">Object that will be used to analyze WordPress API metadata.</param>
        /// <param name="jalneLixWordPressTicketService">Object that will be used to access methods of the
        /// <code>JalneLixWordPressTicket</code> type.</param>
        /// <param name="syncCacheTimeConfigDao">Object used to access <code>SyncCacheTimeConfig</code> db repository.
        /// </param>
        /// <param name="wordPressUserPairService">Object that will be used to lookup each user created or modified
        /// this form entry.</param>
        public WordPressTicketService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressTicketService jalneLixWordPressTicketService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService)
            : base(
                wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressTicketService,
                syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Sets extra properties from WordPress object to jalneLixWordPressEntity object.
        /// </summary>
        /// <param name="jalneLixWordPressEntity">Object that extra properties should be set to.</param>
        /// <param name="wordPressEntity">WordPress Object that the extra properties belongs to</param>
        /// <param name="userId">JalneLix User ID to be set for current entry</param>
        protected override void SetExtraProperties(
            JalneLixWordPressTicket jalneLixWordPressEntity, WordPressTicket wordPressEntity,Guid userId)
        {
            // TicketId is copied so the stored record can be found by TicketId, the same key the
            // header service uses to tell entities apart.
            jalneLixWordPressEntity.TicketId = wordPressEntity.TicketId;
            // userId is the user this entry was attributed to. It is stored with the record so
            // later header loads return it.
            jalneLixWordPressEntity.UserId = userId;
        }

        /// <summary>
        /// Sets synchronization timestamp to the provided object.
        /// </summary>
        /// <param name="syncCacheTimeConfig">Object that will be used to set the timestamp.</param>
        /// <param name="timestamp">DateTime object which will be set.</param>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            // Tickets keep their own last-sync field, separate from other entity types, so each
            // type advances its timestamp on its own.
            syncCacheTimeConfig.WordPressTicketLastSyncedDateTime = timestamp;
        }

        /// <summary>
        /// Gets synchronization timestamp from the provided object.
        /// </summary>
        /// <param name="syncCacheTimeConfig">Object from which the timestamp will be gotten.</param>
        /// <returns>DateTime object that is stored in the provided object.</returns>
        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            // Must read the same field that SetSyncTimestamp writes, or each sync would start from
            // a stale point.
            return syncCacheTimeConfig.WordPressTicketLastSyncedDateTime;
        }

        /// <summary>
        /// Returns WordPress FormId from the passed in object.
        /// </summary>
        /// <param name="wordPressConfig">Config object from which the FormId is returned.</param>
        /// <returns>WordPress FormId stored in the provided WordPressConfig object.</returns>
        protected override int GetFormId(Sync.WordPressConfig wordPressConfig)
        {
            // Ticket entries come from the form configured as TicketFormId. Pointing this at
            // another form would read the wrong entries.
            return wordPressConfig.TicketFormId;
        }
    }
}
