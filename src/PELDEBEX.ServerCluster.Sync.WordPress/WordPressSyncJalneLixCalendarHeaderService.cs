/*
 * Supplies JalneLix calendar sync headers, keyed by Guid, to the WordPress sync by passing each
 * request to the calendar sync header service given to the constructor. Headers load either by
 * last sync time or by id list, and distinction queries always return an empty list.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The WordPress Calendar Header Service.
    /// </summary>
    public class WordPressSyncJalneLixCalendarHeaderService : WordPressSyncJalneLixEntityHeaderService<CalendarSyncHeader>, IWordPressSyncJalneLixCalendarHeaderService
    {
        #region private readonly variable

        /// <summary>
        ///     The jalnelix Calendar service.
        /// </summary>
        private readonly ICalendarSyncHeaderService mCalendarSyncHeaderService;

        #endregion

        #region constructors
        
        /// <summary>
        ///     Create a new instance of the WordPressSyncJalneLixCalendarHeaderService class.
        /// </summary>
        public WordPressSyncJalneLixCalendarHeaderService(ICalendarSyncHeaderService calendarSyncHeaderService)
        {
            mCalendarSyncHeaderService = calendarSyncHeaderService;
        }
        #endregion

        #region ISyncEntityHeaderService<Guid,CalendarSyncHeader> overrides
        
        /// <inheritdoc />
        public override IDictionary<Guid, CalendarSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            // The userId argument is not passed on, so the result is whatever the calendar header
            // service returns for lastSync, with no per-user filter applied here.
            return mCalendarSyncHeaderService.LoadAll(lastSync);
        }

        /// <inheritdoc />
        public override IDictionary<Guid, CalendarSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            // Only the id list reaches the calendar header service; userId is not used here
            // either.
            return mCalendarSyncHeaderService.LoadAll(idList);
        }

        /// <inheritdoc />
        public override IList<string> GetDistinctions(CalendarSyncHeader entityHeader)
        {
            return new List<string>();
        }
        #endregion
}
}
