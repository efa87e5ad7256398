/*
 * Specializes the generic WordPress entity service for calendar-to-company links. It supplies
 * three things: the form id to read, the SyncCacheTimeConfig field that holds this entity's last
 * sync time, and the copy of both ids onto the stored JalneLix record.
 */
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Database.Access;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    ///     WordPress Calendar To Company Service
    /// </summary>
    public class WordPressCalendarToCompanyService : WordPressEntityService<WordPressCalendarToCompany, JalneLixWordPressCalendarToCompany>, IWordPressCalendarToCompanyService
    {
        public WordPressCalendarToCompanyService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressCalendarToCompanyService jalneLixWordPressCalendarToCompanyService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService)
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressCalendarToCompanyService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Fixed to false for calendar-to-company records, whatever the base does with the flag.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        ///     Set Extra Properties
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressCalendarToCompany jalneLixWordPressEntity, WordPressCalendarToCompany wordPressEntity, System.Guid userId)
        {
            // userId is not used; only the two WordPress ids are copied.
            jalneLixWordPressEntity.CalendarId = wordPressEntity.CalendarId;
            jalneLixWordPressEntity.CompanyId = wordPressEntity.CompanyId;
        }

        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, System.DateTime timestamp)
        {
            // Writes the same field that GetTimestamp reads, so the time stored here is what the
            // next GetTimestamp call returns.
            syncCacheTimeConfig.WordPressCalendarToCompanyLastSyncedDateTime = timestamp;
        }

        protected override System.DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressCalendarToCompanyLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.CalendarToCompanyFormId;
        }
    }
}
