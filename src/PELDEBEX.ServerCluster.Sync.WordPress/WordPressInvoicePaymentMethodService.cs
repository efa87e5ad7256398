/*
 * Fits invoice payment methods into the generic WordPress entity service by supplying only what
 * differs per type. That is the form id taken from the WordPress config, the payment-method
 * last-synced field on the cache-time config, and the extra field copied onto the local record.
 * API calls and storage go through the dependencies handed to the base.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoicePaymentMethodService : WordPressEntityService<WordPressInvoicePaymentMethod, JalneLixWordPressInvoicePaymentMethod>, IWordPressInvoicePaymentMethodService
{
    public WordPressInvoicePaymentMethodService(
        IWordPressApiService wordPressApiService,
        IWordPressApiAnalyzerService wordPressApiAnalyzerService,
        IJalneLixWordPressInvoicePaymentMethodService jalneLixWordPressInvoicePaymentMethodService,
        ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
        IWordPressUserPairService wordPressUserPairService)
        : base(
            wordPressApiService,
            wordPressApiAnalyzerService,
            jalneLixWordPressInvoicePaymentMethodService,
            syncCacheTimeConfigDao,
            wordPressUserPairService)
    {
    }

    /// <summary>
    /// Fixed to false for payment methods; the base class decides what this flag controls.
    /// </summary>
    protected override bool CheckCreatedBy { get => false; }

    /// <summary>
    /// Copies only Name; userId is not used here.
    /// </summary>
    protected override void SetExtraProperties(JalneLixWordPressInvoicePaymentMethod jalneLixWordPressEntity, WordPressInvoicePaymentMethod wordPressEntity, Guid userId)
    {
        jalneLixWordPressEntity.Name = wordPressEntity.Name;
    }

    protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
    {
        // Payment methods have their own timestamp field, separate from the discount one. It must
        // stay the same field that GetTimestamp reads.
        syncCacheTimeConfig.WordPressInvoicePaymentMethodLastSyncedDateTime = timestamp;
    }

    protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
    {
        return syncCacheTimeConfig.WordPressInvoicePaymentMethodLastSyncedDateTime;
    }

    protected override int GetFormId(WordPressConfig wordPressConfig)
    {
        // Selects the payment-method form on the WordPress config.
        return wordPressConfig.InvoicePaymentMethodFormId;
    }
}
