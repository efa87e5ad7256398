/*
 * Supplies WordPress-side invoice discount sync headers to the generic header service. Both loads,
 * by id list and by last-sync time, are delegated to the injected discount service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoiceDiscountHeaderService : WordPressEntityHeaderService<WordPressInvoiceDiscountSyncHeader>, IWordPressInvoiceDiscountHeaderService
{
    private readonly IJalneLixWordPressInvoiceDiscountService _wordPressInvoiceDiscountService;

    public WordPressInvoiceDiscountHeaderService(IJalneLixWordPressInvoiceDiscountService jalneLixWordPressInvoiceDiscountService)
    {
        _wordPressInvoiceDiscountService = jalneLixWordPressInvoiceDiscountService;
    }

    public override IDictionary<long, WordPressInvoiceDiscountSyncHeader> LoadAllHeaders(IList<long> idList)
    {
        return _wordPressInvoiceDiscountService.LoadAllHeader(idList);
    }

    /// <summary>
    /// Returns no distinguishing values for a discount header. The payment-method header services
    /// return the Name instead, and so does the local discount header service.
    /// </summary>
    public override IList<string> GetDistinctions(WordPressInvoiceDiscountSyncHeader entityHeader)
    {
        return new List<string>();
    }

    /// <summary>
    /// This is the time-based variant of the load. The filtering itself is done by the injected
    /// service.
    /// </summary>
    public override IDictionary<long, WordPressInvoiceDiscountSyncHeader> LoadAllHeaders(DateTime lastSync)
    {
        return _wordPressInvoiceDiscountService.LoadAllHeader(lastSync);
    }
}
