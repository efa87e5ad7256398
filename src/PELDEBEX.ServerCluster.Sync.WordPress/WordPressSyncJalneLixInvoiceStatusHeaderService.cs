/*
 * Supplies sync headers for local invoice statuses to the generic WordPress header service. It
 * loads them by last-sync time or by id list through the invoice status header service. Statuses
 * are matched by name alone.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixInvoiceStatusHeaderService
        : WordPressSyncJalneLixEntityHeaderService<InvoiceStatusSyncHeader>, IWordPressSyncJalneLixInvoiceStatusHeaderService
    {
        private readonly IInvoiceStatusSyncHeaderService _invoiceStatusSyncHeaderService;

        public WordPressSyncJalneLixInvoiceStatusHeaderService(
            IInvoiceStatusSyncHeaderService invoiceStatusSyncHeaderService)
        {
            _invoiceStatusSyncHeaderService = invoiceStatusSyncHeaderService;
        }

        /// <summary>
        /// The key is the status name as it stands. Two statuses with the same name give the same
        /// key.
        /// </summary>
        public override IList<string> GetDistinctions(InvoiceStatusSyncHeader entityHeader)
        {
            return new List<string> { entityHeader.Name };
        }

        /// <summary>
        /// userId is not passed on, so the result does not depend on it. The same holds for
        /// LoadAllHeadersById.
        /// </summary>
        public override IDictionary<Guid, InvoiceStatusSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _invoiceStatusSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, InvoiceStatusSyncHeader> LoadAllHeadersById(Guid userId,
            IList<Guid> idList)
        {
            return _invoiceStatusSyncHeaderService.LoadAll(idList);
        }
    }
}
