using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Calendar
{
    // The server calendar's records as the desktop client exchanges them (the calendar module of the
    // server is not in the first commit): an appointment with its series, reminders and links.

    public enum CalendarType { Appointment, Meeting, Invitation }

    /// <summary>Where an appointment stands in a series: none, the series itself, or one changed or deleted occurrence.</summary>
    public enum RecurrenceType { NonRecurring, InSeries, OutOfSeries, OutOfSeriesException, SingleEvent, Yearly, YearlyRegeneration }

    public enum MeetingStatus { None, Sent, Received, Canceled, Declined }

    public enum ParticipantStatus { NotAcknowledged, Accept, Maybe, Decline, Action }

    public enum RecurrenceFrequency { Daily, Weekly, Monthly, Yearly }

    /// <summary>Which week of the month a monthly or yearly series falls in; Zero means by day number.</summary>
    public enum WeekOfMonth { Zero, First, Second, Third, Fourth, Last }

    public enum RecurrenceRange { NoEndDate, EndDate, SeriesLength }

    /// <summary>The days of the week a series falls on, one bit a day as Outlook's day mask has them.</summary>
    [Flags]
    public enum DayOfWeek
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        EveryDay = 127
    }

    [Serializable]
    [DataContract]
    public partial class Calendar : EntityBase
    {
        [DataMember] public string Subject { get; set; }
        [DataMember] public string Location { get; set; }
        [DataMember] public DateTime StartTime { get; set; }
        [DataMember] public DateTime EndTime { get; set; }
        [DataMember] public bool AllDay { get; set; }
        [DataMember] public string UID { get; set; }
        [DataMember] public string OutlookUID { get; set; }
        [DataMember] public bool IsPELDEBEXMeeting { get; set; }
        [DataMember] public bool IsPrivate { get; set; }
        [DataMember] public int VisualStatusId { get; set; }
        [DataMember] public Guid VisualLabelId { get; set; }
        [DataMember] public CalendarType CalendarType { get; set; }
        [DataMember] public MeetingStatus MeetingStatus { get; set; }
        [DataMember] public string Organizer { get; set; }
        [DataMember] public Participant[] Participants { get; set; } = new Participant[0];
        [DataMember] public RecurrenceType RecurrenceType { get; set; }
        [DataMember] public Guid RecurrenceId { get; set; }
        /// <summary>The date of the occurrence that an out-of-series appointment replaces.</summary>
        [DataMember] public DateTime OriginalDate { get; set; }
        [DataMember] public Guid BodyBinaryFileId { get; set; }
    }

    [Serializable]
    [DataContract]
    public partial class Participant
    {
        [DataMember] public string Email { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public ParticipantStatus Status { get; set; }
    }

    [Serializable]
    [DataContract]
    public class Reminder
    {
        [DataMember] public Guid CalendarId { get; set; }
        [DataMember] public ReminderType ReminderType { get; set; }
        /// <summary>Minutes before the start.</summary>
        [DataMember] public int TimeBeforeStart { get; set; }
    }

    [Serializable]
    [DataContract]
    public partial class CalendarCategory
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public string Name { get; set; }
    }

    /// <summary>
    /// An appointment with what is read and written with it: its series, reminders, links to
    /// entities, and the body file it is uploaded with (TempLoc, a local file).
    /// </summary>
    [Serializable]
    [DataContract]
    public partial class CalendarLong : IObjectBase
    {
        [DataMember] public Calendar Calendar { get; set; }
        [DataMember] public Recurrence Recurrence { get; set; }
        [DataMember] public IList<Reminder> Reminders { get; set; } = new List<Reminder>();
        [DataMember] public IList<ItemRelation> ItemRelations { get; set; } = new List<ItemRelation>();
        [DataMember] public string TempLoc { get; set; }
        [DataMember] public FileUploadArgs FileUploadArgs { get; set; }

        public Guid Id { get => Calendar.Id; set => Calendar.Id = value; }
        public DateTime Timestamp { get => Calendar.Timestamp; set => Calendar.Timestamp = value; }
        public int Version { get => Calendar.Version; set => Calendar.Version = value; }
        public bool IsRemoved { get => Calendar.IsRemoved; set => Calendar.IsRemoved = value; }
    }

    [Serializable]
    [DataContract]
    public class RecurrenceException
    {
        [DataMember] public DateTime OriginalDate { get; set; }
        [DataMember] public bool Deleted { get; set; }
        [DataMember] public CalendarLong CalendarLong { get; set; }
    }

    /// <summary>
    /// A series: how often it repeats (every Periodicity days, weeks, months or years), on which
    /// days, and until when. Timed series hold their start and end in UTC; TimeZoneInfoId names the
    /// zone their days are counted in.
    /// </summary>
    [Serializable]
    [DataContract]
    public partial class Recurrence
    {
        [DataMember] public Guid Id { get; set; }
        [DataMember] public RecurrenceFrequency RecurrenceFrequency { get; set; }
        [DataMember] public int Periodicity { get; set; } = 1;
        [DataMember] public DayOfWeek DayOfWeek { get; set; }
        [DataMember] public WeekOfMonth WeekOfMonth { get; set; }
        [DataMember] public int DayOfMonth { get; set; }
        [DataMember] public int MonthOfYear { get; set; }
        [DataMember] public RecurrenceRange Range { get; set; }
        [DataMember] public int OccurrenceCount { get; set; }
        [DataMember] public bool AllDay { get; set; }
        [DataMember] public DateTime StartTime { get; set; }
        [DataMember] public DateTime EndTime { get; set; }
        [DataMember] public string TimeZoneInfoId { get; set; }
        [DataMember] public IList<RecurrenceException> RecurrenceExceptions { get; set; } = new List<RecurrenceException>();

        /// <summary>
        /// The zero-based number of the occurrence that falls on the date (in the series' zone),
        /// or -1 when the series has no occurrence on it.
        /// </summary>
        public int GetRecurrenceIndex(DateTime originalDate)
        {
            DateTime first = LocalDate(StartTime);
            DateTime target = originalDate.Date;
            int index = 0;
            for (DateTime day = first; day <= target; day = day.AddDays(1))
            {
                if (!IsOccurrence(first, day))
                    continue;
                if (day == target)
                    return index;
                index++;
            }
            return -1;
        }

        private DateTime LocalDate(DateTime time)
        {
            if (AllDay || string.IsNullOrEmpty(TimeZoneInfoId))
                return time.Date;
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(time, DateTimeKind.Utc), TimeZoneInfo.FindSystemTimeZoneById(TimeZoneInfoId)).Date;
        }

        private bool IsOccurrence(DateTime first, DateTime day)
        {
            int periodicity = Math.Max(Periodicity, 1);
            bool onWeekDay = DayOfWeek == 0 || (DayOfWeek & (DayOfWeek)(1 << (int)day.DayOfWeek)) != 0;
            switch (RecurrenceFrequency)
            {
                case RecurrenceFrequency.Daily:
                    return (day - first).Days % periodicity == 0 && onWeekDay;
                case RecurrenceFrequency.Weekly:
                    int weeks = ((day - first).Days + (int)first.DayOfWeek) / 7;
                    return weeks % periodicity == 0 && onWeekDay;
                case RecurrenceFrequency.Monthly:
                    int months = (day.Year - first.Year) * 12 + day.Month - first.Month;
                    return months % periodicity == 0 && IsDayOfMonth(day, onWeekDay);
                case RecurrenceFrequency.Yearly:
                    return (day.Year - first.Year) % periodicity == 0 && day.Month == MonthOfYear && IsDayOfMonth(day, onWeekDay);
                default:
                    return false;
            }
        }

        private bool IsDayOfMonth(DateTime day, bool onWeekDay)
        {
            if (WeekOfMonth == WeekOfMonth.Zero)
                return day.Day == DayOfMonth;
            if (!onWeekDay)
                return false;
            if (WeekOfMonth == WeekOfMonth.Last)
                return day.AddDays(7).Month != day.Month;
            return (day.Day - 1) / 7 + 1 == (int)WeekOfMonth;
        }
    }
}
