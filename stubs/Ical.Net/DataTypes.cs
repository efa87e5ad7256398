// Stand-in for Ical.Net 4 (Ical.Net.DataTypes): date-times, people and recurrence rules as PELDEBEX.Utils.Mail calls them.
using System;
using System.Collections.Generic;

namespace Ical.Net
{
    public enum FrequencyType { None, Secondly, Minutely, Hourly, Daily, Weekly, Monthly, Yearly }
}

namespace Ical.Net.DataTypes
{
    public interface IDateTime
    {
        DateTime Value { get; }
        string TzId { get; }
        string TimeZoneName { get; }
        bool HasTime { get; }
        DateTime AsUtc { get; }
    }

    /// <summary>A DATE-TIME value: UTC (TZID "UTC"), floating, or wall time in a named zone.</summary>
    public class CalDateTime : IDateTime
    {
        public CalDateTime(DateTime value) : this(value, value.Kind == DateTimeKind.Utc ? "UTC" : null) { }

        public CalDateTime(DateTime value, string tzId)
        {
            Value = value;
            TzId = tzId;
        }

        public DateTime Value { get; }
        public string TzId { get; }
        public string TimeZoneName => TzId;
        public bool HasTime { get; set; } = true;
        public bool IsUtc => TzId == "UTC";

        /// <summary>UTC offset of the VTIMEZONE this value was read with, used when the zone id is unknown here.</summary>
        internal TimeSpan? ZoneOffset { get; set; }

        public DateTime AsUtc
        {
            get
            {
                if (IsUtc) return DateTime.SpecifyKind(Value, DateTimeKind.Utc);
                var unspecified = DateTime.SpecifyKind(Value, DateTimeKind.Unspecified);
                if (TzId != null)
                {
                    try { return TimeZoneInfo.ConvertTimeToUtc(unspecified, TimeZoneInfo.FindSystemTimeZoneById(TzId)); }
                    catch (Exception) when (ZoneOffset != null) { return DateTime.SpecifyKind(unspecified - ZoneOffset.Value, DateTimeKind.Utc); }
                }
                return TimeZoneInfo.ConvertTimeToUtc(unspecified, TimeZoneInfo.Local);
            }
        }
    }

    public class Organizer
    {
        public string CommonName { get; set; }
        public Uri Value { get; set; }
        public Uri SentBy { get; set; }
    }

    public class Attendee
    {
        public string CommonName { get; set; }
        public Uri Value { get; set; }
        public string ParticipationStatus { get; set; }
        public string Role { get; set; }
        public bool Rsvp { get; set; }
    }

    public class WeekDay
    {
        public WeekDay(DayOfWeek day) { DayOfWeek = day; }

        public DayOfWeek DayOfWeek { get; set; }

        /// <summary>Position within the month or year (2 in BYDAY=2TU, -1 for the last); 0 means none.</summary>
        public int Offset { get; set; }
    }

    public class RecurrencePattern
    {
        public FrequencyType Frequency { get; set; }
        public int Interval { get; set; } = 1;
        /// <summary>DateTime.MinValue when the rule has no UNTIL.</summary>
        public DateTime Until { get; set; } = DateTime.MinValue;
        /// <summary>0 when the rule has no COUNT.</summary>
        public int Count { get; set; }
        public List<WeekDay> ByDay { get; set; } = new List<WeekDay>();
        public List<int> ByMonthDay { get; set; } = new List<int>();
        public List<int> ByMonth { get; set; } = new List<int>();
        public List<int> BySetPosition { get; set; } = new List<int>();
    }
}
