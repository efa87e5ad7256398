/*
 * Binds the generic WordPress entity service to opportunity-to-company links by supplying the
 * parts that differ per entity type. The base class receives the API, analyzer, JalneLix link
 * service, sync-time config DAO and user pair service. This class tells it which form to read,
 * where the last-sync time is stored and which link fields to copy.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToCompanyService : WordPressEntityService<WordPressOpportunityToCompany, JalneLixWordPressOpportunityToCompany>, IWordPressOpportunityToCompanyService
    {
        public WordPressOpportunityToCompanyService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService, IJalneLixWordPressOpportunityToCompanyService jalneLixWordPressOpportunityToCompanyService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressOpportunityToCompanyService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// Turns off the base class's CheckCreatedBy option for this link type.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Copies only the two WordPress link ids, and userId is not used.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressOpportunityToCompany jalneLixWordPressEntity, WordPressOpportunityToCompany wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.OpportunityId = wordPressEntity.OpportunityId;
            jalneLixWordPressEntity.CompanyId = wordPressEntity.CompanyId;
        }

        /// <summary>
        /// Writes the same SyncCacheTimeConfig field that GetTimestamp reads, which keeps this link
        /// type's sync time separate from the other types'.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressOpportunityToCompanyLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressOpportunityToCompanyLastSyncedDateTime;
        }

        /// <summary>
        /// The WordPress form whose entries hold these links.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.OpportunityToCompanyFormId;
        }
    }
}
