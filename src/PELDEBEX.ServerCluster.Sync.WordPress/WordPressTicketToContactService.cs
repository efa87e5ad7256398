/*
 * Adapts the generic WordPress entity service to ticket-contact links. The constructor hands the
 * API, analyzer, stored-record, cache-time and user-pair services to the base class. The overrides
 * supply the type-specific pieces: the form id, the last-sync field in the cache config, and the
 * id copy into the stored JalneLix-side record.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;


namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Represents a service for accessing WordPress ticket to contact links.
    /// </summary>
    public class WordPressTicketToContactService : WordPressEntityService<WordPressTicketToContact, JalneLixWordPressTicketToContact>, IWordPressTicketToContactService
    {
        public WordPressTicketToContactService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressTicketToContactService jalneLixWordPressTicketToContactService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService)
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressTicketToContactService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// For this type the flag is false, whatever the base class does with it.
        /// </summary>
        protected override bool CheckCreatedBy => false;
        protected override void SetExtraProperties(JalneLixWordPressTicketToContact jalneLixWordPressEntity, WordPressTicketToContact wordPressEntity, Guid userId)
        {
            // The WordPress Int64 ids are copied as they are, with no translation to JalneLix
            // Guids, and userId is not used.
            jalneLixWordPressEntity.TicketId = wordPressEntity.TicketId;
            jalneLixWordPressEntity.ContactId = wordPressEntity.ContactId;
        }
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            // The setter and the getter below use the same field, so the time saved here is the
            // value GetTimestamp returns on the next read.
            syncCacheTimeConfig.WordPressTicketToContactLastSyncedDateTime = timestamp;
        }
        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTicketToContactLastSyncedDateTime;
        }
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            // Links are read from their own form, whose id comes from the WordPress config.
            return wordPressConfig.TicketToContactFormId;
        }
    }
}
