/*
 * Fits the generic WordPress entity service to project types by filling the hooks it calls. It
 * names the form that holds project types and reads and writes their last-synced time in the
 * shared cache time config. It also copies the name onto the link record. API, analyzer, user-pair
 * and storage work is left to the base, which receives the injected services as given.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectTypeService : WordPressEntityService<WordPressProjectType, JalneLixWordPressProjectType>,
        IWordPressProjectTypeService
    {
        public WordPressProjectTypeService(IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressProjectTypeService jalneLixWordPressProjectTypeService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService)
            : base(wordPressApiService, wordPressApiAnalyzerService,
                jalneLixWordPressProjectTypeService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        #region 抽象类实现

        /// <summary>
        /// Returning false turns off the base's created-by check for project types.
        /// </summary>
        protected override bool CheckCreatedBy
        {
            get { return false; }
        }

        protected override void SetExtraProperties(JalneLixWordPressProjectType jalneLixWordPressEntity,
            WordPressProjectType wordPressEntity, Guid userId)
        {
            // Only the name is carried over; userId is not used.
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            // Writes the same property that GetTimestamp reads, so both share one last-synced
            // value for project types.
            syncCacheTimeConfig.WordPressProjectTypeLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressProjectTypeLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            // Project types are read from the form whose id is set in the WordPress config.
            return wordPressConfig.ProjectTypeFormId;
        }

        #endregion
    }
}
