using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NHibernate.Linq;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Calendar
{
    // The server's calendar service (not in the first commit), written from its callers: the desktop client's
    // ICalendarDB and CalendarCategoryDB calls (calendar screens, Outlook sync) and the sync engines' ICalendarSyncService.
    // A series is its appointment (InSeries) with a Recurrence row; a deleted or changed occurrence is an appointment of
    // the series' RecurrenceId (OutOfSeries, OutOfSeriesException, as the Outlook and Microsoft 365 converters set them).
    // Removed appointments stay as rows marked IsRemoved, which the calendar sync headers report.

    /// <summary>The calendar calls of the desktop client beside the sync engines' ones.</summary>
    public interface ICalendarLongService : ICalendarSyncService
    {
        /// <summary>The user's appointments that fall between the two times, and the user's series with their exceptions.</summary>
        IList<CalendarLong> ReadAllCalendarItemLong(Guid userId, DateTime startTime, DateTime endTime);
    }

    public interface ICalendarCategoryService
    {
        IList<CalendarCategory> LoadAll();
    }

    public partial class Calendar : IIndex
    {
        /// <summary>The reminders as stored with the appointment; CalendarLong carries them to the callers.</summary>
        internal IList<Reminder> StoredReminders { get; set; } = new List<Reminder>();

        /// <summary>The search index's flag: Add when stored, Update once changed (the entity event listener), Ready once indexed.</summary>
        public IndexStatus IndexStatus { get; set; }
    }

    /// <summary>Appointments with their series rows and categories.</summary>
    public class CalendarDao : EntityDao<Calendar>
    {
        public Recurrence GetRecurrence(Guid id) => id == Guid.Empty ? null : Session.Get<Recurrence>(id);

        public void SaveOrUpdate(Recurrence recurrence) => HibernateTemplate.SaveOrUpdate(recurrence);

        public IList<CalendarCategory> LoadAllCategories() => Session.Query<CalendarCategory>().OrderBy(c => c.Name).ToList();
    }

    public class CalendarService : ICalendarLongService
    {
        private readonly CalendarDao _calendarDao;
        private readonly IItemRelationDao _itemRelationDao;
        private readonly IItemNewService _itemNewService;

        public CalendarService(CalendarDao calendarDao, IItemRelationDao itemRelationDao, IItemNewService itemNewService)
        {
            _calendarDao = calendarDao;
            _itemRelationDao = itemRelationDao;
            _itemNewService = itemNewService;
        }

        private static bool IsException(Calendar calendar) =>
            calendar.RecurrenceType == RecurrenceType.OutOfSeries || calendar.RecurrenceType == RecurrenceType.OutOfSeriesException;

        private IQueryable<Calendar> Exceptions(Guid recurrenceId) => _calendarDao.GetQuery().Where(c => c.RecurrenceId == recurrenceId && !c.IsRemoved
            && (c.RecurrenceType == RecurrenceType.OutOfSeries || c.RecurrenceType == RecurrenceType.OutOfSeriesException));

        private CalendarLong ToLong(Calendar calendar)
        {
            if (calendar == null)
            {
                return null;
            }
            foreach (var reminder in calendar.StoredReminders)
            {
                reminder.CalendarId = calendar.Id;
            }
            return new CalendarLong
            {
                Calendar = calendar,
                Recurrence = IsException(calendar) ? null : _calendarDao.GetRecurrence(calendar.RecurrenceId),
                Reminders = calendar.StoredReminders.ToList(),
                ItemRelations = _itemRelationDao.GetQuery().Where(r => r.RightType == ItemType.Calendar && r.RightId == calendar.Id).ToList()
            };
        }

        [Transaction(ReadOnly = true)]
        public CalendarLong Get(Guid id) => ToLong(_calendarDao.Get(id));

        [Transaction(ReadOnly = true)]
        public CalendarLong GetWithRecurrenceExceptions(Guid id)
        {
            var calendarLong = Get(id);
            if (calendarLong?.Recurrence != null)
            {
                calendarLong.Recurrence.RecurrenceExceptions = Exceptions(calendarLong.Recurrence.Id).ToList().Select(exception => new RecurrenceException
                {
                    OriginalDate = exception.OriginalDate,
                    Deleted = exception.RecurrenceType == RecurrenceType.OutOfSeries,
                    CalendarLong = ToLong(exception)
                }).ToList();
            }
            return calendarLong;
        }

        [Transaction(ReadOnly = true)]
        public IList<CalendarLong> ReadAllCalendarItemLong(Guid userId, DateTime startTime, DateTime endTime)
        {
            var calendars = _calendarDao.GetQuery().Where(c => c.OwnerId == userId && !c.IsRemoved && c.StartTime < endTime
                && (c.RecurrenceType == RecurrenceType.InSeries || (c.RecurrenceType == RecurrenceType.NonRecurring && c.EndTime > startTime))).ToList();
            return calendars.Select(c => c.RecurrenceType == RecurrenceType.InSeries ? GetWithRecurrenceExceptions(c.Id) : ToLong(c)).ToList();
        }

        /// <summary>Stores the appointment with its series, reminders and links; the item record, when given, marks it for its user.</summary>
        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public CalendarLong Save(CalendarLong calendarLong, ItemNew itemNew)
        {
            var calendar = calendarLong.Calendar;
            SaveRecurrence(calendarLong);
            if (string.IsNullOrEmpty(calendar.UID))
            {
                calendar.UID = Guid.NewGuid().ToString();
            }
            calendar.StoredReminders = calendarLong.Reminders?.ToList() ?? new List<Reminder>();
            _calendarDao.Save(calendar);
            SaveRelations(calendarLong);
            if (itemNew != null)
            {
                itemNew.ItemId = calendar.Id;
                _itemNewService.Update(itemNew);
            }
            return ToLong(calendar);
        }

        [Transaction(IsolationLevel = IsolationLevel.RepeatableRead)]
        public CalendarLong Update(CalendarLong calendarLong)
        {
            var calendar = calendarLong.Calendar;
            SaveRecurrence(calendarLong);
            calendar.StoredReminders = calendarLong.Reminders?.ToList() ?? new List<Reminder>();
            _calendarDao.Update(calendar);
            SaveRelations(calendarLong);
            return ToLong(calendar);
        }

        private void SaveRecurrence(CalendarLong calendarLong)
        {
            if (calendarLong.Recurrence != null && !IsException(calendarLong.Calendar))
            {
                _calendarDao.SaveOrUpdate(calendarLong.Recurrence);
                calendarLong.Calendar.RecurrenceId = calendarLong.Recurrence.Id;
            }
        }

        private void SaveRelations(CalendarLong calendarLong)
        {
            foreach (var relation in calendarLong.ItemRelations ?? new List<ItemRelation>())
            {
                if (relation.Id == Guid.Empty)
                {
                    relation.RightType = ItemType.Calendar;
                    relation.RightId = calendarLong.Calendar.Id;
                    _itemRelationDao.Save(relation);
                }
            }
        }

        /// <summary>Marks the appointment removed, and with a series its changed and deleted occurrences.</summary>
        [Transaction]
        public void Delete(Guid id)
        {
            var calendar = _calendarDao.Get(id);
            if (calendar == null)
            {
                return;
            }
            var removed = new List<Calendar> { calendar };
            if (calendar.RecurrenceType == RecurrenceType.InSeries)
            {
                removed.AddRange(Exceptions(calendar.RecurrenceId).ToList());
            }
            foreach (var item in removed)
            {
                item.IsRemoved = true;
                _calendarDao.Update(item);
            }
        }

        [Transaction(ReadOnly = true)]
        public Guid GetAppointmentId(Guid recurrenceId) =>
            _calendarDao.GetQuery().Where(c => c.RecurrenceId == recurrenceId && c.RecurrenceType == RecurrenceType.InSeries).Select(c => c.Id).FirstOrDefault();

        [Transaction(ReadOnly = true)]
        public IList<Guid> GetRecurrenceExceptionIds(Guid recurrenceId) => Exceptions(recurrenceId).Select(c => c.Id).ToList();

        /// <summary>For a deleted or changed occurrence the start it replaces, else the appointment's start.</summary>
        [Transaction(ReadOnly = true)]
        public DateTime GetOriginalStartTime(Guid id)
        {
            var calendar = _calendarDao.Get(id);
            return IsException(calendar) ? calendar.OriginalDate : calendar.StartTime;
        }

        [Transaction(ReadOnly = true)]
        public Guid GetRecurrenceId(Guid id) => _calendarDao.Get(id)?.RecurrenceId ?? Guid.Empty;
    }

    public class CalendarCategoryService : ICalendarCategoryService
    {
        private readonly CalendarDao _calendarDao;

        public CalendarCategoryService(CalendarDao calendarDao)
        {
            _calendarDao = calendarDao;
        }

        [Transaction(ReadOnly = true)]
        public IList<CalendarCategory> LoadAll() => _calendarDao.LoadAllCategories();
    }
}
