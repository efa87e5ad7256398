/*
 * Payment flavour of the generic object service, fixing its three type parameters to the invoice
 * payment types.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public interface IJalneLixWordPressInvoicePaymentService :
        IJalneLixWordPressObjectService<
            JalneLixWordPressInvoicePayment,
            WordPressInvoicePayment,
            WordPressInvoicePaymentHeader>
    {
        /// <summary>
        /// Returns a query of payments, not ids, for a last-sync time;
        /// IJalneLixWordPressInvoiceService.LoadAllHeader accepts such a query.
        /// </summary>
        IQueryable<JalneLixWordPressInvoicePayment> GetInvoiceId(DateTime lastSync);

        IList<WordPressInvoicePayment> GetInvoicePayments(WordPressInvoiceType wordPressInvoiceType, long invoiceId);
    }
}
