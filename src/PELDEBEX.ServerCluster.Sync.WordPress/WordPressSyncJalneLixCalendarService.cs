/*
 * Lets the generic sync code read, create, update and delete JalneLix calendars by passing each
 * call to the calendar long service from the constructor. Save is the only method that does extra
 * work: it builds the item-creation details that the calendar service needs alongside the
 * calendar. Initialize does nothing, and distinctions are always empty.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The JalneLix Calendar Service class.
    /// </summary>
    public class WordPressSyncJalneLixCalendarService : IWordPressSyncJalneLixCalendarService
    {
        #region private variables
        
        /// <summary>
        ///     The calendar service.
        /// </summary>
        private readonly ICalendarLongService mCalendarService;
        #endregion

        #region constructors
        
        /// <summary>
        ///     Create a new instance of the WordPressSyncJalneLixCalendarService class.
        /// </summary>
        public WordPressSyncJalneLixCalendarService(ICalendarLongService calendarService)
        {
            mCalendarService = calendarService;
        }
        #endregion

        #region ISyncEntityService<Guid, CalendarLong> overrides
        /// <inheritdoc />
        public void Initialize(SyncConfig syncConfig)
        {
            // JalneLix service has no initialize
        }
        
        /// <inheritdoc />
        public CalendarLong Get(Guid id)
        {
            return mCalendarService.Get(id);
        }

        /// <inheritdoc />
        public CalendarLong Save(CalendarLong calendarLong)
        {
            // The property pattern is false when ItemRelations is null or empty, so a calendar
            // with no relation list still saves with the flag off; with one or more relations the
            // flag is true.
            var isRelationInput = calendarLong.ItemRelations is {Count: > 0};
            // Calendar must be set, since its OwnerId is read here. Calendars that the WordPress
            // converter creates get their OwnerId from the paired creating user.
            var itemNew = new ItemNew(calendarLong.Calendar.OwnerId, ItemType.Calendar, Guid.Empty, ItemDirection.Surface, isRelationInput);
            
            return mCalendarService.Save(calendarLong, itemNew);
        }

        /// <inheritdoc />
        public CalendarLong Update(CalendarLong entity)
        {
            return mCalendarService.Update(entity);
        }
        
        /// <inheritdoc />
        public void Delete(Guid id)
        {
            mCalendarService.Delete(id);
        }

        /// <inheritdoc />
        public IList<string> GetDistinction(CalendarLong entity)
        {
            return new List<string>();
        }
        #endregion
    }
}
