/*
 * Provides JalneLix-side sync headers for calendar-to-project links, loading them from the
 * calendar-to-project sync header service by change time or by id list. Its distinction query uses
 * the same two-way column pattern as the WordPress-side header service. Here, though, the header's
 * Guids are used directly, with no id mapping.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixCalendarToProjectHeaderService : WordPressSyncJalneLixEntityHeaderService<CalendarToProjectSyncHeader>,
        IWordPressSyncJalneLixCalendarToProjectHeaderService
    {
        private readonly ICalendarToProjectSyncHeaderService _calendarToProjectSyncHeaderService;
        public WordPressSyncJalneLixCalendarToProjectHeaderService(ICalendarToProjectSyncHeaderService calendarToProjectSyncHeaderService)
        {
            _calendarToProjectSyncHeaderService = calendarToProjectSyncHeaderService;
        }

        /// <summary>
        /// A calendar and project placed in either order across l_iId and l_iProjectId count as the
        /// same relation.
        /// </summary>
        public override IList<string> GetDistinctions(CalendarToProjectSyncHeader jalneLixSyncHeader)
        {
            string distinctItemRelationQuery =
                    $"(l_iId = '{jalneLixSyncHeader.CalendarId}' AND l_iProjectId = '{jalneLixSyncHeader.ProjectId}') OR (l_iId = '{jalneLixSyncHeader.ProjectId}' AND l_iProjectId = '{jalneLixSyncHeader.CalendarId}')";
            return new List<string> {distinctItemRelationQuery};
        }

        /// <summary>
        /// Neither loader passes userId on to the header service.
        /// </summary>
        public override IDictionary<Guid, CalendarToProjectSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _calendarToProjectSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, CalendarToProjectSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _calendarToProjectSyncHeaderService.LoadAll(idList);
        }
    }
}
