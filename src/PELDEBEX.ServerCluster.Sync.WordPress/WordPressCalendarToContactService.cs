/*
 * Configures the generic WordPress entity service for calendar-to-contact links. It sets which
 * WordPress form holds these links and which last-sync timestamp in the cache time config tracks
 * them. It also sets which extra fields are copied into the JalneLix-side cache row. The base
 * class drives the work and calls these overrides, and CheckCreatedBy is fixed to false for this
 * entity.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressCalendarToContactService : WordPressEntityService<WordPressCalendarToContact, JalneLixWordPressCalendarToContact>, IWordPressCalendarToContactService
    {
        //  コンストラクタ
        public WordPressCalendarToContactService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressCalendarToContactService jalneLixWordPressCalendarToContactService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService)
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressCalendarToContactService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        protected override bool CheckCreatedBy { get => false; }

        /// <summary>
        /// Copies the WordPress-side calendar and contact ids into the JalneLix cache row.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressCalendarToContact jalneLixWordPressEntity, WordPressCalendarToContact wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.CalendarId = wordPressEntity.CalendarId;
            jalneLixWordPressEntity.ContactId = wordPressEntity.ContactId;
        }

        /// <summary>
        /// SetSyncTimestamp and GetTimestamp use the same config field, so the value stored here is
        /// the one GetTimestamp returns later.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressCalendarToContactLastSyncedDateTime = timestamp;
        }
        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressCalendarToContactLastSyncedDateTime;
        }

        /// <summary>
        /// Selects the calendar-to-contact form id from the WordPress config.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.CalendarToContactFormId;
        }
    }
}
