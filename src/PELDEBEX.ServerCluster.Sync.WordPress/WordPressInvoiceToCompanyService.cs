/*
 * Adapts the generic WordPressEntityService to invoice-to-company links by supplying the parts
 * that differ per entity. These are the form id to use, the last-synced field in
 * SyncCacheTimeConfig to read and write, and the extra properties to copy onto the JalneLix
 * WordPress record. All constructor dependencies go straight to the base class.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressInvoiceToCompanyService
        : WordPressEntityService<WordPressInvoiceToCompany, JalneLixWordPressInvoiceToCompany>,
            IWordPressInvoiceToCompanyService
    {
        #region Constructor

        public WordPressInvoiceToCompanyService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressInvoiceToCompanyService jalneLixWordPressInvoiceToCompanyService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService)
            : base(
                wordPressApiService,
                wordPressApiAnalyzerService,
                jalneLixWordPressInvoiceToCompanyService,
                syncCacheTimeConfigDao,
                wordPressUserPairService)
        {
        }

        #endregion

        #region Implement WordPressEntityService

        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Copies the link's WordPress invoice and company ids onto the JalneLix WordPress record;
        /// userId is not used.
        /// </summary>
        protected override void SetExtraProperties(
            JalneLixWordPressInvoiceToCompany jalneLixWordPressEntity,
            WordPressInvoiceToCompany wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.InvoiceId = wordPressEntity.InvoiceId;
            jalneLixWordPressEntity.CompanyId = wordPressEntity.CompanyId;
        }

        /// <summary>
        /// SetSyncTimestamp and GetTimestamp share the single field
        /// WordPressInvoiceToCompanyLastSyncedDateTime, so the value stored here is the one read
        /// back on the next run.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressInvoiceToCompanyLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressInvoiceToCompanyLastSyncedDateTime;
        }

        /// <summary>
        /// Takes the form id from WordPressConfig.InvoiceToCompanyFormId.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.InvoiceToCompanyFormId;
        }

        
        #endregion
    }
}
