/*
 * Supplies the sync engine with ticket-to-company headers from the JalneLix side by delegating to
 * the injected header service. Both loaders ignore the user id and pass only the timestamp or the
 * id list through, so no per-user filtering happens here. Each header is described by a single
 * distinction string built from its ticket and company Guids.
 */
#region Packages

using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

#endregion

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class
        WordPressSyncJalneLixTicketToCompanyHeaderService : WordPressSyncJalneLixEntityHeaderService
        <TicketToCompanySyncHeader>, IWordPressSyncJalneLixTicketToCompanyHeaderService
    {
        #region Properties

        private readonly ITicketToCompanySyncHeaderService _ticketToCompanySyncHeaderService;

        #endregion

        #region Constructors

        public WordPressSyncJalneLixTicketToCompanyHeaderService(
            ITicketToCompanySyncHeaderService ticketToCompanySyncHeaderService)
        {
            _ticketToCompanySyncHeaderService = ticketToCompanySyncHeaderService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads headers changed since lastSync; userId is required by the base signature but not
        /// used.
        /// </summary>
        public override IDictionary<Guid, TicketToCompanySyncHeader> LoadAllHeaders(Guid userId,
            DateTime lastSync)
        {
            return _ticketToCompanySyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// Loads headers for the given Guids; userId is again unused.
        /// </summary>
        public override IDictionary<Guid, TicketToCompanySyncHeader> LoadAllHeadersById(Guid userId,
            IList<Guid> idList)
        {
            return _ticketToCompanySyncHeaderService.LoadAll(idList);
        }

        /// <summary>
        /// Returns exactly one entry, e.g. "TicketId: &lt;ticket guid&gt; | CompanyId: &lt;company
        /// guid&gt;", so a link is told apart only by its pair of ids.
        /// </summary>
        public override IList<string> GetDistinctions(TicketToCompanySyncHeader entityHeader)
        {
            var distinction =
                $"TicketId: {entityHeader.TicketId} | CompanyId: {entityHeader.CompanyId}";
            return new List<string>
                { distinction };
        }

        #endregion
    }
}
