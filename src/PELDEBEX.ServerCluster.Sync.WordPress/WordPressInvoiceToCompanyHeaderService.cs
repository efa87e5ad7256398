/*
 * Supplies WordPress-side sync headers for invoice-to-company links. Headers are loaded through
 * the JalneLix WordPress invoice-to-company service, either for a list of ids or for everything
 * changed since a last-sync time. For each header it also builds a distinction string by mapping
 * the header's WordPress company and invoice ids back to JalneLix Guids through the company and
 * invoice header-pair repositories.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressInvoiceToCompanyHeaderService
        : WordPressEntityHeaderService<WordPressInvoiceToCompanySyncHeader>,
            IWordPressInvoiceToCompanyHeaderService
    {
        #region Private Constants and Fields

        private readonly IJalneLixWordPressInvoiceToCompanyService
            _jalneLixWordPressInvoiceToCompanyService;

        private readonly IWordPressCompanyHeaderPairRepositoryService
            _wordPressCompanyHeaderPairRepositoryService;

        private readonly IWordPressInvoiceHeaderPairRepositoryService
            _wordPressInvoiceHeaderPairRepositoryService;

        #endregion

        #region Constructor

        public WordPressInvoiceToCompanyHeaderService(
            IJalneLixWordPressInvoiceToCompanyService jalneLixWordPressInvoiceToCompanyService,
            IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService,
            IWordPressInvoiceHeaderPairRepositoryService wordPressInvoiceHeaderPairRepositoryService)
        {
            _jalneLixWordPressInvoiceToCompanyService = jalneLixWordPressInvoiceToCompanyService;
            _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
            _wordPressInvoiceHeaderPairRepositoryService = wordPressInvoiceHeaderPairRepositoryService;
        }

        #endregion

        /// <summary>
        /// Delegates to the id-list overload of LoadAllHeader; the result is keyed by the numeric
        /// WordPress id.
        /// </summary>
        public override IDictionary<long, WordPressInvoiceToCompanySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressInvoiceToCompanyService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Unlike the converter, this method does not check the lookups. An unmapped id is written
        /// into the string as whatever GetJalneLixId returns.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressInvoiceToCompanySyncHeader externalSyncHeader)
        {
            var jalneLixCompanyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.CompanyId);
            var jalneLixInvoiceId = _wordPressInvoiceHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.InvoiceId);

            // The text uses the same layout as
            // WordPressSyncJalneLixInvoiceToCompanyHeaderService.GetDistinctions: the resolved
            // company Guid comes first and the invoice Guid second, under the labels shown.
            var distinction = $"InvoiceId={jalneLixCompanyId}, CompanyId={jalneLixInvoiceId}";

            return new List<string>
                   {
                       distinction
                   };
        }
        
        /// <summary>
        /// Delegates to the time-based overload of LoadAllHeader, using the caller's last-sync
        /// moment as the cutoff.
        /// </summary>
        public override IDictionary<long, WordPressInvoiceToCompanySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressInvoiceToCompanyService.LoadAllHeader(lastSync);
        }
    }
}
