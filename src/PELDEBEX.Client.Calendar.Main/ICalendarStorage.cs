/*
 * Declares what a calendar store must offer: save, remove and load CalendarLong items by Guid,
 * record UID strings per Guid, and find an item by UID.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Calendar;

namespace PELDEBEX.Client.Calendar.Main;

public interface ICalendarStorage
{
    CalendarLong UpdateCalendarItemLong(CalendarLong calendarLong);

    void RemoveCalendarItem(Guid calendarItemId);

    CalendarLong GetCalendarItemLong(Guid calendarItemId, bool downloadFile);

    void UpdateUID(Dictionary<Guid, string> uids);

    CalendarLong FindCalendarByOutlookUID(string uid);
}
