/*
 * Adapts the generic WordPress custom field service to contact custom fields by supplying the
 * hooks its base class calls. The base gets every collaborator through the constructor. This
 * subclass only chooses the form id from WordPressConfig, the contact custom field last-sync
 * timestamp on SyncCacheTimeConfig, and the field name copied onto stored records.
 */
using Microsoft.Extensions.Logging;
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactCustomFieldService : WordPressCustomFieldService<JalneLixWordPressContactCustomField>, IWordPressContactCustomFieldService
    {
        public WordPressContactCustomFieldService(IWordPressApiService wordPressApiService,
                                                  IWordPressApiAnalyzerService wordPressApiAnalyzerService,
                                                  IJalneLixWordPressContactCustomFieldService jalneLixWordPressContactCustomFieldService,
                                                  ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
                                                  IWordPressUserPairService wordPressUserPairService)
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressContactCustomFieldService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Turns off the base class created-by check for this entity type.
        /// </summary>
        protected override bool CheckCreatedBy => false;


        protected override void SetExtraProperties(JalneLixWordPressContactCustomField jalneLixWordPressEntity, WordPressCustomField wordPressEntity, Guid userId)
        {
            // Only the field name is copied; userId is not used here.
            jalneLixWordPressEntity.FieldName = wordPressEntity.FieldName;
        }

        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressContactCustomFieldLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            // Reads the same property that SetSyncTimestamp writes, so the two hooks stay paired.
            return syncCacheTimeConfig.WordPressContactCustomFieldLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.ContactCustomFieldFormId;
        }
    }
}
