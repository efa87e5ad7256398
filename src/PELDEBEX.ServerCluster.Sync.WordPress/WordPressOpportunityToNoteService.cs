/*
 * Adapts the generic WordPress entity service to opportunity-to-note form entries. The overrides
 * supply the form id from WordPressConfig and read and write the opportunity-to-note last-sync
 * time in SyncCacheTimeConfig. They also copy both link ids from the WordPress entry onto the
 * JalneLix WordPress record.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToNoteService :
        WordPressEntityService<WordPressOpportunityToNote, JalneLixWordPressOpportunityToNote>,
        IWordPressOpportunityToNoteService
    {
        /// <summary>
        /// Returns false for the base class's created-by switch on this entity type.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        public WordPressOpportunityToNoteService(IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressOpportunityToNoteService jalneLixWordPressOpportunityToNoteService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService,
            wordPressApiAnalyzerService,
            jalneLixWordPressOpportunityToNoteService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Copies the WordPress opportunity and note ids as they are. userId is not used here.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressOpportunityToNote jalneLixWordPressEntity,
            WordPressOpportunityToNote wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.OpportunityId = wordPressEntity.OpportunityId;
            jalneLixWordPressEntity.NoteId = wordPressEntity.NoteId;
        }

        /// <summary>
        /// Must write the same property that GetTimestamp reads, so the next sync starts from the
        /// time stored here.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressOpportunityToNoteLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressOpportunityToNoteLastSyncedDateTime;
        }

        /// <summary>
        /// Selects which WordPress form holds opportunity-to-note entries.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.OpportunityToNoteFormId;
        }
    }
}
