/*
 * Specialises the generic WordPress entity service for contact-to-company links. It names the form
 * that holds the links, the timestamp field used for incremental sync, and the two ids copied onto
 * the stored record.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToCompanyService : WordPressEntityService<WordPressContactToCompany, JalneLixWordPressContactToCompany>, IWordPressContactToCompanyService
    {
        public WordPressContactToCompanyService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressContactToCompanyService jalneLixWordPressContactToCompanyService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) :
            base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressContactToCompanyService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }


        /// <summary>
        /// Set to false for these links, the same value that the contact-to-category service uses.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Only ContactId and CompanyId are copied, and userId goes unused.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressContactToCompany jalneLixWordPressEntity, WordPressContactToCompany wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.ContactId = wordPressEntity.ContactId;
            jalneLixWordPressEntity.CompanyId = wordPressEntity.CompanyId;
        }

        /// <summary>
        /// Must write the field that GetTimestamp reads, or the next incremental run would not
        /// start from this time.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressContactToCompanyLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressContactToCompanyLastSyncedDateTime;
        }

        /// <summary>
        /// Each link type reads its own form id from the shared WordPress config.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.ContactToCompanyFormId;
        }
    }
}
