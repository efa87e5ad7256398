/*
 * Supplies the JalneLix side's sync headers for calendar-to-contact links, delegating loads to the
 * calendar-to-contact header service. It builds the same calendar-underscore-contact key as the
 * WordPress header service, so headers from both sides can be matched.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    //  Calendar_x_ContactのGUIDを取得するクラス
    public class WordPressSyncJalneLixCalendarToContactHeaderService : WordPressSyncJalneLixEntityHeaderService<CalendarToContactSyncHeader>, IWordPressSyncJalneLixCalendarToContactHeaderService
    {
        private readonly ICalendarToContactSyncHeaderService _calendarToContactSyncHeaderService;

        public WordPressSyncJalneLixCalendarToContactHeaderService(ICalendarToContactSyncHeaderService calendarToContactSyncHeaderService)
        {
            this._calendarToContactSyncHeaderService = calendarToContactSyncHeaderService; 
        }

        public override IList<string> GetDistinctions(CalendarToContactSyncHeader jalneLixSyncHeader)
        {
            string key = string.Format("{0}_{1}", jalneLixSyncHeader.CalendarId, jalneLixSyncHeader.ContactId);
            return new List<string>()
            {
                key
            };
        }

        /// <summary>
        /// The userId is not forwarded, so neither load is narrowed by user here; both overloads
        /// return headers keyed by Guid.
        /// </summary>
        public override IDictionary<Guid, CalendarToContactSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _calendarToContactSyncHeaderService.LoadAll(lastSync);
        }
        public override IDictionary<Guid, CalendarToContactSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _calendarToContactSyncHeaderService.LoadAll(idList);
        }
    }

}
