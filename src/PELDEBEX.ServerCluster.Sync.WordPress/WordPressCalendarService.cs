/*
 * Supplies the calendar-specific hooks for the WordPress entity service base class, which receives
 * the API, analyzer, JalneLix calendar, sync cache time and user pair services from the
 * constructor. The overrides copy a WordPress calendar's subject, times and a user id onto its
 * JalneLix pair record. They also read and write the calendar's last-synced time on a shared sync
 * cache time config, and take the calendar form id from the WordPress config.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The Wordpress Calendar Service.
    /// </summary>
    public class WordPressCalendarService : WordPressEntityService<WordPressCalendar, JalneLixWordPressCalendar>, IWordPressCalendarService
    {
        #region constructors
        
        /// <summary>
        ///     Create a new instance of the WordPressCalendarService class.
        /// </summary>
        public WordPressCalendarService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService,
                                            IJalneLixWordPressCalendarService jalneLixWordPressCalendarService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
                                            IWordPressUserPairService wordPressUserPairService) :
            base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressCalendarService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }
        #endregion

        #region WordPressService<JalneLixWordPressCalendar, WordPressCalendar, Guid, WordPressCalendarSyncHeader> overrides

        /// <inheritdoc />
        protected override void SetExtraProperties(JalneLixWordPressCalendar jalneLixWordPressEntity, WordPressCalendar wordPressEntity, Guid userId)
        {
            // These copied fields, with the user id, make up the calendar's pair record on the
            // JalneLix side.
            jalneLixWordPressEntity.Subject   = wordPressEntity.Subject;
            jalneLixWordPressEntity.StartTime = wordPressEntity.StartTime;
            jalneLixWordPressEntity.EndTime   = wordPressEntity.EndTime;
            // The user id comes from the caller's argument, not from the WordPress calendar.
            jalneLixWordPressEntity.UserId    = userId;
        }

        /// <inheritdoc />
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            // Only the calendar field of the config is written, so any last-synced times the
            // config keeps for other entity types stay as they are.
            syncCacheTimeConfig.WordPressCalendarLastSyncedDateTime = timestamp;
        }

        /// <inheritdoc />
        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            // Reads the same field that SetSyncTimestamp writes, so a time stored by one is the
            // time returned by the other.
            return syncCacheTimeConfig.WordPressCalendarLastSyncedDateTime;
        }

        /// <inheritdoc />
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.CalendarFormId;
        }
        #endregion
    }
}
