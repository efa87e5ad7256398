/*
 * Gives the product sync a thin adapter over the local invoice product service. Get, Save, Update
 * and Delete pass straight through by id or entity. Initialize does nothing, and GetDistinction
 * returns nothing, so any pairing by key relies on the header services.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixInvoiceProductService
        : IWordPressSyncJalneLixInvoiceProductService
    {
        private readonly IInvoiceProductService _invoiceProductService; 

        public WordPressSyncJalneLixInvoiceProductService(
            IInvoiceProductService invoiceProductService)
        {
            _invoiceProductService = invoiceProductService;
        }

        /// <summary>
        /// The sync config is not needed here, so the call does nothing.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public InvoiceProduct Get(Guid id)
        {
            return _invoiceProductService.Get(id);
        }

        public InvoiceProduct Save(InvoiceProduct jalneLixEntity)
        {
            return _invoiceProductService.Save(jalneLixEntity);
        }

        public InvoiceProduct Update(InvoiceProduct jalneLixEntity)
        {
            return _invoiceProductService.Update(jalneLixEntity);
        }

        public void Delete(Guid id)
        {
            _invoiceProductService.Delete(id);
        }

        /// <summary>
        /// A new empty list is returned on every call, whatever the entity holds.
        /// </summary>
        public IList<string> GetDistinction(InvoiceProduct entity)
        {
            return new List<string>();
        }
    }
}
