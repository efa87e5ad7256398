/*
 * Supplies the opportunity-specific pieces that WordPressEntityService is built around: which form
 * id in WordPressConfig is used, which field of SyncCacheTimeConfig holds the last sync time, how
 * the owning user is stamped onto the stored record, and the custom-field definitions. Those
 * definitions are read from the database on first access and then kept in the inherited list
 * field.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityService : WordPressEntityService<WordPressOpportunity, JalneLixWordPressOpportunity>, IWordPressOpportunityService
    {
        private readonly IWordPressOpportunityCustomFieldService _wordPressOpportunityCustomFieldService;

        #region Constructors

        public WordPressOpportunityService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressOpportunityService jalneLixWordPressOpportunityService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressOpportunityCustomFieldService wordPressOpportunityCustomFieldService, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressOpportunityService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
            _wordPressOpportunityCustomFieldService = wordPressOpportunityCustomFieldService;
        }
        #endregion

        protected override void SetExtraProperties(JalneLixWordPressOpportunity jalneLixWordPressEntity,
            WordPressOpportunity wordPressEntity, Guid userId)
        {
            // Only the user id is copied; the WordPress entity contributes nothing extra to the
            // stored opportunity record.
            jalneLixWordPressEntity.UserId = userId;
        }

        /// <summary>
        /// Writes the same WordPressOpportunityLastSyncedDateTime field that GetTimestamp reads, so
        /// the two must change together or the time read back would not be the one recorded.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressOpportunityLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressOpportunityLastSyncedDateTime;
        }

        /// <summary>
        /// Selects the opportunity form from the configuration; the project custom-field service
        /// reads ProjectCustomFieldFormId instead.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.OpportunityFormId;
        }

        #region Protected Property
        protected override IList<WordPressCustomField> CustomList
        {
            get
            {
                // Double-checked lazy load: the outer null test skips the lock once the list is
                // loaded, and the inner test stops a thread that waited on the lock from loading
                // the list a second time.
                if (m_customList == null)
                {
                    // The using block disposes the lock handle even if the database load throws,
                    // and in that case m_customList stays null, so a later access tries the load
                    // again.
                    using (var l = TimedLock.Lock(m_lockObj))
                    {
                        if (m_customList == null)
                        {
                            m_customList = _wordPressOpportunityCustomFieldService.LoadAllFromDB();
                        }
                    }
                }

                return m_customList;
            }
        }
        #endregion
    }
}
