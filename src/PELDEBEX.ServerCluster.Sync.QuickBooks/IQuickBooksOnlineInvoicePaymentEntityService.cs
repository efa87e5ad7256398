/*
 * Online invoice payment service that authorises from a QuickBooksOnlineConfig, loads payment
 * headers modified after a given time, and synchronously lists the Intuit Payment records for one
 * invoice id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Intuit.Ipp.Data;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksOnlineInvoicePaymentEntityService : IQuickBooksInvoicePaymentEntityService, IQuickBooksEntityService<QuickBooksInvoicePayment>
    {
        Task Authorize(QuickBooksOnlineConfig config);

        Task<IList<QuickBooksInvoicePaymentHeader>> LoadAllHeaders(System.DateTime modifiedAfter);

        IList<Payment> LoadAllPayment(string invoiceId);
    }
}
