/*
 * Binds the generic WordPress entity service to ticket categories by supplying the
 * category-specific pieces. These are the form id in the WordPress config that holds categories,
 * the SyncCacheTimeConfig field that stores their last sync time, and the Name copied onto the
 * stored pair record. All other work, including API access and analysis, is passed to the base.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketCategoryService : WordPressEntityService<WordPressTicketCategory, JalneLixWordPressTicketCategory>, IWordPressTicketCategoryService
    {
        public WordPressTicketCategoryService(IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressTicketCategoryService jalneLixWordPressTicketCategoryService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService,
            wordPressApiAnalyzerService, jalneLixWordPressTicketCategoryService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Constant false for the base's CheckCreatedBy switch, so categories never turn it on.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Only Name is copied onto the pair record; userId is not used here.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressTicketCategory jalneLixWordPressEntity, WordPressTicketCategory wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        /// <summary>
        /// SetSyncTimestamp and GetTimestamp must use the same field, or the next run would read a
        /// different last sync time from the one just written.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressTicketCategoryLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTicketCategoryLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.TicketCategoryFormId;
        }
    }
}
