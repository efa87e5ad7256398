/*
 * Specializes the generic site entity service for ticket statuses by filling in the pieces the
 * base class asks for: copying the name onto the local record, reading and writing the
 * status-specific last-sync time in the cache config, and picking the status form id. The
 * created-by check is turned off for this entity, so status records are handled without it.
 */
#region Packages

using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTicketStatusService :
        WordPressEntityService<WordPressTicketStatus, JalneLixWordPressTicketStatus>,
        IWordPressTicketStatusService
    {
        #region Constructors
        
        public WordPressTicketStatusService(IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressTicketStatusService jalneLixWordPressTicketStatusService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) : base(
            wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressTicketStatusService,
            syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }
        
        #endregion
        #region Properties

        /// <summary>
        /// Disables the base class's created-by check for statuses.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        #endregion

        #region Methods

        /// <summary>
        /// Only the name is copied onto the local record; userId is not used.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressTicketStatus jalneLixWordPressEntity,
            WordPressTicketStatus wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        /// <summary>
        /// Writes the status-specific last-sync field; GetTimestamp reads the same field, so the
        /// two must stay paired or syncs would restart from a different time.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressTicketStatusLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTicketStatusLastSyncedDateTime;
        }

        /// <summary>
        /// Status records are addressed through the form id held in the site config.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.TicketStatusFormId;
        }
        #endregion
    }
}
