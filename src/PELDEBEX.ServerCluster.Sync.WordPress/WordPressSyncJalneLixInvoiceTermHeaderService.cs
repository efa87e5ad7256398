/*
 * Supplies local InvoiceTerm sync headers, keyed by Guid, by handing all loading to the module's
 * invoice term header service. Headers load either as those changed since a last-sync time or for
 * a list of IDs. GetDistinctions identifies each header by its Name.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public interface IWordPressSyncJalneLixInvoiceTermHeaderService : ISyncEntityHeaderService<Guid, Module.InvoiceTermSyncHeader>
    {
    }

    public class WordPressSyncJalneLixInvoiceTermHeaderService : WordPressSyncJalneLixEntityHeaderService<Module.InvoiceTermSyncHeader>, IWordPressSyncJalneLixInvoiceTermHeaderService
    {
        private readonly Module.IInvoiceTermSyncHeaderService invoiceTermSyncHeaderService;

        public WordPressSyncJalneLixInvoiceTermHeaderService(
            Module.IInvoiceTermSyncHeaderService invoiceTermSyncHeaderService)
        {
            this.invoiceTermSyncHeaderService = invoiceTermSyncHeaderService;
        }

        /// <summary>
        /// Returns a one-item list holding Name. This matches the name-only distinctions of the
        /// WordPress invoice term headers.
        /// </summary>
        public override IList<string> GetDistinctions(Module.InvoiceTermSyncHeader entityHeader)
        {
            return new List<string>
            {
                entityHeader.Name
            };
        }

        public override IDictionary<Guid, Module.InvoiceTermSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return invoiceTermSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, Module.InvoiceTermSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return invoiceTermSyncHeaderService.LoadAll(idList);
        }
    }
}
