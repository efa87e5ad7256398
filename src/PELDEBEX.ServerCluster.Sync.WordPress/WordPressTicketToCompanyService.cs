/*
 * Specializes the generic site entity service for ticket-to-company links by filling in what the
 * base class asks for: copying the ticket and company site ids onto the local record, reading and
 * writing the link-specific last-sync time in the cache config, and picking the link form id. The
 * created-by check is turned off for this entity.
 */
#region Packages

using System;
using PELDEBEX.ServerCluster.Module;

#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class
        WordPressTicketToCompanyService : WordPressEntityService<WordPressTicketToCompany,
            JalneLixWordPressTicketToCompany>, IWordPressTicketToCompanyService
    {
        #region Constructors

        public WordPressTicketToCompanyService(IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressTicketToCompanyService jalneLixWordPressTicketToCompanyService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) : base(
            wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressTicketToCompanyService,
            syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Disables the base class's created-by check for links.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        #endregion

        #region Methods

        /// <summary>
        /// Copies both site ids onto the local record; userId is not used.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressTicketToCompany jalneLixWordPressEntity,
            WordPressTicketToCompany wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.TicketId = wordPressEntity.TicketId;
            jalneLixWordPressEntity.CompanyId = wordPressEntity.CompanyId;
        }

        /// <summary>
        /// Writes the link-specific last-sync field; GetTimestamp reads the same field, so the two
        /// must stay paired.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressTicketToCompanyLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTicketToCompanyLastSyncedDateTime;
        }

        /// <summary>
        /// Links are addressed through the form id held in the site config.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.TicketToCompanyFormId;
        }

        #endregion
    }
}
