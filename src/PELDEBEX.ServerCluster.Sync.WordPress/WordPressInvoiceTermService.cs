/*
 * Fits the generic WordPress entity service to invoice terms. All constructor dependencies go
 * straight to the base class. The overrides name the invoice term form, the SyncCacheTimeConfig
 * field that holds its last-synced time, and the extra field copied onto the
 * JalneLixWordPressInvoiceTerm record.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoiceTermService : IWordPressEntityService<WordPressInvoiceTerm>
    {
    }

    public class WordPressInvoiceTermService : WordPressEntityService<WordPressInvoiceTerm, JalneLixWordPressInvoiceTerm>, IWordPressInvoiceTermService
    {
        public WordPressInvoiceTermService(
            IWordPressApiService wordPressApiService, 
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressInvoiceTermService jalneLixWordPressInvoiceTermService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) 
            : base(
                  wordPressApiService, 
                  wordPressApiAnalyzerService,
                  jalneLixWordPressInvoiceTermService,
                  syncCacheTimeConfigDao,
                  wordPressUserPairService)
        {
        }

        protected override bool CheckCreatedBy
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Only Name is copied onto the JalneLixWordPressInvoiceTerm record.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressInvoiceTerm jalneLixWordPressEntity, WordPressInvoiceTerm wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        /// <summary>
        /// Writes WordPressInvoiceTermLastSyncedDateTime, the same field GetTimestamp reads.
        /// Pointing one at a different field without the other would leave the saved and read sync
        /// times on different fields.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressInvoiceTermLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressInvoiceTermLastSyncedDateTime;
        }

        /// <summary>
        /// Chooses the invoice term form from the shared WordPressConfig; the invoice status
        /// service reads InvoiceStatusFormId instead.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.InvoiceTermFormId;
        }
    }
}
