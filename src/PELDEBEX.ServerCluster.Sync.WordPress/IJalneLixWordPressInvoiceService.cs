/*
 * Invoice flavour of the generic object service, adding a LoadAllHeader that takes a payment query
 * and returns sync headers keyed by long id.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System.Collections.Generic;
    using System.Linq;

    public interface IJalneLixWordPressInvoiceService : IJalneLixWordPressObjectService<JalneLixWordPressInvoice, WordPressInvoice, WordPressInvoiceSyncHeader>
    {
        IDictionary<long, WordPressInvoiceSyncHeader> LoadAllHeader(IQueryable<JalneLixWordPressInvoicePayment> invoicePayments);
    }
}
