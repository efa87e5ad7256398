/*
 * Exposes the module's InvoiceTerm service through the sync entity interface that the WordPress
 * invoice term sync takes. Get, Save, Update and Delete each forward directly to that service,
 * keyed by Guid.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressSyncJalneLixInvoiceTermService : ISyncEntityService<Guid, InvoiceTerm>
    {
    }

    public class WordPressSyncJalneLixInvoiceTermService : IWordPressSyncJalneLixInvoiceTermService
    {
        private readonly Module.IInvoiceTermService invoiceTermService;

        public WordPressSyncJalneLixInvoiceTermService(
            Module.IInvoiceTermService invoiceTermService)
        {
            this.invoiceTermService = invoiceTermService;
        }

        /// <summary>
        /// The body is empty, so the SyncConfig passed in changes nothing here.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public Module.InvoiceTerm Get(Guid id)
        {
            return invoiceTermService.Get(id);
        }

        public Module.InvoiceTerm Save(Module.InvoiceTerm entity)
        {
            return invoiceTermService.Save(entity);
        }

        public Module.InvoiceTerm Update(Module.InvoiceTerm entity)
        {
            return invoiceTermService.Update(entity);
        }

        public void Delete(Guid id)
        {
            invoiceTermService.Delete(id);
        }

        /// <summary>
        /// Returns a new empty list on every call, so an InvoiceTerm entity contributes no
        /// distinction values through this method.
        /// </summary>
        public IList<string> GetDistinction(Module.InvoiceTerm entity)
        {
            return new List<string>();
        }
    }
}
