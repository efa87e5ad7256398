/*
 * Supplies WordPress-side payment-method sync headers to the generic header service. Both loads,
 * by id list and by last-sync time, go through the injected payment-method service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressInvoicePaymentMethodHeaderService : WordPressEntityHeaderService<WordPressInvoicePaymentMethodSyncHeader>, IWordPressInvoicePaymentMethodHeaderService
{
    private readonly IJalneLixWordPressInvoicePaymentMethodService _wordPressInvoicePaymentMethodService;

    public WordPressInvoicePaymentMethodHeaderService(IJalneLixWordPressInvoicePaymentMethodService jalneLixWordPressInvoicePaymentMethodService)
    {
        _wordPressInvoicePaymentMethodService = jalneLixWordPressInvoicePaymentMethodService;
    }

    public override IDictionary<long, WordPressInvoicePaymentMethodSyncHeader> LoadAllHeaders(IList<long> idList)
    {
        return _wordPressInvoicePaymentMethodService.LoadAllHeader(idList);
    }

    /// <summary>
    /// Name is the single distinguishing value. A null Name still gives a one-element list holding
    /// null, never an empty list.
    /// </summary>
    public override IList<string> GetDistinctions(WordPressInvoicePaymentMethodSyncHeader entityHeader)
    {
        return new List<string>
            {
                entityHeader.Name
            };
    }

    /// <summary>
    /// This is the time-based variant of the load. The filtering itself is done by the injected
    /// service.
    /// </summary>
    public override IDictionary<long, WordPressInvoicePaymentMethodSyncHeader> LoadAllHeaders(DateTime lastSync)
    {
        return _wordPressInvoicePaymentMethodService.LoadAllHeader(lastSync);
    }
}
