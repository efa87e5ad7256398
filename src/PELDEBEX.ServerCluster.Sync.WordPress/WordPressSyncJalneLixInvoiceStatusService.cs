/*
 * Gives the invoice-status sync a thin adapter over the local invoice status service. Every CRUD
 * call passes straight through. Initialize does nothing, and GetDistinction gives no keys, so
 * pairing relies on the header service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixInvoiceStatusService
        : IWordPressSyncJalneLixInvoiceStatusService
    {
        private readonly IInvoiceStatusService _invoiceStatusService;

        public WordPressSyncJalneLixInvoiceStatusService(
            IInvoiceStatusService invoiceStatusService)
        {
            _invoiceStatusService = invoiceStatusService;
        }

        /// <summary>
        /// The sync config is not used, so the call does nothing.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public InvoiceStatus Get(Guid id)
        {
            return _invoiceStatusService.Get(id);
        }

        public InvoiceStatus Save(InvoiceStatus entity)
        {
            return _invoiceStatusService.Save(entity);
        }

        public InvoiceStatus Update(InvoiceStatus entity)
        {
           return _invoiceStatusService.Update(entity);
        }

        public void Delete(Guid id)
        {
             _invoiceStatusService.Delete(id);
        }

        /// <summary>
        /// A new empty list is returned on every call, whatever the entity holds.
        /// </summary>
        public IList<string> GetDistinction(InvoiceStatus entity)
        {
            return new List<string>();
        }
    }
}
