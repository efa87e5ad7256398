/*
 * Provides JalneLix-side sync headers for invoice-to-company links to the WordPress sync. They are
 * loaded from IInvoiceToCompanySyncHeaderService either by a last-sync time or by a list of Guid
 * ids, and the results are keyed by Guid.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixInvoiceToCompanyHeaderService
        : WordPressSyncJalneLixEntityHeaderService<InvoiceToCompanySyncHeader>,
            IWordPressSyncJalneLixInvoiceToCompanyHeaderService
    {
        #region Private Constants and Fields

        private readonly IInvoiceToCompanySyncHeaderService _invoiceToCompanySyncHeaderService;

        #endregion

        #region Constructor

        public WordPressSyncJalneLixInvoiceToCompanyHeaderService(IInvoiceToCompanySyncHeaderService
            invoiceToCompanySyncHeaderService)
        {
            _invoiceToCompanySyncHeaderService = invoiceToCompanySyncHeaderService;
        }

        #endregion

        public override IList<string> GetDistinctions(InvoiceToCompanySyncHeader jalneLixSyncHeader)
        {
            // This uses the same layout as the WordPress-side distinction, company id first and
            // invoice id second. The Guids are taken directly from the header, with no repository
            // lookup.
            var distinction = $"InvoiceId={jalneLixSyncHeader.CompanyId}, CompanyId={jalneLixSyncHeader.InvoiceId}";

            return new List<string>
            {
                distinction
            };
        }

        /// <summary>
        /// userId is ignored in this loader and in the id-list loader, so the results are not
        /// filtered per user here.
        /// </summary>
        public override IDictionary<Guid, InvoiceToCompanySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _invoiceToCompanySyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, InvoiceToCompanySyncHeader> LoadAllHeadersById(Guid userId,
            IList<Guid> idList)
        {
            return _invoiceToCompanySyncHeaderService.LoadAll(idList);
        }
    }
}
