/*
 * Specialises the generic WordPressEntityService for task-to-company links by filling in the hooks
 * the base calls. These hooks choose the form id from WordPressConfig and the SyncCacheTimeConfig
 * field holding the last sync time. They also choose which WordPress fields reach the local
 * JalneLix copy, while the base does the remaining work with the services passed to its
 * constructor.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Moves task-to-company links between the WordPress form and their local JalneLix copy,
    /// recording when they were last synced.
    /// </summary>
    public class WordPressTaskToCompanyService : WordPressEntityService<WordPressTaskToCompany, JalneLixWordPressTaskToCompany>, IWordPressTaskToCompanyService
    {
        public WordPressTaskToCompanyService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressTaskToCompanyService jalneLixWordPressTaskToCompanyService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService)
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressTaskToCompanyService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Copies the task and company ids as WordPress long ids, not JalneLix guids; userId is not
        /// used. Turning them into guids is left to the pair repositories, as in
        /// WordPressTaskToCompanyHeaderService and the convert service.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressTaskToCompany jalneLixWordPressEntity, WordPressTaskToCompany wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.TaskId = wordPressEntity.TaskId;
            jalneLixWordPressEntity.CompanyId = wordPressEntity.CompanyId;
        }

        /// <summary>
        /// Must write the same field that GetTimestamp reads, so the stored time and the time read
        /// back stay in step.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressTaskToCompanyLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTaskToCompanyLastSyncedDateTime;
        }

        /// <summary>
        /// Selects the WordPress form that holds task-to-company links.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.TaskToCompanyFormId;
        }
    }
}
