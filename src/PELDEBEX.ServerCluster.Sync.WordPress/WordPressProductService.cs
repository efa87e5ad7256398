/*
 * Configures the generic WordPress entity service for products. It reads the product form id from
 * the WordPress config and keeps the product last-sync time in the shared cache-time config. When
 * a local WordPress product record is built, it copies title and price onto it. The base class
 * drives the calls, and these overrides only choose fields.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProductService : WordPressEntityService<WordPressProduct, JalneLixWordPressProduct>, IWordPressProductService
    {
        public WordPressProductService(IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressProductService jalneLixWordPressProductService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService,
            wordPressApiAnalyzerService, jalneLixWordPressProductService, syncCacheTimeConfigDao,
            wordPressUserPairService)
        {
        }

        /// <summary>
        /// Returning false tells the base class not to check the creator for products.
        /// </summary>
        protected override bool CheckCreatedBy
        {
            get { return false; }
        }

        /// <summary>
        /// userId is not used. Only title and price are copied, the same two fields that make up
        /// the product header distinction.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressProduct jalneLixWordPressEntity, WordPressProduct wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.Title = wordPressEntity.Title;
            jalneLixWordPressEntity.UnitPrice = wordPressEntity.UnitPrice;
        }

        /// <summary>
        /// Reads and writes must use the same field, or each run would load changes from the wrong
        /// time window.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressProductLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressProductLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.ProductFormId;
        }
    }
}
