/*
 * Currency settings for the generic WordPress entity service. They choose the currency form id,
 * the slot of the shared SyncCacheTimeConfig that holds the currency last-sync time, and the one
 * field copied into the local record. CheckCreatedBy is turned off here, while the contact service
 * keeps the base class's value.
 */
using System;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCurrencyService : WordPressEntityService<WordPressCurrency, JalneLixWordPressCurrency>, IWordPressCurrencyService
    {
        /// <summary>
        /// 构造
        /// </summary>
        public WordPressCurrencyService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressCurrencyService jalneLixWordPressCurrencyService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressCurrencyService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Returning false turns the base class's created-by check off for currencies.
        /// </summary>
        protected override bool CheckCreatedBy
        {
            get
            {
                return false;
            }
        }

        protected override void SetExtraProperties(JalneLixWordPressCurrency jalneLixWordPressEntity, WordPressCurrency wordPressEntity, System.Guid userId)
        {
            // Only Code is copied. userId is ignored here, whereas the contact service stores it.
            jalneLixWordPressEntity.Code = wordPressEntity.Code;
        }

        /// <summary>
        /// Must write the same slot that GetTimestamp reads, WordPressCurrencyLastSyncedDateTime.
        /// Otherwise each run would read a time it never wrote.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, System.DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressCurrencyLastSyncedDateTime = timestamp;
        }

        protected override System.DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressCurrencyLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.CurrencyFormId;
        }
    }
}
