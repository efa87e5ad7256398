/*
 * Declares the asynchronous calendar contract: header listing by user and modification cutoff,
 * plus getting, saving, updating and deleting CalendarLong records by Guid, with or without
 * recurrence exceptions.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Calendar;
using System.Threading.Tasks;
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface ICalendarSyncService
	{
		Task<IList<JalneLixCalendarHeader>> LoadAllHeaders(Guid userId, DateTime modifiedAfter); // method
		Task<IList<JalneLixCalendarHeader>> LoadAllHeadersWithoutExceptions(Guid userId, DateTime modifiedAfter); // method
		Task<CalendarLong> Get(Guid id); // method
		Task<CalendarLong> GetWithRecurrenceExceptions(Guid id); // method
		Task<CalendarLong> Save(CalendarLong calendarLong); // method
		Task<CalendarLong> Update(CalendarLong calendarLong); // method
		/// <summary>
		/// GetAppointmentId and GetRecurrenceId each map one Guid to another Guid, while
		/// GetRecurrenceExceptionIds returns a list of Guids for a recurrence Guid.
		/// </summary>
		Task<Guid> GetAppointmentId(Guid recurrenceId); // method
		Task<DateTime> GetOriginalStartTime(Guid id); // method
		Task Delete(Guid id); // method
		Task<Guid> GetRecurrenceId(Guid id); // method
		Task<IList<Guid>> GetRecurrenceExceptionIds(Guid recurrenceId); // method
	}
}
