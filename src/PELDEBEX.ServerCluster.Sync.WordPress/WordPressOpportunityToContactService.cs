/*
 * Binds the generic WordPress entity service to opportunity-to-contact links by supplying the
 * parts that differ per entity type. The base class receives the API, analyzer, JalneLix link
 * service, sync-time config DAO and user pair service. This class tells it which form to read,
 * where the last-sync time is stored and which link fields to copy.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToContactService : WordPressEntityService<WordPressOpportunityToContact, JalneLixWordPressOpportunityToContact>, IWordPressOpportunityToContactService
    {
        public WordPressOpportunityToContactService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressOpportunityToContactService jalneLixWordPressOpportunityToContactService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressOpportunityToContactService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Turns off the base class's CheckCreatedBy option for this link type.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Copies only the two WordPress link ids, and userId is not used.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressOpportunityToContact jalneLixWordPressEntity, WordPressOpportunityToContact wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.OpportunityId = wordPressEntity.OpportunityId;
            jalneLixWordPressEntity.ContactId = wordPressEntity.ContactId;
        }

        /// <summary>
        /// Writes the same SyncCacheTimeConfig field that GetTimestamp reads, which keeps this link
        /// type's sync time separate from the other types'.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressOpportunityToContactLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressOpportunityToContactLastSyncedDateTime;
        }

        /// <summary>
        /// The WordPress form whose entries hold these links.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.OpportunityToContactFormId;
        }
    }
}
