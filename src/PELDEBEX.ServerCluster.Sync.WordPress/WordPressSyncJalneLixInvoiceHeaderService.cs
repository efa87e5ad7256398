/*
 * Supplies the JalneLix-side invoice sync headers to the WordPress sync. Its distinction key joins
 * the invoice number and the invoice type with an underscore, the same shape the WordPress-side
 * header service builds, so matching invoices on both sides can pair up. Both loads delegate to
 * the invoice sync header service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress;

public class WordPressSyncJalneLixInvoiceHeaderService : WordPressSyncJalneLixEntityHeaderService<InvoiceSyncHeader>, IWordPressSyncJalneLixInvoiceHeaderService
{
    private readonly IInvoiceSyncHeaderService _invoiceSyncHeaderService;

    public WordPressSyncJalneLixInvoiceHeaderService(IInvoiceSyncHeaderService invoiceSyncHeaderService)
    {
        _invoiceSyncHeaderService = invoiceSyncHeaderService;
    }

    public override IList<string> GetDistinctions(InvoiceSyncHeader jalneLixSyncHeader)
    {
        return new List<string>
        {
            $"{jalneLixSyncHeader.InvoiceNumber}_{jalneLixSyncHeader.InvoiceType}"
        };
    }

    /// <summary>
    /// userId is not used; headers are selected by the last sync time alone.
    /// </summary>
    public override IDictionary<Guid, InvoiceSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
    {
        return _invoiceSyncHeaderService.LoadAll(lastSync);
    }

    public override IDictionary<Guid, InvoiceSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
    {
        return _invoiceSyncHeaderService.LoadAll(idList);
    }
}
