/*
 * Specialises the generic WordPress custom field service for task custom fields by supplying the
 * parts that differ per entity type. The constructor forwards its five dependencies unchanged to
 * the base. The overrides set CheckCreatedBy to false, copy the WordPress FieldName onto the
 * stored JalneLix record, read and write the task-specific last-sync time in SyncCacheTimeConfig,
 * and choose the task custom field form id from WordPressConfig.
 */
using System;
using Newtonsoft.Json;
using RestSharp;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Library;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Impl;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskCustomFieldService : WordPressCustomFieldService<JalneLixWordPressTaskCustomField>, IWordPressTaskCustomFieldService
    {
        public WordPressTaskCustomFieldService(IWordPressApiService wordPressApiService,
          IWordPressApiAnalyzerService wordPressApiAnalyzerService,
          IJalneLixWordPressTaskCustomFieldService jalneLixWordPressTaskCustomFieldService,
          ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
          IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressTaskCustomFieldService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Fixed at false for task custom fields; what the flag governs is decided by the base
        /// class.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// FieldName is the only property this override copies from the WordPress entity onto the
        /// JalneLix record.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressTaskCustomField jalneLixWordPressEntity, WordPressCustomField wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.FieldName = wordPressEntity.FieldName;
        }

        /// <summary>
        /// Writes the same field that GetTimestamp reads, so a time stored here after a sync is the
        /// one returned as the starting point of the next sync.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressTaskCustomFieldLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTaskCustomFieldLastSyncedDateTime;
        }

        /// <summary>
        /// Task custom fields come from the WordPress form whose id is held in
        /// TaskCustomFieldFormId.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.TaskCustomFieldFormId;
        }
    }
}
