/*
 * Builds sync headers for invoices by mapping the injected invoice service's list view into a
 * dictionary keyed by invoice id. Only the overload taking a user id and a timestamp does this
 * work; the other three overloads throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
    public class OwnedAndSharedInvoiceSyncHeaderService : IInvoiceSyncHeaderService
    {
        private readonly IInvoiceBaseService _invoiceBaseService;

        public OwnedAndSharedInvoiceSyncHeaderService(IInvoiceBaseService invoiceBaseService)
        {
            _invoiceBaseService = invoiceBaseService;
        }

        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, InvoiceSyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime)
        {
            // Neither userId nor lastSyncedDateTime reaches the query, so the list view is loaded
            // with a default PageSortFilter.
            var pageSortFilter = new PageSortFilter();

            // Each header is marked as not removed and takes LastUpdate from ModifiedOn;
            // ToDictionary throws ArgumentException if two invoices share an Id.
            return _invoiceBaseService.LoadAllListView(pageSortFilter).Data.Select(
                invoice => new InvoiceSyncHeader
                {
                    Id = invoice.Id,
                    InvoiceNumber = invoice.InvoiceNumber,
                    InvoiceType = invoice.Type,
                    IsRemoved = false,
                    LastUpdate = invoice.ModifiedOn
                }).ToDictionary(o => o.Id);
        }

        public IDictionary<Guid, InvoiceSyncHeader> LoadAll(Guid userId, IList<Guid> idList)
        {
            throw new NotSupportedException();
        }

        public IDictionary<Guid, InvoiceSyncHeader> LoadAll(DateTime lastSyncedDateTime)
        {
            throw new NotSupportedException();
        }

        public IDictionary<Guid, InvoiceSyncHeader> LoadAll(IList<Guid> idList)
        {
            throw new NotSupportedException();
        }
    }
}
