/*
 * Specialises the generic WordPress entity service for invoice payments. It tells the base class
 * which sync timestamp field in SyncCacheTimeConfig to use, which WordPress form id applies, and
 * which extra local fields belong to this entity type. The base class runs the sync and calls
 * these overrides; this class itself adds only SaveOrUpdate.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressInvoicePaymentService : WordPressEntityService<WordPressInvoicePayment, JalneLixWordPressInvoicePayment>,
        IWordPressInvoicePaymentService
    {
        public WordPressInvoicePaymentService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressInvoicePaymentService jalneLixWordPressEntityService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService)
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressEntityService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        /// <summary>
        /// An Id of 0 marks a payment not yet known to WordPress, so it goes to Save; any other Id
        /// goes to Update.
        /// </summary>
        public WordPressInvoicePayment SaveOrUpdate(WordPressInvoicePayment wordPressEntity)
        {
            if (wordPressEntity.Id == 0)
            {
                return Save(wordPressEntity);
            }

            return Update(wordPressEntity);
        }

        protected override void SetExtraProperties(JalneLixWordPressInvoicePayment jalneLixWordPressEntity, WordPressInvoicePayment wordPressEntity, Guid userId)
        {
            // Copies the invoice link and invoice type onto the local pair record; userId is not
            // read here.
            jalneLixWordPressEntity.InvoiceId = wordPressEntity.InvoiceId;
            jalneLixWordPressEntity.WordPressInvoiceType = wordPressEntity.WordPressInvoiceType;
        }

        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressInvoicePaymentSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressInvoicePaymentSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.InvoicePaymentFormId;
        }
    }
}
