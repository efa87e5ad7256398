/*
 * Plugs contact-to-category links into the generic WordPress entity service by supplying only the
 * link-specific parts. These are the form that carries the links, the timestamp field that tracks
 * the last sync, and the fields copied onto the stored JalneLix record.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToCategoryService : WordPressEntityService<WordPressContactToCategory, JalneLixWordPressContactToCategory>, IWordPressContactToCategoryService
    {
        public WordPressContactToCategoryService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressContactToCategoryService jalneLixWordPressContactToCategoryService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) :
            base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressContactToCategoryService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }


        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Copies only the two link ids, and userId is not used here.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressContactToCategory jalneLixWordPressEntity, WordPressContactToCategory wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.ContactId = wordPressEntity.ContactId;
            jalneLixWordPressEntity.CategoryId = wordPressEntity.CategoryId;
        }

        /// <summary>
        /// Writes the same field that GetTimestamp reads, so the next incremental run starts from
        /// this value; the two must stay paired.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressContactToCategoryLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressContactToCategoryLastSyncedDateTime;
        }

        /// <summary>
        /// Each link type reads its own form id from the shared WordPress config.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.ContactToCategoryFormId;
        }
    }
}
