// Stand-in for DevExpress.XtraScheduler (DevExpress WinForms, not served by any registry): an appointment storage with
// its insert/change/delete events, recurring series with their changed and deleted occurrences, and a scheduler
// control that draws the day, work-week, week and month views plainly (a column or cell a day, the appointments as
// boxes), selects, opens, creates and deletes appointments by mouse and keyboard, and shows the due reminders of its
// storage's appointments in a reminders window; a month calendar as date navigator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraScheduler.Internal;

namespace DevExpress.XtraScheduler
{
    public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }
    public enum SchedulerViewType { Day, Week, Month, Timeline, WorkWeek }
    /// <summary>How often a series repeats (in the order of the records' frequencies).</summary>
    public enum RecurrenceType { Daily, Weekly, Monthly, Yearly }
    /// <summary>How a series ends (in the order of the records' ranges).</summary>
    public enum RecurrenceRange { NoEndDate, EndByDate, OccurrenceCount }
    public enum WeekOfMonth { None, First, Second, Third, Fourth, Last }
    [Flags]
    public enum WeekDays
    {
        Sunday = 1, Monday = 2, Tuesday = 4, Wednesday = 8, Thursday = 16, Friday = 32, Saturday = 64,
        WorkDays = 62, WeekendDays = 65, EveryDay = 127
    }
    public enum UsedAppointmentType { None, Recurring, NonRecurring, All, Custom }
    public enum AllowDisplayAppointmentForm { Auto, Always, Never }
    public enum RemindersFormDefaultAction { DismissAll, SnoozeAll, Custom }
    public enum AppointmentTimeVisibility { Auto, Always, Never }
    public enum AppointmentStatusDisplayType { Never, Time, Bounds }
    public enum SchedulerMenuItemId { DefaultMenu, AppointmentMenu }

    public class PersistentObjectCancelEventArgs : CancelEventArgs
    {
        public PersistentObjectCancelEventArgs(object obj) { Object = obj; }
        public object Object { get; }
    }

    public class PersistentObjectsEventArgs : EventArgs
    {
        public PersistentObjectsEventArgs(IList objects) { Objects = objects; }
        public IList Objects { get; }
    }

    public delegate void PersistentObjectCancelEventHandler(object sender, PersistentObjectCancelEventArgs e);
    public delegate void PersistentObjectsEventHandler(object sender, PersistentObjectsEventArgs e);

    public class Reminder
    {
        public TimeSpan TimeBeforeStart { get; set; } = TimeSpan.FromMinutes(15);
    }

    /// <summary>Values kept beside an appointment by field name (the names of the storage's custom field mappings).</summary>
    public class CustomFieldCollection
    {
        private readonly List<KeyValuePair<string, object>> fields = new List<KeyValuePair<string, object>>();
        public int Count => fields.Count;
        public object this[int index] => fields[index].Value;
        public object this[string name]
        {
            get => fields.FirstOrDefault(f => f.Key == name).Value;
            set
            {
                var i = fields.FindIndex(f => f.Key == name);
                if (i >= 0) fields[i] = new KeyValuePair<string, object>(name, value);
                else fields.Add(new KeyValuePair<string, object>(name, value));
            }
        }
        internal void CopyFrom(CustomFieldCollection other) { fields.Clear(); fields.AddRange(other.fields); }
    }

    public interface IRecurrenceInfo
    {
        RecurrenceType Type { get; set; }
        RecurrenceRange Range { get; set; }
        bool AllDay { get; set; }
        int DayNumber { get; set; }
        DateTime Start { get; set; }
        DateTime End { get; set; }
        int Month { get; set; }
        int OccurrenceCount { get; set; }
        int Periodicity { get; set; }
        WeekDays WeekDays { get; set; }
        WeekOfMonth WeekOfMonth { get; set; }
        string TimeZoneId { get; }
    }

    /// <summary>A series: every Periodicity days, weeks (on WeekDays), months or years (on a day number or a weekday of
    /// a week of the month), from Start until End or for OccurrenceCount occurrences.</summary>
    public class RecurrenceInfo : IRecurrenceInfo, IInternalRecurrenceInfo
    {
        public RecurrenceType Type { get; set; }
        public RecurrenceRange Range { get; set; }
        public bool AllDay { get; set; }
        public int DayNumber { get; set; } = 1;
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public int Month { get; set; } = 1;
        public int OccurrenceCount { get; set; } = 10;
        public int Periodicity { get; set; } = 1;
        public WeekDays WeekDays { get; set; } = WeekDays.Monday;
        public WeekOfMonth WeekOfMonth { get; set; }
        public string TimeZoneId { get; private set; }
        public void SetTimeZoneId(string timeZoneId) => TimeZoneId = timeZoneId;

        /// <summary>The dates of the occurrences, numbered from 0, up to the given date.</summary>
        internal IEnumerable<KeyValuePair<int, DateTime>> Occurrences(DateTime until)
        {
            var first = Start.Date;
            var index = 0;
            var periodicity = Math.Max(Periodicity, 1);
            for (var day = first; day <= until.Date; day = day.AddDays(1))
            {
                if (Range == RecurrenceRange.EndByDate && day > End.Date) yield break;
                if (Range == RecurrenceRange.OccurrenceCount && index >= OccurrenceCount) yield break;
                if (!Falls(first, day, periodicity)) continue;
                yield return new KeyValuePair<int, DateTime>(index++, day);
            }
        }

        private bool Falls(DateTime first, DateTime day, int periodicity)
        {
            bool onDay = (WeekDays & (WeekDays)(1 << (int)day.DayOfWeek)) != 0;
            switch (Type)
            {
                case RecurrenceType.Daily:
                    return (day - first).Days % periodicity == 0;
                case RecurrenceType.Weekly:
                    return onDay && ((day - first).Days + (int)first.DayOfWeek) / 7 % periodicity == 0;
                case RecurrenceType.Monthly:
                    return ((day.Year - first.Year) * 12 + day.Month - first.Month) % periodicity == 0 && OnDayOfMonth(day, onDay);
                default:
                    return (day.Year - first.Year) % periodicity == 0 && day.Month == Month && OnDayOfMonth(day, onDay);
            }
        }

        private bool OnDayOfMonth(DateTime day, bool onDay)
        {
            if (WeekOfMonth == WeekOfMonth.None) return day.Day == DayNumber;
            if (!onDay) return false;
            return WeekOfMonth == WeekOfMonth.Last ? day.AddDays(7).Month != day.Month : (day.Day - 1) / 7 + 1 == (int)WeekOfMonth;
        }
    }

    /// <summary>An appointment; a change to one that is in a storage is announced by the storage (once per
    /// BeginUpdate/EndUpdate) and undone when a handler cancels it.</summary>
    public class Appointment
    {
        private string subject = "", location = "", description = "";
        private bool allDay, hasReminder;
        private DateTime start = DateTime.Today.AddHours(9), end = DateTime.Today.AddHours(9.5);
        private object labelKey = 0, statusKey = 0;
        private Appointment snapshot;
        private int updating;
        private readonly List<Appointment> exceptions = new List<Appointment>();
        internal SchedulerStorage Storage;

        public Appointment(AppointmentType type) { Type = type; if (type == AppointmentType.Pattern) RecurrenceInfo = new RecurrenceInfo(); }

        public AppointmentType Type { get; internal set; }
        public string Subject { get => subject; set => Change(() => subject = value ?? ""); }
        public string Location { get => location; set => Change(() => location = value ?? ""); }
        public string Description { get => description; set => Change(() => description = value ?? ""); }
        public bool AllDay { get => allDay; set => Change(() => allDay = value); }
        public DateTime Start { get => start; set => Change(() => { var length = end - start; start = value; if (end < start) end = start + length; }); }
        public DateTime End { get => end; set => Change(() => end = value < start ? start : value); }
        public TimeSpan Duration => end - start;
        public bool HasReminder { get => hasReminder; set => Change(() => hasReminder = value); }
        public Reminder Reminder { get; } = new Reminder();
        public object LabelKey { get => labelKey; set => Change(() => labelKey = value); }
        public object StatusKey { get => statusKey; set => Change(() => statusKey = value); }
        public string TimeZoneId { get; set; }
        public CustomFieldCollection CustomFields { get; } = new CustomFieldCollection();
        public IRecurrenceInfo RecurrenceInfo { get; internal set; }
        /// <summary>The series of an occurrence or exception.</summary>
        public Appointment RecurrencePattern { get; private set; }
        public int RecurrenceIndex { get; private set; } = -1;

        public void BeginUpdate() { if (updating++ == 0) snapshot = Copy(); }
        public void EndUpdate() => Commit();

        /// <summary>Ends an update; false when a handler refused the change (the values are then restored).</summary>
        internal bool Commit()
        {
            if (--updating > 0) return true;
            var before = snapshot;
            snapshot = null;
            var storage = StoredIn;
            if (storage != null && before != null && !storage.RaiseChanging(this))
            {
                Restore(before);
                return false;
            }
            storage?.RaiseChanged(this);
            return true;
        }

        /// <summary>The storage of the appointment, or of the series of an exception.</summary>
        internal SchedulerStorage StoredIn => Storage ?? (Type == AppointmentType.ChangedOccurrence ? RecurrencePattern?.Storage : null);

        private void Change(Action set)
        {
            if (StoredIn == null || updating > 0) { set(); return; }
            BeginUpdate();
            set();
            EndUpdate();
        }

        /// <summary>Makes the occurrence of the given number of this series a changed or deleted exception.</summary>
        public Appointment CreateException(AppointmentType type, int recurrenceIndex)
        {
            exceptions.RemoveAll(e => e.RecurrenceIndex == recurrenceIndex);
            var exception = Occurrence(recurrenceIndex, OccurrenceDate(recurrenceIndex));
            exception.Type = type;
            exceptions.Add(exception);
            return exception;
        }

        public AppointmentBaseCollection GetExceptions() => new AppointmentBaseCollection(exceptions);

        internal void RemoveException(Appointment exception) => exceptions.Remove(exception);

        internal DateTime OccurrenceDate(int index) =>
            ((RecurrenceInfo)RecurrenceInfo).Occurrences(DateTime.MaxValue.AddDays(-1)).Where(o => o.Key == index).Select(o => o.Value).DefaultIfEmpty(start.Date).First();

        internal Appointment Occurrence(int index, DateTime date)
        {
            var occurrence = new Appointment(AppointmentType.Occurrence) { RecurrencePattern = this, RecurrenceIndex = index };
            occurrence.CopyValues(this);
            occurrence.start = date + (start - start.Date);
            occurrence.end = occurrence.start + Duration;
            return occurrence;
        }

        /// <summary>The appointments of this one between two times: itself, or for a series its occurrences and changed exceptions.</summary>
        internal IEnumerable<Appointment> Between(DateTime from, DateTime to)
        {
            if (Type != AppointmentType.Pattern)
            {
                if (start < to && (end > from || end == start && start >= from)) yield return this;
                yield break;
            }
            foreach (var o in ((RecurrenceInfo)RecurrenceInfo).Occurrences(to))
            {
                var exception = exceptions.FirstOrDefault(e => e.RecurrenceIndex == o.Key);
                var shown = exception == null ? Occurrence(o.Key, o.Value) : exception.Type == AppointmentType.ChangedOccurrence ? exception : null;
                if (shown != null && shown.start < to && shown.end >= from) yield return shown;
            }
        }

        private void CopyValues(Appointment other)
        {
            subject = other.subject; location = other.location; description = other.description; allDay = other.allDay;
            start = other.start; end = other.end; hasReminder = other.hasReminder; labelKey = other.labelKey; statusKey = other.statusKey;
            CustomFields.CopyFrom(other.CustomFields);
        }

        private Appointment Copy() { var copy = new Appointment(AppointmentType.Normal); copy.CopyValues(this); return copy; }
        private void Restore(Appointment copy) => CopyValues(copy);
    }

    public class AppointmentBaseCollection : List<Appointment>
    {
        public AppointmentBaseCollection() { }
        public AppointmentBaseCollection(IEnumerable<Appointment> items) : base(items) { }
    }

    /// <summary>The appointments of a storage: adding and removing raise the storage's events.</summary>
    public class AppointmentCollection : IEnumerable<Appointment>
    {
        private readonly List<Appointment> items = new List<Appointment>();
        private readonly SchedulerStorage storage;
        internal AppointmentCollection(SchedulerStorage storage) { this.storage = storage; }
        public int Count => items.Count;
        public Appointment this[int index] => items[index];

        public void Add(Appointment appointment)
        {
            if (!storage.Raise(storage.AppointmentInsertingHandlers, appointment)) return;
            items.Add(appointment);
            appointment.Storage = storage;
            storage.RaiseAfter(storage.AppointmentsInsertedHandlers, appointment);
        }

        public void AddRange(IEnumerable<Appointment> appointments) { foreach (var a in appointments.ToList()) Add(a); }

        public bool Remove(Appointment appointment)
        {
            if (appointment.Type == AppointmentType.Occurrence || appointment.Type == AppointmentType.ChangedOccurrence)
            {
                // Deleting an occurrence of a series makes it a deleted exception of the series.
                var pattern = appointment.RecurrencePattern;
                if (pattern == null || !storage.Raise(storage.AppointmentDeletingHandlers, appointment)) return false;
                var deleted = pattern.CreateException(AppointmentType.DeletedOccurrence, appointment.RecurrenceIndex);
                deleted.CustomFields.CopyFrom(appointment.CustomFields);
                storage.RaiseAfter(storage.AppointmentsInsertedHandlers, deleted);
                return true;
            }
            if (!items.Contains(appointment) || !storage.Raise(storage.AppointmentDeletingHandlers, appointment)) return false;
            items.Remove(appointment);
            appointment.Storage = null;
            storage.RaiseAfter(storage.AppointmentsDeletedHandlers, appointment);
            return true;
        }

        public void Clear() { foreach (var a in items) a.Storage = null; items.Clear(); storage.OnChanged(); }
        public IEnumerator<Appointment> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class AppointmentLabel
    {
        public object Id { get; internal set; }
        public string DisplayName { get; set; } = "";
        public string MenuCaption { get; set; } = "";
        public Color Color { get; set; } = Color.White;
    }

    /// <summary>Labels by number: a label's id is its place in the collection.</summary>
    public class AppointmentLabelCollection : IEnumerable<AppointmentLabel>
    {
        private readonly List<AppointmentLabel> labels = new List<AppointmentLabel>();
        public AppointmentLabel CreateNewLabel(string displayName) => new AppointmentLabel { DisplayName = displayName, MenuCaption = displayName };
        public void Add(AppointmentLabel label) { label.Id = labels.Count; labels.Add(label); }
        public void Clear() => labels.Clear();
        /// <summary>The label of the id; an id that names none gives an empty label.</summary>
        public AppointmentLabel GetById(object id) =>
            id is int i && i >= 0 && i < labels.Count ? labels[i] : new AppointmentLabel { Id = id };
        public IEnumerator<AppointmentLabel> GetEnumerator() => labels.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => labels.GetEnumerator();
    }

    public class AppointmentCustomFieldMapping
    {
        public AppointmentCustomFieldMapping(string name, string member) { Name = name; Member = member; }
        public string Name { get; }
        public string Member { get; }
    }

    public class AppointmentCustomFieldMappingCollection : Collection<AppointmentCustomFieldMapping> { }

    public class AppointmentStorage
    {
        internal AppointmentStorage(SchedulerStorage storage) { Items = new AppointmentCollection(storage); }
        public AppointmentCollection Items { get; }
        public AppointmentCustomFieldMappingCollection CustomFieldMappings { get; } = new AppointmentCustomFieldMappingCollection();
        public AppointmentLabelCollection Labels { get; } = new AppointmentLabelCollection();
        public bool Remove(Appointment appointment) => Items.Remove(appointment);
    }

    /// <summary>The appointments of a scheduler; each "…ing" event may cancel the insert, change or delete.</summary>
    public class SchedulerStorage : Component, ISupportInitialize
    {
        internal PersistentObjectCancelEventHandler AppointmentInsertingHandlers, AppointmentChangingHandlers, AppointmentDeletingHandlers;
        internal PersistentObjectsEventHandler AppointmentsInsertedHandlers, AppointmentsChangedHandlers, AppointmentsDeletedHandlers;
        private int updating;

        public SchedulerStorage() { Appointments = new AppointmentStorage(this); }
        public SchedulerStorage(IContainer container) : this() { container?.Add(this); }

        public AppointmentStorage Appointments { get; }
        public bool EnableReminders { get; set; } = true;
        internal event EventHandler Changed;

        public event PersistentObjectCancelEventHandler AppointmentInserting { add => AppointmentInsertingHandlers += value; remove => AppointmentInsertingHandlers -= value; }
        public event PersistentObjectCancelEventHandler AppointmentChanging { add => AppointmentChangingHandlers += value; remove => AppointmentChangingHandlers -= value; }
        public event PersistentObjectCancelEventHandler AppointmentDeleting { add => AppointmentDeletingHandlers += value; remove => AppointmentDeletingHandlers -= value; }
        public event PersistentObjectsEventHandler AppointmentsInserted { add => AppointmentsInsertedHandlers += value; remove => AppointmentsInsertedHandlers -= value; }
        public event PersistentObjectsEventHandler AppointmentsChanged { add => AppointmentsChangedHandlers += value; remove => AppointmentsChangedHandlers -= value; }
        public event PersistentObjectsEventHandler AppointmentsDeleted { add => AppointmentsDeletedHandlers += value; remove => AppointmentsDeletedHandlers -= value; }

        public Appointment CreateAppointment(AppointmentType type) => new Appointment(type);

        public void BeginInit() => updating++;
        public void EndInit() { updating--; OnChanged(); }
        public void BeginUpdate() => updating++;
        public void EndUpdate() { updating--; OnChanged(); }

        internal bool Raise(PersistentObjectCancelEventHandler handlers, Appointment appointment)
        {
            var e = new PersistentObjectCancelEventArgs(appointment);
            handlers?.Invoke(this, e);
            return !e.Cancel;
        }

        internal void RaiseAfter(PersistentObjectsEventHandler handlers, Appointment appointment)
        {
            handlers?.Invoke(this, new PersistentObjectsEventArgs(new[] { appointment }));
            OnChanged();
        }

        internal bool RaiseChanging(Appointment appointment) => Raise(AppointmentChangingHandlers, appointment);
        internal void RaiseChanged(Appointment appointment) => RaiseAfter(AppointmentsChangedHandlers, appointment);
        internal void OnChanged() { if (updating <= 0) Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class TimeInterval
    {
        public TimeInterval(DateTime start, DateTime end) { Start = start; End = end; }
        public DateTime Start { get; }
        public DateTime End { get; }
    }

    public class TimeIntervalCollection : List<TimeInterval>
    {
        public DateTime Start => Count == 0 ? DateTime.MinValue : this[0].Start;
        public DateTime End => Count == 0 ? DateTime.MinValue : this[Count - 1].End;
    }

    public class TimeOfDayInterval
    {
        public TimeOfDayInterval(TimeSpan start, TimeSpan end) { Start = start; End = end; }
        public TimeSpan Start { get; }
        public TimeSpan End { get; }
    }

    public class TimeRuler { }

    public class TimeRulerCollection : Collection<TimeRuler> { }

    public class AppointmentDisplayOptions
    {
        public AppointmentStatusDisplayType StatusDisplayType { get; set; }
        public AppointmentTimeVisibility StartTimeVisibility { get; set; }
        public AppointmentTimeVisibility EndTimeVisibility { get; set; }
    }

    /// <summary>One view of the scheduler: the days it shows from the scheduler's date.</summary>
    public class SchedulerViewBase
    {
        private readonly SchedulerControl control;
        private readonly SchedulerViewType type;
        internal SchedulerViewBase(SchedulerControl control, SchedulerViewType type) { this.control = control; this.type = type; }
        /// <summary>
        /// TimeRulers, AppointmentDisplayOptions, ShowWorkTimeOnly, WorkTime, ShowWeekend and
        /// CompressWeekend are only stored in this stub and nothing here reads them, so every view
        /// draws the same whatever they hold, unlike DevExpress, where they shape the time rulers,
        /// the appointment text, the hours shown and the weekend days.
        /// </summary>
        public TimeRulerCollection TimeRulers { get; } = new TimeRulerCollection();
        public AppointmentDisplayOptions AppointmentDisplayOptions { get; } = new AppointmentDisplayOptions();
        public bool ShowWorkTimeOnly { get; set; }
        public TimeOfDayInterval WorkTime { get; set; } = new TimeOfDayInterval(TimeSpan.FromHours(8), TimeSpan.FromHours(17));
        public bool ShowWeekend { get; set; } = true;
        public bool CompressWeekend { get; set; }

        /// <summary>The days shown, each as a one-day interval.</summary>
        public TimeIntervalCollection GetVisibleIntervals()
        {
            var date = control.Start.Date;
            DateTime first;
            int count;
            switch (type)
            {
                case SchedulerViewType.Day: first = date; count = 1; break;
                case SchedulerViewType.WorkWeek: first = date.AddDays(-(((int)date.DayOfWeek + 6) % 7)); count = 7; break;
                case SchedulerViewType.Week: first = date.AddDays(-(int)date.DayOfWeek); count = 7; break;
                default:
                    var month = new DateTime(date.Year, date.Month, 1);
                    first = month.AddDays(-(int)month.DayOfWeek); count = 42; break;
            }
            var intervals = new TimeIntervalCollection();
            for (var i = 0; i < count; i++)
            {
                var day = first.AddDays(i);
                if (type == SchedulerViewType.WorkWeek && (control.WorkDays.Days & (WeekDays)(1 << (int)day.DayOfWeek)) == 0) continue;
                intervals.Add(new TimeInterval(day, day.AddDays(1)));
            }
            return intervals;
        }
    }

    public class SchedulerViewRepository
    {
        internal SchedulerViewRepository(SchedulerControl control)
        {
            DayView = new SchedulerViewBase(control, SchedulerViewType.Day);
            WorkWeekView = new SchedulerViewBase(control, SchedulerViewType.WorkWeek);
            WeekView = new SchedulerViewBase(control, SchedulerViewType.Week);
            MonthView = new SchedulerViewBase(control, SchedulerViewType.Month);
        }
        public SchedulerViewBase DayView { get; }
        public SchedulerViewBase WorkWeekView { get; }
        public SchedulerViewBase WeekView { get; }
        public SchedulerViewBase MonthView { get; }
    }

    public class WorkDaysCollection
    {
        internal WeekDays Days = WeekDays.WorkDays;
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, so each Clear or Add takes effect at
        /// once, unlike DevExpress, where they bracket a batch of changes to the work days.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public void Clear() => Days = 0;
        public void Add(WeekDays days) => Days |= days;
    }

    public class SchedulerOptionsBehavior
    {
        public string ClientTimeZoneId { get; set; } = TimeZoneInfo.Local.Id;
        public RemindersFormDefaultAction RemindersFormDefaultAction { get; set; }
    }

    public class SchedulerOptionsCustomization
    {
        public UsedAppointmentType AllowAppointmentCreate { get; set; } = UsedAppointmentType.All;
        /// <summary>
        /// AllowAppointmentDrag, AllowAppointmentDragBetweenResources, AllowAppointmentResize and
        /// AllowInplaceEditor are never read here, because this stub has no dragging, resizing or
        /// in-place editing, which DevExpress offers and governs by these options.
        /// </summary>
        public UsedAppointmentType AllowAppointmentDrag { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentDragBetweenResources { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentResize { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowInplaceEditor { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentDelete { get; set; } = UsedAppointmentType.All;
        public AllowDisplayAppointmentForm AllowDisplayAppointmentForm { get; set; }
    }

    public class SchedulerMenuItem : DXMenuItem { }

    public class SchedulerPopupMenu : DXPopupMenu
    {
        public SchedulerPopupMenu(SchedulerMenuItemId id) { Id = id; }
        public SchedulerMenuItemId Id { get; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(SchedulerPopupMenu menu) { Menu = menu; }
        public SchedulerPopupMenu Menu { get; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class AppointmentFormEventArgs : EventArgs
    {
        public AppointmentFormEventArgs(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
        public bool Handled { get; set; }
    }

    public delegate void AppointmentFormEventHandler(object sender, AppointmentFormEventArgs e);

    /// <summary>The scheduler: the days of the active view as columns (day, work week, week) or as a six-week grid
    /// (month), each appointment as a box with its time and subject. A click selects, a double click opens the
    /// appointment (or a new one on the clicked day), Delete removes the selection, the right button shows the menu.</summary>
    public class SchedulerControl : Control, ISupportInitialize
    {
        private SchedulerStorage storage;
        private SchedulerViewType activeViewType = SchedulerViewType.Day;
        private DateTime start = DateTime.Today;
        private readonly List<KeyValuePair<Rectangle, Appointment>> boxes = new List<KeyValuePair<Rectangle, Appointment>>();
        private readonly List<KeyValuePair<Rectangle, DateTime>> cells = new List<KeyValuePair<Rectangle, DateTime>>();

        private readonly Timer reminderTimer = new Timer { Interval = 1000 };
        /// <summary>When each appointment (a series' occurrence by its series and number) alerts next; MaxValue once dismissed.</summary>
        private readonly Dictionary<(Appointment, int), DateTime> alerts = new Dictionary<(Appointment, int), DateTime>();
        private Form remindersForm;

        public SchedulerControl()
        {
            Views = new SchedulerViewRepository(this);
            reminderTimer.Tick += (s, e) => AlertReminders();
            reminderTimer.Start();
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = Color.White;
        }

        public SchedulerStorage Storage
        {
            get => storage;
            set
            {
                if (storage != null) storage.Changed -= StorageChanged;
                storage = value;
                if (storage != null) storage.Changed += StorageChanged;
                Invalidate();
            }
        }

        public SchedulerViewRepository Views { get; }
        public SchedulerViewBase DayView => Views.DayView;
        public SchedulerViewBase WorkWeekView => Views.WorkWeekView;
        public SchedulerViewBase WeekView => Views.WeekView;
        public SchedulerViewBase MonthView => Views.MonthView;
        public WorkDaysCollection WorkDays { get; } = new WorkDaysCollection();
        public SchedulerOptionsBehavior OptionsBehavior { get; } = new SchedulerOptionsBehavior();
        public SchedulerOptionsCustomization OptionsCustomization { get; } = new SchedulerOptionsCustomization();
        public AppointmentBaseCollection SelectedAppointments { get; } = new AppointmentBaseCollection();

        public event EventHandler VisibleIntervalChanged;
        public event EventHandler SelectionChanged;
        public event EventHandler ActiveViewChanged;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event AppointmentFormEventHandler EditAppointmentFormShowing;
        public event AppointmentImagesEventHandler InitAppointmentImages;

        public SchedulerViewType ActiveViewType
        {
            get => activeViewType;
            set
            {
                if (activeViewType == value) return;
                var before = ActiveView.GetVisibleIntervals();
                activeViewType = value;
                ActiveViewChanged?.Invoke(this, EventArgs.Empty);
                IntervalMayHaveChanged(before);
            }
        }

        /// <summary>
        /// Timeline has no view of its own in this stub: it falls through to MonthView and is drawn
        /// as the month grid, whereas DevExpress shows it as a separate timeline view.
        /// </summary>
        public SchedulerViewBase ActiveView =>
            activeViewType == SchedulerViewType.Day ? DayView : activeViewType == SchedulerViewType.WorkWeek ? WorkWeekView
            : activeViewType == SchedulerViewType.Week ? WeekView : MonthView;

        /// <summary>The date the active view is shown around.</summary>
        public DateTime Start
        {
            get => start;
            set
            {
                var before = ActiveView.GetVisibleIntervals();
                start = value;
                IntervalMayHaveChanged(before);
            }
        }

        public void GoToToday() => Start = DateTime.Today;

        public void GoToDate(DateTime date, SchedulerViewType viewType)
        {
            ActiveViewType = viewType;
            Start = date;
        }

        /// <summary>
        /// Empty in this stub, so nothing is held back while the control is initialized, unlike
        /// DevExpress, where these defer the control's updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Opens the appointment's form: a handler of EditAppointmentFormShowing may show its own.</summary>
        public void ShowEditAppointmentForm(Appointment appointment)
        {
            if (appointment == null) return;
            var e = new AppointmentFormEventArgs(appointment);
            EditAppointmentFormShowing?.Invoke(this, e);
            if (e.Handled) return;
            using (var form = new DevExpress.XtraScheduler.UI.AppointmentForm(this, appointment))
                form.ShowDialog(FindForm());
        }

        /// <summary>While the storage's reminders are on, shows the reminders window with each appointment whose reminder is due
        /// (its start less the reminder's time before it has passed, its end not yet); the window's Dismiss ends their alerts,
        /// closing it does what OptionsBehavior.RemindersFormDefaultAction names (SnoozeAll alerts again in five minutes).</summary>
        private void AlertReminders()
        {
            if (storage == null || !storage.EnableReminders)
            {
                remindersForm?.Close();
                return;
            }
            var now = DateTime.Now;
            var due = GetAppointments(now.Date.AddDays(-1), now.AddDays(15))
                .Where(a => a.HasReminder && a.Start - a.Reminder.TimeBeforeStart <= now && a.End > now)
                .Where(a => !alerts.TryGetValue((a.RecurrencePattern ?? a, a.RecurrenceIndex), out var next) || next <= now).ToList();
            if (due.Count == 0 || remindersForm != null) return;
            var keys = due.Select(a => (a.RecurrencePattern ?? a, a.RecurrenceIndex)).ToList();
            keys.ForEach(k => alerts[k] = DateTime.MaxValue);
            var list = new ListBox { Name = "lstReminders", Dock = DockStyle.Fill };
            list.Items.AddRange(due.Select(a => (object)(a.Start.ToString("g") + " " + a.Subject)).ToArray());
            var dismiss = new Button { Name = "btnDismiss", Text = "Dismiss", Dock = DockStyle.Bottom };
            remindersForm = new Form { Name = "RemindersForm", Text = "Reminders", Size = new Size(360, 220), TopMost = true, ShowInTaskbar = false };
            remindersForm.Controls.AddRange(new Control[] { list, dismiss });
            dismiss.Click += (s, e) => { dismiss.Tag = true; remindersForm.Close(); };
            remindersForm.FormClosed += (s, e) =>
            {
                if (dismiss.Tag == null && OptionsBehavior.RemindersFormDefaultAction == RemindersFormDefaultAction.SnoozeAll)
                    keys.ForEach(k => alerts[k] = DateTime.Now.AddMinutes(5));
                remindersForm = null;
            };
            remindersForm.Show(FindForm());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) reminderTimer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The appointments shown between two times, series expanded into their occurrences.</summary>
        public IList<Appointment> GetAppointments(DateTime from, DateTime to) =>
            storage == null ? new List<Appointment>() : storage.Appointments.Items.SelectMany(a => a.Between(from, to)).OrderBy(a => a.Start).ToList();

        private void IntervalMayHaveChanged(TimeIntervalCollection before)
        {
            var after = ActiveView.GetVisibleIntervals();
            Invalidate();
            if (before.Start != after.Start || before.End != after.End)
                VisibleIntervalChanged?.Invoke(this, EventArgs.Empty);
        }

        private void StorageChanged(object sender, EventArgs e)
        {
            SelectedAppointments.RemoveAll(a => a.Storage == null && a.RecurrencePattern?.Storage == null);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            boxes.Clear();
            cells.Clear();
            var g = e.Graphics;
            var days = ActiveView.GetVisibleIntervals();
            if (days.Count == 0) return;
            var month = activeViewType == SchedulerViewType.Month;
            int columns = month ? 7 : days.Count, rows = month ? days.Count / 7 : 1;
            int width = Math.Max(1, ClientSize.Width / columns), height = Math.Max(1, (ClientSize.Height - 1) / rows);
            using (var font = new Font(Font, FontStyle.Bold))
                for (var i = 0; i < days.Count; i++)
                {
                    var cell = new Rectangle(i % columns * width, i / columns * height, width - 1, height - 1);
                    var day = days[i].Start;
                    cells.Add(new KeyValuePair<Rectangle, DateTime>(cell, day));
                    g.FillRectangle(day == DateTime.Today ? Brushes.LightYellow : Brushes.White, cell);
                    g.DrawRectangle(Pens.Gray, cell);
                    g.DrawString(day.ToString(month ? "d MMM" : "ddd d MMM"), font, Brushes.Black, cell.X + 2, cell.Y + 2);
                    var y = cell.Y + 20;
                    foreach (var appointment in GetAppointments(day, day.AddDays(1)))
                    {
                        var box = new Rectangle(cell.X + 2, y, cell.Width - 4, 18);
                        if (box.Bottom > cell.Bottom) break;
                        var label = storage.Appointments.Labels.GetById(appointment.LabelKey);
                        using (var back = new SolidBrush(label.Color))
                            g.FillRectangle(back, box);
                        g.DrawRectangle(SelectedAppointments.Any(s => Same(s, appointment)) ? Pens.Blue : Pens.DarkGray, box);
                        var images = new AppointmentImagesEventArgs(appointment);
                        InitAppointmentImages?.Invoke(this, images);
                        var x = box.X + 1;
                        foreach (var image in images.ImageInfoList.Where(im => im.Image != null))
                        {
                            g.DrawImage(image.Image, x, box.Y + 1, 16, 16);
                            x += 17;
                        }
                        var text = (appointment.AllDay ? "" : appointment.Start.ToString("t") + " ") + appointment.Subject;
                        g.DrawString(text, Font, Brushes.Black, new RectangleF(x, box.Y + 2, box.Right - x, 16));
                        boxes.Add(new KeyValuePair<Rectangle, Appointment>(box, appointment));
                        y += 20;
                    }
                }
        }

        private static bool Same(Appointment a, Appointment b) =>
            a == b || a.RecurrencePattern != null && a.RecurrencePattern == b.RecurrencePattern && a.RecurrenceIndex == b.RecurrenceIndex;

        private Appointment AppointmentAt(Point p) => boxes.Where(b => b.Key.Contains(p)).Select(b => b.Value).FirstOrDefault();

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            var appointment = AppointmentAt(e.Location);
            SelectedAppointments.Clear();
            if (appointment != null) SelectedAppointments.Add(appointment);
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
            if (e.Button == MouseButtons.Right)
            {
                var menu = new SchedulerPopupMenu(appointment == null ? SchedulerMenuItemId.DefaultMenu : SchedulerMenuItemId.AppointmentMenu);
                PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(menu));
                if (menu.Items.Count > 0) menu.Show(this, e.Location);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            var appointment = AppointmentAt(e.Location);
            if (appointment != null)
            {
                if (OptionsCustomization.AllowDisplayAppointmentForm != AllowDisplayAppointmentForm.Never) ShowEditAppointmentForm(appointment);
                return;
            }
            var cell = cells.Where(c => c.Key.Contains(e.Location)).Select(c => (DateTime?)c.Value).FirstOrDefault();
            // This check covers only None, so Recurring, NonRecurring and Custom all act as All in
            // this stub, whereas DevExpress limits creation to the named kind of appointment, or
            // to a handler's decision for Custom.
            if (cell == null || OptionsCustomization.AllowAppointmentCreate == UsedAppointmentType.None || storage == null) return;
            var created = storage.CreateAppointment(AppointmentType.Normal);
            created.Start = cell.Value.AddHours(9);
            created.End = created.Start.AddMinutes(30);
            ShowEditAppointmentForm(created);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // As with creation, only None blocks deleting here, so Recurring, NonRecurring and
            // Custom act as All, unlike DevExpress, which lets only the named kind be deleted.
            if (e.KeyCode != Keys.Delete || OptionsCustomization.AllowAppointmentDelete == UsedAppointmentType.None || storage == null) return;
            foreach (var appointment in SelectedAppointments.ToList())
                storage.Appointments.Remove(appointment);
        }
    }

    /// <summary>A month calendar that moves its scheduler to the chosen date, and follows the scheduler's date.</summary>
    public class DateNavigator : MonthCalendar, ISupportInitialize
    {
        private SchedulerControl scheduler;

        public DateNavigator() { MaxSelectionCount = 1; }

        /// <summary>
        /// BorderStyle and CellPadding are only stored, because the MonthCalendar base never reads
        /// them, unlike the DevExpress DateNavigator, which draws its border and cells with them.
        /// </summary>
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public Padding CellPadding { get; set; }

        public SchedulerControl SchedulerControl
        {
            get => scheduler;
            set
            {
                if (scheduler != null) scheduler.VisibleIntervalChanged -= SchedulerMoved;
                scheduler = value;
                if (scheduler != null) scheduler.VisibleIntervalChanged += SchedulerMoved;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        private void SchedulerMoved(object sender, EventArgs e)
        {
            if (SelectionStart.Date != scheduler.Start.Date) SetDate(scheduler.Start.Date);
        }

        protected override void OnDateSelected(DateRangeEventArgs e)
        {
            base.OnDateSelected(e);
            if (scheduler != null && scheduler.Start.Date != e.Start.Date) scheduler.GoToDate(e.Start, scheduler.ActiveViewType);
        }
    }
}

namespace DevExpress.XtraScheduler.Internal
{
    public interface IInternalRecurrenceInfo
    {
        void SetTimeZoneId(string timeZoneId);
    }
}

namespace DevExpress.XtraScheduler.Drawing
{
    public class AppointmentImageInfo
    {
        public Image Image { get; set; }
    }

    public class AppointmentImageInfoCollection : List<AppointmentImageInfo> { }

    public class AppointmentImagesEventArgs : EventArgs
    {
        public AppointmentImagesEventArgs(Appointment appointment) { Appointment = appointment; }
        public Appointment Appointment { get; }
        public AppointmentImageInfoCollection ImageInfoList { get; } = new AppointmentImageInfoCollection();
    }

    public delegate void AppointmentImagesEventHandler(object sender, AppointmentImagesEventArgs e);
}

namespace DevExpress.XtraScheduler.UI
{
    /// <summary>The appointment's window: subject, location, start, end and all day; OK adds a new appointment to the
    /// scheduler's storage or saves the changes, Delete removes it.</summary>
    public class AppointmentForm : Form
    {
        protected readonly SchedulerControl Control;
        protected readonly Appointment Appointment;
        private readonly TextBox subject = new TextBox { Name = "txtSubject", Width = 300 };
        private readonly TextBox location = new TextBox { Name = "txtLocation", Width = 300 };
        private readonly DateTimePicker start = new DateTimePicker { Name = "dtStart", Format = DateTimePickerFormat.Custom, CustomFormat = "g", Width = 200 };
        private readonly DateTimePicker end = new DateTimePicker { Name = "dtEnd", Format = DateTimePickerFormat.Custom, CustomFormat = "g", Width = 200 };
        private readonly CheckBox allDay = new CheckBox { Name = "chkAllDay", Text = "All day" };
        private readonly CheckBox recurring = new CheckBox { Name = "chkRecurring", Text = "Recurring" };
        private readonly ComboBox recurrence = new ComboBox { Name = "cmbRecurrence", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown occurrences = new NumericUpDown { Name = "numOccurrences", Minimum = 1, Maximum = 999, Value = 10 };
        protected readonly FlowLayoutPanel Fields = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };

        public AppointmentForm(SchedulerControl control, Appointment appointment)
        {
            Control = control;
            Appointment = appointment;
            Text = appointment.Subject;
            Size = new Size(360, 360);
            subject.Text = appointment.Subject;
            location.Text = appointment.Location;
            start.Value = appointment.Start;
            end.Value = appointment.End;
            allDay.Checked = appointment.AllDay;
            Fields.Controls.AddRange(new System.Windows.Forms.Control[] { new Label { Text = "Subject" }, subject, new Label { Text = "Location" }, location, new Label { Text = "Start" }, start, new Label { Text = "End" }, end, allDay });
            // A new appointment may become a series: how often it repeats and how many times (the recurrence part).
            recurrence.Items.AddRange(Enum.GetValues(typeof(RecurrenceType)).Cast<object>().ToArray());
            recurrence.SelectedIndex = 0;
            if (appointment.Type == AppointmentType.Normal && !IsStored)
                Fields.Controls.AddRange(new System.Windows.Forms.Control[] { recurring, recurrence, new Label { Text = "Occurrences" }, occurrences });
            var ok = new Button { Name = "btnOK", Text = "OK" };
            var delete = new Button { Name = "btnDelete", Text = "Delete", Enabled = IsStored };
            var cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => { if (Save()) { DialogResult = DialogResult.OK; Close(); } };
            delete.Click += (s, e) => { if (control.Storage.Appointments.Remove(appointment)) { DialogResult = DialogResult.Abort; Close(); } };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            buttons.Controls.AddRange(new System.Windows.Forms.Control[] { ok, delete, cancel });
            Controls.AddRange(new System.Windows.Forms.Control[] { Fields, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private bool IsStored => Appointment.StoredIn != null || Appointment.Type == AppointmentType.Occurrence;

        private void Fill(Appointment appointment)
        {
            appointment.Subject = subject.Text;
            appointment.Location = location.Text;
            appointment.AllDay = allDay.Checked;
            appointment.Start = start.Value;
            appointment.End = end.Value;
            if (!recurring.Checked) return;
            appointment.Type = AppointmentType.Pattern;
            appointment.RecurrenceInfo = new RecurrenceInfo
            {
                Type = (RecurrenceType)recurrence.SelectedItem, Range = RecurrenceRange.OccurrenceCount, OccurrenceCount = (int)occurrences.Value,
                Start = start.Value, End = end.Value, WeekDays = (WeekDays)(1 << (int)start.Value.DayOfWeek), DayNumber = start.Value.Day, Month = start.Value.Month
            };
        }

        /// <summary>Writes the fields into the appointment: a new one is added to the storage (which may refuse it), an
        /// occurrence of a series becomes a changed exception of it.</summary>
        protected virtual bool Save()
        {
            if (Appointment.Type == AppointmentType.Occurrence)
            {
                var pattern = Appointment.RecurrencePattern;
                var exception = pattern.CreateException(AppointmentType.ChangedOccurrence, Appointment.RecurrenceIndex);
                exception.CustomFields.CopyFrom(Appointment.CustomFields);
                exception.BeginUpdate();
                Fill(exception);
                if (exception.Commit()) return true;
                pattern.RemoveException(exception);
                return false;
            }
            var stored = IsStored;
            if (stored) Appointment.BeginUpdate();
            Fill(Appointment);
            if (stored)
            {
                Appointment.EndUpdate();
                return true;
            }
            Control.Storage.Appointments.Items.Add(Appointment);
            return Control.Storage.Appointments.Items.Contains(Appointment);
        }
    }
}

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public string Caption { get; set; }
        public object Tag { get; set; }
        public event EventHandler Click;
        internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A menu shown as a context menu strip, one entry an item.</summary>
    public class DXPopupMenu
    {
        public List<DXMenuItem> Items { get; } = new List<DXMenuItem>();

        internal void Show(Control control, Point location)
        {
            var strip = new ContextMenuStrip();
            foreach (var item in Items)
                strip.Items.Add(item.Caption, null, (s, e) => item.PerformClick());
            strip.Show(control, location);
        }
    }
}
