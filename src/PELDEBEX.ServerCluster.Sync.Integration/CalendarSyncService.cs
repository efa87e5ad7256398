/*
 * Exposes calendar header listing and calendar item reads and writes as Task-returning methods by
 * delegating to two synchronous services. Header listing goes to the header service and
 * single-item work goes to the calendar service. Each method carries a Spring.NET transaction
 * attribute: reads are marked read-only, and Save, Update and Delete ask for repeatable-read
 * isolation. Every inner call runs to completion before Task.FromResult wraps its result, so an
 * exception is thrown straight from the method rather than carried in the task.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    public class CalendarSyncService : ICalendarSyncService
    {
        private readonly ICalendarHeaderSyncService _calendarHeaderSyncService;
        /// <summary>
        /// Qualified with Calendar. because this namespace has its own ICalendarSyncService, which
        /// this class implements.
        /// </summary>
        private readonly Calendar.ICalendarSyncService _calendarSyncService;

        public CalendarSyncService(ICalendarHeaderSyncService calendarHeaderSyncService, Calendar.ICalendarSyncService calendarSyncService)
        {
            _calendarHeaderSyncService = calendarHeaderSyncService;
            _calendarSyncService = calendarSyncService;
        }

        [Transaction(ReadOnly = true)]
        public Task<IList<JalneLixCalendarHeader>> LoadAllHeaders(Guid userId, DateTime modifiedAfter)
        {
            return Task.FromResult(_calendarHeaderSyncService.LoadAllHeaders(userId, modifiedAfter));
        }

        [Transaction(ReadOnly = true)]
        public Task<IList<JalneLixCalendarHeader>> LoadAllHeadersWithoutExceptions(Guid userId, DateTime modifiedAfter)
        {
            return Task.FromResult(_calendarHeaderSyncService.LoadAllHeadersWithoutExceptions(userId, modifiedAfter));
        }

        [Transaction(ReadOnly = true)]
        public Task<CalendarLong> Get(Guid id)
        {
            return Task.FromResult(_calendarSyncService.Get(id));
        }

        [Transaction(ReadOnly = true)]
        public Task<CalendarLong> GetWithRecurrenceExceptions(Guid id)
        {
            return Task.FromResult(_calendarSyncService.GetWithRecurrenceExceptions(id));
        }

        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public Task<CalendarLong> Save(CalendarLong calendarLong)
        {
            // True only when ItemRelations is non-null and holds at least one entry, so a null and
            // an empty list both give false.
            var isLink = calendarLong.ItemRelations is { Count: > 0 };
            // Takes the owner from calendarLong.Calendar, so a calendar with a null Calendar
            // throws here before anything is saved; the type is fixed to Appointment and the last
            // argument is always false.
            var itemNew = new ItemNew(calendarLong.Calendar.OwnerId, ItemType.Appointment, Guid.Empty, ItemDirection.Surface, isLink, false);
            return Task.FromResult(_calendarSyncService.Save(calendarLong, itemNew));
        }

        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public Task<CalendarLong> Update(CalendarLong calendarLong)
        {
            return Task.FromResult(_calendarSyncService.Update(calendarLong));
        }

        [Transaction(ReadOnly = true)]
        public Task<Guid> GetAppointmentId(Guid recurrenceId)
        {
            return Task.FromResult(_calendarSyncService.GetAppointmentId(recurrenceId));
        }

        [Transaction(ReadOnly = true)]
        public Task<IList<Guid>> GetRecurrenceExceptionIds(Guid recurrenceId)
        {
            return Task.FromResult(_calendarSyncService.GetRecurrenceExceptionIds(recurrenceId));
        }

        [Transaction(ReadOnly = true)]
        public Task<DateTime> GetOriginalStartTime(Guid id)
        {
            return Task.FromResult(_calendarSyncService.GetOriginalStartTime(id));
        }

        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public Task Delete(Guid id)
        {
            // Delete has no result, so the completed task only signals that the synchronous delete
            // has already finished.
            _calendarSyncService.Delete(id);
            return Task.CompletedTask;
        }

        [Transaction(ReadOnly = true)]
        public Task<Guid> GetRecurrenceId(Guid id)
        {
            return Task.FromResult(_calendarSyncService.GetRecurrenceId(id));
        }
    }
}
