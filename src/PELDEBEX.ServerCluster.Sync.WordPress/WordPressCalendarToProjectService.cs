/*
 * Specializes WordPressEntityService for calendar-to-project links and supplies only the
 * entity-specific pieces the base class asks for. It copies the calendar and project ids into the
 * JalneLix-side record. It reads and writes this entity's own last-synced timestamp in the shared
 * SyncCacheTimeConfig. It also picks the WordPress form id configured for calendar-to-project
 * data.
 */
using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.WordPress;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCalendarToProjectService : WordPressEntityService<WordPressCalendarToProject, JalneLixWordPressCalendarToProject>, IWordPressCalendarToProjectService
    {
        public WordPressCalendarToProjectService(IWordPressApiService wordPressApiService,
                                                IWordPressApiAnalyzerService wordPressApiAnalyzerService, 
                                                IJalneLixWordPressCalendarToProjectService jalneLixWordPressCalendarToProjectService, 
                                                ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
                                                IWordPressUserPairService wordPressUserPairService) :
         base(wordPressApiService,wordPressApiAnalyzerService, jalneLixWordPressCalendarToProjectService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Returns false, so any base-class logic that depends on CheckCreatedBy takes its false
        /// branch for this entity.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Only the two ids are copied; userId is not used here.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressCalendarToProject jalneLixWordPressEntity, WordPressCalendarToProject wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.CalendarId = wordPressEntity.CalendarId;
            jalneLixWordPressEntity.ProjectId = wordPressEntity.ProjectId;
        }

        /// <summary>
        /// Writes to a field kept only for calendar-to-project, so this entity's sync progress
        /// doesn't overwrite the timestamps of other entities stored in the same config.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressCalendarToProjectLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressCalendarToProjectLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.CalendarToProjectFormId;
        }
    }
}
