/*
 * Supplies local invoice discount sync headers, keyed by Guid, to the generic header service used
 * in WordPress sync. They are loaded by last-sync time or by id list through the injected discount
 * header service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressSyncJalneLixInvoiceDiscountHeaderService : WordPressSyncJalneLixEntityHeaderService<InvoiceDiscountSyncHeader>, IWordPressSyncJalneLixInvoiceDiscountHeaderService
{
    private readonly IInvoiceDiscountSyncHeaderService _invoiceDiscountSyncHeaderService;

    public WordPressSyncJalneLixInvoiceDiscountHeaderService(IInvoiceDiscountSyncHeaderService invoiceDiscountSyncHeaderService)
    {
        _invoiceDiscountSyncHeaderService = invoiceDiscountSyncHeaderService;
    }

    /// <summary>
    /// On this side Name is the single distinguishing value, whereas the WordPress-side discount
    /// header returns none.
    /// </summary>
    public override IList<string> GetDistinctions(InvoiceDiscountSyncHeader entityHeader)
    {
        return new List<string>
            {
                entityHeader.Name
            };
    }

    public override IDictionary<Guid, InvoiceDiscountSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
    {
        // userId is not passed on, so the result does not depend on the user, only on lastSync.
        return _invoiceDiscountSyncHeaderService.LoadAll(lastSync);
    }

    public override IDictionary<Guid, InvoiceDiscountSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
    {
        // userId is not passed on here either; only the id list selects the headers.
        return _invoiceDiscountSyncHeaderService.LoadAll(idList);
    }
}
