using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Calendar
{
    // What the server's sync engines (PELDEBEX.ServerCluster.Sync.Integration and PELDEBEX.ServerCluster.Sync.Microsoft365) call on the calendar records, and the
    // calendar module's sync contract that Sync.Integration's CalendarSyncService adapts; the module itself is not in the first commit.

    public partial class Calendar
    {
        [DataMember] public string OrganizerName { get; set; }
    }

    public partial class CalendarLong
    {
        /// <summary>The body as HTML or plain text, carried beside the uploaded body file.</summary>
        [DataMember] public string BodyText { get; set; }
    }

    public partial class Recurrence
    {
        /// <summary>
        /// The first date after the given one (or the date itself when inclusive) that the series
        /// falls on, in the series' zone; null when the pattern gives none within four periods' years.
        /// </summary>
        public DateTime? GetNextRecurrenceDate(DateTime date, bool inclusive)
        {
            DateTime first = LocalDate(StartTime);
            DateTime day = inclusive ? date.Date : date.Date.AddDays(1);
            DateTime last = day.AddDays(Math.Max(Periodicity, 1) * 4 * 366);
            for (; day <= last; day = day.AddDays(1))
            {
                if (day >= first && IsOccurrence(first, day))
                    return day;
            }
            return null;
        }
    }

    /// <summary>
    /// The calendar module's operations for the sync engines: an appointment with its series and
    /// exceptions, read, written and mapped between appointment and recurrence ids.
    /// </summary>
    public interface ICalendarSyncService
    {
        CalendarLong Get(Guid id);
        CalendarLong GetWithRecurrenceExceptions(Guid id);
        CalendarLong Save(CalendarLong calendarLong, ItemNew itemNew);
        CalendarLong Update(CalendarLong calendarLong);
        Guid GetAppointmentId(Guid recurrenceId);
        IList<Guid> GetRecurrenceExceptionIds(Guid recurrenceId);
        DateTime GetOriginalStartTime(Guid id);
        void Delete(Guid id);
        Guid GetRecurrenceId(Guid id);
    }
}
