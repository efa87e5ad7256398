/*
 * Adapts the generic WordPress entity service to opportunity types. The constructor passes all
 * five collaborators straight to the base class. The overrides supply only the type-specific
 * details: which form id in WordPressConfig to read, which SyncCacheTimeConfig field stores the
 * last sync time, and which property is copied from the WordPress entity onto the local record.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityTypeService : WordPressEntityService<WordPressOpportunityType, JalneLixWordPressOpportunityType>, IWordPressOpportunityTypeService
    {
        public WordPressOpportunityTypeService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressOpportunityTypeService jalneLixWordPressOpportunityTypeService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService
        ) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressOpportunityTypeService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Fixed to false for this entity type rather than left configurable.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Only Name is copied; the userId argument is not used here.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressOpportunityType jalneLixWordPressEntity, WordPressOpportunityType wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressOpportunityTypeLastSyncedDateTime = timestamp;
        }

        /// <summary>
        /// Reads the same field that SetSyncTimestamp writes, so a timestamp stored there is the
        /// value returned on the next read.
        /// </summary>
        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressOpportunityTypeLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.OpportunityTypeFormId;
        }
    }
}
