/*
 * Supplies JalneLix-side calendar-to-company sync headers, keyed by JalneLix Guid, by passing time
 * filters or id filters to the calendar-to-company header service. It also formats each header's
 * ids so they can be compared with the WordPress side.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixCalendarToCompanyHeaderService : WordPressSyncJalneLixEntityHeaderService<CalendarToCompanySyncHeader>, IWordPressSyncJalneLixCalendarToCompanyHeaderService
    {

        private readonly ICalendarToCompanySyncHeaderService m_calendarToCompanySyncHeaderService;

        /// <summary>
        /// Constructor
        /// </summary>
        public WordPressSyncJalneLixCalendarToCompanyHeaderService(ICalendarToCompanySyncHeaderService calendarToCompanySyncHeaderService)
        {
            m_calendarToCompanySyncHeaderService = calendarToCompanySyncHeaderService;
        }

        public override IList<string> GetDistinctions(CalendarToCompanySyncHeader jalneLixSyncHeader)
        {
            // Produces the same text, trailing spaces included, that
            // WordPressCalendarToCompanyHeaderService builds after mapping WordPress ids to
            // JalneLix ids. Matching pairs therefore read identically on both sides.
            var details = $"Calendar Id '{jalneLixSyncHeader.CalendarId}' Company Id '{jalneLixSyncHeader.CompanyId}'  ";
            return new List<string> { details };
        }

        /// <inheritdoc />
        public override IDictionary<Guid, CalendarToCompanySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            // userId is ignored here and in LoadAllHeadersById, so the headers are not narrowed to
            // one user.
            return m_calendarToCompanySyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, CalendarToCompanySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return m_calendarToCompanySyncHeaderService.LoadAll(idList);
        }
    }
}
