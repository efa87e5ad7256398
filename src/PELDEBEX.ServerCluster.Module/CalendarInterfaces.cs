/*
 * Declares the data access for calendar appointments and their history rows, and the calendar sync
 * header service. That service has four LoadAll overloads: with or without a user id, each
 * selecting either by a last sync time or by an id list.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Linq;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ICalendarDao : IEntityDao<Calendar>
    {
    }

    public interface ICalendarHistoryDao : IObjectHistoryDao<CalendarHistory>
    {
    }

    public interface ICalendarHistoryService : IObjectHistoryService<CalendarHistory>
    {
    }

    public interface ICalendarSyncHeaderService : IEntityHeaderService<CalendarSyncHeader>
    {
        /// <summary>
        /// Each overload returns a dictionary keyed by Guid, so a sync can look a header up
        /// directly instead of scanning a list.
        /// </summary>
        IDictionary<Guid, CalendarSyncHeader> LoadAll(Guid userId, System.DateTime lastSyncedDateTime);
        IDictionary<Guid, CalendarSyncHeader> LoadAll(Guid userId, IList<Guid> idList);
        IDictionary<Guid, CalendarSyncHeader> LoadAll(System.DateTime lastSyncedDateTime);
        IDictionary<Guid, CalendarSyncHeader> LoadAll(IList<Guid> idList);
    }
}
