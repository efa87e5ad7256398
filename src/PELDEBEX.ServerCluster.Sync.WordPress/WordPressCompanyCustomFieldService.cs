/*
 * Specializes WordPressCustomFieldService for company custom fields. The constructor forwards its
 * five injected services to the base. The overrides then tell the base which form id to read from
 * WordPressConfig, which last-sync timestamp in SyncCacheTimeConfig to read and write, and what
 * extra value to copy onto the stored JalneLixWordPressCompanyCustomField. Creator checking is
 * switched off by returning false from CheckCreatedBy.
 */
using System;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.WordPress.Interface;
using PELDEBEX.ServerCluster.Utils;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyCustomFieldService : WordPressCustomFieldService<JalneLixWordPressCompanyCustomField>, IWordPressCompanyCustomFieldService
    {
        // dependency injection for these parameters
        public WordPressCompanyCustomFieldService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressCompanyCustomFieldService jalneLixWordPressCompanyCustomFieldService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService
        )
            :
            base(
                wordPressApiService,
                wordPressApiAnalyzerService,
                jalneLixWordPressCompanyCustomFieldService,
                syncCacheTimeConfigDao,
                wordPressUserPairService
            )
        {

        }

        protected override Boolean CheckCreatedBy { get => false; }

        // Extra properties for this service is just the FieldName attribute
        // no further configuration needed
        protected override void SetExtraProperties(JalneLixWordPressCompanyCustomField jalneLixWordPressEntity, WordPressCustomField wordPressEntity, Guid userId)
        {
            // Only FieldName is copied; userId is not used for this entity type.
            jalneLixWordPressEntity.FieldName = wordPressEntity.FieldName;
        }

        /// <summary>
        /// GetTimestamp reads this same WordPressCompanyCustomFieldLastSyncedDateTime, so changing
        /// one of the two without the other would make the stored and read times differ.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressCompanyCustomFieldLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressCompanyCustomFieldLastSyncedDateTime;
        }


        /// <summary>
        /// Company custom fields are read from the form whose id is CompanyCustomFieldFormId in the
        /// given WordPressConfig.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.CompanyCustomFieldFormId;
        }
    }
}
