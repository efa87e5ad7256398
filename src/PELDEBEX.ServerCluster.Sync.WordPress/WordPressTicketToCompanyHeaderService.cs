/*
 * Provides the sync engine with ticket-to-company headers read from the site side, keyed by 64-bit
 * ids and loaded by change time or by id list. Distinctions are built from JalneLix Guids rather
 * than site ids: the ticket and company ids of each header are translated through the header-pair
 * repositories first. As a result, a site link and a JalneLix link to the same ticket and company
 * yield the same text, in the same format the JalneLix-side header service uses, which lets the
 * two be compared.
 */
#region Packages

using System;
using System.Collections.Generic;

#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class
        WordPressTicketToCompanyHeaderService : WordPressEntityHeaderService<WordPressTicketToCompanySyncHeader>,
            IWordPressTicketToCompanyHeaderService
    {
        #region Properties

        private readonly IJalneLixWordPressTicketToCompanyService _jalneLixWordPressTicketToCompanyService;
        /// <summary>
        /// Used only to turn header ticket ids into JalneLix Guids for distinctions.
        /// </summary>
        private readonly IWordPressTicketHeaderPairRepositoryService _wordPressTicketHeaderPairRepositoryService;
        /// <summary>
        /// Used only to turn header company ids into JalneLix Guids for distinctions.
        /// </summary>
        private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;


        #endregion

        #region Constructors

        public WordPressTicketToCompanyHeaderService(
            IJalneLixWordPressTicketToCompanyService jalneLixWordPressTicketToCompanyService,
            IWordPressTicketHeaderPairRepositoryService wordPressTicketHeaderPairRepositoryService,
            IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
        {
            _jalneLixWordPressTicketToCompanyService = jalneLixWordPressTicketToCompanyService;
            _wordPressTicketHeaderPairRepositoryService = wordPressTicketHeaderPairRepositoryService;
            _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Headers changed since lastSync, keyed by site id.
        /// </summary>
        public override IDictionary<Int64, WordPressTicketToCompanySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressTicketToCompanyService.LoadAllHeader(lastSync);
        }

        /// <summary>
        /// Headers for the given site ids.
        /// </summary>
        public override IDictionary<Int64, WordPressTicketToCompanySyncHeader> LoadAllHeaders(IList<Int64> idList)
        {
            return _jalneLixWordPressTicketToCompanyService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Unlike the JalneLix side, the ids here must be translated before the string is built, so
        /// each call does two repository lookups.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressTicketToCompanySyncHeader entityHeader)
        {
            var companyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(entityHeader.CompanyId);
            var ticketId = _wordPressTicketHeaderPairRepositoryService.GetJalneLixId(entityHeader.TicketId);
            // Ticket first, then company, matching the JalneLix-side format so equal links give
            // equal strings.
            var distinction =
                $"TicketId: {ticketId} | CompanyId: {companyId}";
            return new List<string>
                { distinction };
        }

        #endregion
    }
}
