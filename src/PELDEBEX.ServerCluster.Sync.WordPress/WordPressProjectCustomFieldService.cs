/*
 * Specializes WordPressCustomFieldService for project fields: it chooses the project custom-field
 * form id and last-sync timestamp field, copies the WordPress field name onto the stored record,
 * and switches off the created-by check.
 */
using System;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectCustomFieldService : WordPressCustomFieldService<JalneLixWordPressProjectCustomField>, IWordPressProjectCustomFieldService
    {
        #region Constructors

        public WordPressProjectCustomFieldService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressProjectCustomFieldService jalneLixWordPressProjectCustomFieldService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressProjectCustomFieldService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }
        #endregion

        #region Protected Property

        /// <summary>
        /// Overridden to false so that the base service's created-by check is not applied to
        /// project custom fields.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        #endregion

        /// <summary>
        /// Unlike the opportunity service, no user id is stored here; userId is ignored and only
        /// the field name is copied from the WordPress field.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressProjectCustomField jalneLixWordPressEntity, WordPressCustomField wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.FieldName = wordPressEntity.FieldName;
        }

        /// <summary>
        /// Must stay on the same WordPressProjectCustomFieldLastSyncedDateTime field that
        /// GetTimestamp reads back, or the recorded sync time is lost.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressProjectCustomFieldLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressProjectCustomFieldLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.ProjectCustomFieldFormId;
        }
    }
}
