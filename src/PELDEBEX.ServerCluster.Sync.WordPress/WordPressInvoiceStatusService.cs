/*
 * Fits the generic WordPress entity service to invoice statuses. All constructor dependencies go
 * straight to the base class. The overrides tell the base which WordPress form to use, which
 * SyncCacheTimeConfig field holds the last-synced time, and which extra field to copy onto the
 * JalneLixWordPressInvoiceStatus record.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressInvoiceStatusService : IWordPressEntityService<WordPressInvoiceStatus>
    {
    }

    public class WordPressInvoiceStatusService : WordPressEntityService<WordPressInvoiceStatus, JalneLixWordPressInvoiceStatus>, IWordPressInvoiceStatusService
    {
        public WordPressInvoiceStatusService(
            IWordPressApiService wordPressApiService, 
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressInvoiceStatusService jalneLixWordPressInvoiceStatusService, 
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) 
            : base(
                  wordPressApiService, 
                  wordPressApiAnalyzerService,
                  jalneLixWordPressInvoiceStatusService,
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
        /// Only Name is copied onto the JalneLixWordPressInvoiceStatus record.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressInvoiceStatus jalneLixWordPressEntity, WordPressInvoiceStatus wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        /// <summary>
        /// Writes the same WordPressInvoiceStatusLastSyncedDateTime field that GetTimestamp reads.
        /// The two must change together, or the stored sync time and the time read back will refer
        /// to different fields.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressInvoiceStatusLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressInvoiceStatusLastSyncedDateTime;
        }

        /// <summary>
        /// Picks the invoice status form out of the shared WordPressConfig; the invoice term
        /// service reads InvoiceTermFormId instead.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.InvoiceStatusFormId;
        }
    }
}
