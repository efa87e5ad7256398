/*
 * Maps WordPress company-to-project form entries onto business-system link records for the generic
 * WordPress entity sync. The base class takes the type-specific pieces from here: the form id read
 * from the config, the config field that holds this link type's last-sync time, and the copying of
 * the company and project ids.
 */
using PELDEBEX.ServerCluster.Module;
using System;
using PELDEBEX.ServerCluster.Utils;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCompanyToProjectService : WordPressEntityService<WordPressCompanyToProject, JalneLixWordPressCompanyToProject>, IWordPressCompanyToProjectService
    {
        public WordPressCompanyToProjectService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressCompanyToProjectService jalneLixWordPressCompanyToProjectService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressCompanyToProjectService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
            //Intentionally left blank
        }
        /// <summary>
        /// Reported as false for links; what the flag switches on or off is decided by the base
        /// class.
        /// </summary>
        protected override bool CheckCreatedBy
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Only the two ids are copied; userId is not used here.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressCompanyToProject jalneLixWordPressEntity, WordPressCompanyToProject wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.CompanyId = wordPressEntity.CompanyId;
            jalneLixWordPressEntity.ProjectId = wordPressEntity.ProjectId;
        }

        /// <summary>
        /// Writes the same config field that GetTimestamp reads, so a stored time is picked up by
        /// the next sync of this type.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressCompanyToProjectLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressCompanyToProjectLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.CompanyToProjectFormId;
        }
    }
}
