/*
 * Fills in the tax-specific parts of the shared WordPress entity service. The tax record takes
 * only Name from WordPressTax, the last-synced time lives in WordPressTaxLastSyncedDateTime, and
 * the form id comes from TaxFormId. CheckCreatedBy is turned off for taxes.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// WordPress Tax Service
    /// </summary>
    public class WordPressTaxService : WordPressEntityService<WordPressTax, JalneLixWordPressTax>, IWordPressTaxService
    {
        public WordPressTaxService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressTaxService jalneLixWordPressTaxService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService)
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressTaxService, syncCacheTimeConfigDao, wordPressUserPairService)
        {

        }

        /// <summary>
        /// 税率是否校验创建人id
        /// </summary>
        protected override bool CheckCreatedBy => false;

        protected override void SetExtraProperties(JalneLixWordPressTax jalneLixWordPressEntity, WordPressTax wordPressEntity, System.Guid userId)
        {
            // Only Name is copied; the userId argument is not stored on the tax record, while the
            // task service stores it.
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, System.DateTime timestamp)
        {
            // Must write the same field that GetTimestamp reads, or the saved sync time would not
            // be the one read back.
            syncCacheTimeConfig.WordPressTaxLastSyncedDateTime = timestamp;
        }

        protected override System.DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTaxLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.TaxFormId;
        }
    }
}
