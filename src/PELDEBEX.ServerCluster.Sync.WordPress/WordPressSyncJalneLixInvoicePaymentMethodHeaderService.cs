/*
 * Supplies local invoice payment-method sync headers, keyed by Guid, to the generic header service
 * used in WordPress sync. They are loaded by last-sync time or by id list through the injected
 * payment-method header service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressSyncJalneLixInvoicePaymentMethodHeaderService : WordPressSyncJalneLixEntityHeaderService<InvoicePaymentMethodSyncHeader>, IWordPressSyncJalneLixInvoicePaymentMethodHeaderService
{
    private readonly IInvoicePaymentMethodSyncHeaderService _invoicePaymentMethodSyncHeaderService;

    public WordPressSyncJalneLixInvoicePaymentMethodHeaderService(IInvoicePaymentMethodSyncHeaderService invoicePaymentMethodSyncHeaderService)
    {
        _invoicePaymentMethodSyncHeaderService = invoicePaymentMethodSyncHeaderService;
    }

    /// <summary>
    /// Name is the single distinguishing value, matching the WordPress-side payment-method header.
    /// </summary>
    public override IList<string> GetDistinctions(InvoicePaymentMethodSyncHeader entityHeader)
    {
        return new List<string>
            {
                entityHeader.Name
            };
    }

    public override IDictionary<Guid, InvoicePaymentMethodSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
    {
        // userId is not passed on, so the result depends only on lastSync.
        return _invoicePaymentMethodSyncHeaderService.LoadAll(lastSync);
    }

    public override IDictionary<Guid, InvoicePaymentMethodSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
    {
        // userId is not passed on here either; only the id list selects the headers.
        return _invoicePaymentMethodSyncHeaderService.LoadAll(idList);
    }
}
