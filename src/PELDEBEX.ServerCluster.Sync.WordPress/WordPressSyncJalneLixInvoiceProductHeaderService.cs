/*
 * Supplies sync headers for local invoice products to the generic WordPress header service. It
 * loads them by last-sync time or by id list through the invoice product header service. It also
 * builds the key that is matched against the WordPress product key.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixInvoiceProductHeaderService
        : WordPressSyncJalneLixEntityHeaderService<InvoiceProductSyncHeader>, IWordPressSyncJalneLixInvoiceProductHeaderService
    {
        private readonly IInvoiceProductSyncHeaderService _invoiceProductSyncHeaderService;

        public WordPressSyncJalneLixInvoiceProductHeaderService(
            IInvoiceProductSyncHeaderService invoiceProductSyncHeaderService)
        {
            _invoiceProductSyncHeaderService = invoiceProductSyncHeaderService;
        }

        /// <summary>
        /// The key must be built the same way as the WordPress side ("Title|price" with format
        /// "#,#.##"), or no pair would ever match. For example, name "Desk" and price 20 give
        /// "Desk|20".
        /// </summary>
        public override IList<string> GetDistinctions(InvoiceProductSyncHeader jalneLixSyncHeader)
        {
            return new List<string>
            {
                jalneLixSyncHeader.Name + "|" + jalneLixSyncHeader.UnitPrice.ToString("#,#.##")
            };
        }

        /// <summary>
        /// userId is not passed on, so the result does not depend on it. The same holds for
        /// LoadAllHeadersById.
        /// </summary>
        public override IDictionary<Guid, InvoiceProductSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _invoiceProductSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, InvoiceProductSyncHeader> LoadAllHeadersById(Guid userId,
            IList<Guid> idList)
        {
            return _invoiceProductSyncHeaderService.LoadAll(idList);
        }
    }
}
