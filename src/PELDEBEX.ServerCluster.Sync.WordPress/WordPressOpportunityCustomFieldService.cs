/*
 * Specializes the generic WordPress custom field service for opportunity custom fields by
 * supplying the values that differ per entity kind: the form id from WordPressConfig, the
 * last-synced time kept in SyncCacheTimeConfig, and the field name copied onto each JalneLix
 * record. The base class calls these overrides. GetTimestamp and SetSyncTimestamp read and write
 * the same property, so they must be changed together.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Entity service for WordPressOpportunityCustomField
    /// </summary>
    public class WordPressOpportunityCustomFieldService : WordPressCustomFieldService<JalneLixWordPressOpportunityCustomField>, IWordPressOpportunityCustomFieldService
    {
        public WordPressOpportunityCustomFieldService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressOpportunityCustomFieldService jalneLixWordPressOpportunityCustomFieldService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressOpportunityCustomFieldService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// The base reads this flag; false opts opportunity custom fields out of its created-by
        /// check.
        /// </summary>
        protected override bool CheckCreatedBy { get { return false; } }

        protected override void SetExtraProperties(JalneLixWordPressOpportunityCustomField jalneLixWordPressEntity, WordPressCustomField wordPressEntity, System.Guid userId)
        {
            // Only FieldName is copied; the userId argument is not used here.
            jalneLixWordPressEntity.FieldName = wordPressEntity.FieldName;
        }

        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, System.DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressOpportunityCustomFieldLastSyncedDateTime = timestamp;
        }

        protected override System.DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressOpportunityCustomFieldLastSyncedDateTime;
        }

        /// <summary>
        /// Opportunity custom fields are read from the WordPress form whose id is configured in
        /// OpportunityCustomFieldFormId.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.OpportunityCustomFieldFormId;
        }
    }
}
