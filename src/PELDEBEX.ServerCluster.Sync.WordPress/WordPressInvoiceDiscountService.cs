/*
 * Fits invoice discounts into the generic WordPress entity service by supplying only what differs
 * per entity type. That is which form id on the WordPress config to use, which last-synced
 * timestamp on the cache-time config to read and write, and which extra field to copy onto the
 * local record. API calls and storage go through the dependencies passed to the base.
 */
using System;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoiceDiscountService : WordPressEntityService<WordPressInvoiceDiscount, JalneLixWordPressInvoiceDiscount>, IWordPressInvoiceDiscountService
{
    public WordPressInvoiceDiscountService(
        IWordPressApiService wordPressApiService,
        IWordPressApiAnalyzerService wordPressApiAnalyzerService,
        IJalneLixWordPressInvoiceDiscountService jalneLixWordPressInvoiceDiscountService,
        ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
        IWordPressUserPairService wordPressUserPairService)
        : base(
            wordPressApiService,
            wordPressApiAnalyzerService,
            jalneLixWordPressInvoiceDiscountService,
            syncCacheTimeConfigDao,
            wordPressUserPairService)
    {
    }

    /// <summary>
    /// Fixed to false for discounts; the base class decides what this flag controls.
    /// </summary>
    protected override bool CheckCreatedBy { get => false; }

    /// <summary>
    /// Copies only Name; userId is not used for discounts.
    /// </summary>
    protected override void SetExtraProperties(JalneLixWordPressInvoiceDiscount jalneLixWordPressEntity, WordPressInvoiceDiscount wordPressEntity, Guid userId)
    {
        jalneLixWordPressEntity.Name = wordPressEntity.Name;
    }

    protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
    {
        // Discounts have their own timestamp field, so their last sync is tracked apart from
        // payment methods. It must stay the same field that GetTimestamp reads.
        syncCacheTimeConfig.WordPressInvoiceDiscountLastSyncedDateTime = timestamp;
    }

    protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
    {
        return syncCacheTimeConfig.WordPressInvoiceDiscountLastSyncedDateTime;
    }

    protected override int GetFormId(WordPressConfig wordPressConfig)
    {
        // Selects the discount form on the WordPress config; the base uses it to reach the right
        // form.
        return wordPressConfig.InvoiceDiscountFormId;
    }
}
