/*
 * Defines plain data types for calendar invitations: an event with its organizer, attendees and
 * recurrence pattern. Alongside them sit enums and the RFC 5545 text values for attendee status
 * and role. The shown types only hold values and have no methods.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Mail
{
    /// <summary>
    /// The names are the iCalendar METHOD values; PUBLISH comes first, so it is the default of
    /// Event.Method.
    /// </summary>
    public enum CalendarMethod { PUBLISH, REQUEST, REPLY, ADD, CANCEL, REFRESH, COUNTER, DECLINECOUNTER }

    /// <summary>
    /// None has no matching text in AttendeeICalParticipationStatus; the other five each have a
    /// constant of the same name.
    /// </summary>
    public enum ParticipationStatus { None, NeedsAction, Accepted, Declined, Tentative, Delegated }

    /// <summary>
    /// Each value has a constant of the same name in AttendeeICalRole; Required comes first, so it
    /// is the default of Attendee.Role.
    /// </summary>
    public enum AttendeeRole { Required, Optional, NonParticipant }

    public enum RecurrenceRange { NoEndDate, EndingAfterCount, EndingByDate }

    /// <summary>
    /// None comes first, so a new RecurrencePattern starts with no week of the month.
    /// </summary>
    public enum WeekOfMonth { None, First, Second, Third, Fourth, Last }

    /// <summary>Weekdays as flags; the names are those of System.DayOfWeek.</summary>
    [Flags]
    public enum DayOfWeek
    {
        /// <summary>
        /// Zero means no day, and every other member is its own bit, so days combine: for example,
        /// Monday | Wednesday is 2 + 8 = 10.
        /// </summary>
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }

    /// <summary>PARTSTAT values of RFC 5545.</summary>
    public static class AttendeeICalParticipationStatus
    {
        public const string NeedsAction = "NEEDS-ACTION";
        public const string Accepted = "ACCEPTED";
        public const string Declined = "DECLINED";
        public const string Tentative = "TENTATIVE";
        public const string Delegated = "DELEGATED";
    }

    /// <summary>ROLE values of RFC 5545.</summary>
    public static class AttendeeICalRole
    {
        public const string Required = "REQ-PARTICIPANT";
        public const string Optional = "OPT-PARTICIPANT";
        public const string NonParticipant = "NON-PARTICIPANT";
    }

    /// <summary>A calendar event as invitations carry it.</summary>
    public class Event
    {
        public CalendarMethod Method { get; set; }
        public string UID { get; set; }
        public ZonedDateTime Start { get; set; }
        public ZonedDateTime End { get; set; }
        public ZonedDateTime Created { get; set; }
        public bool IsAllDay { get; set; }
        public string Subject { get; set; }
        public string Location { get; set; }
        public string Description { get; set; }
        public Organizer Organizer { get; set; }
        /// <summary>
        /// The list starts empty, so attendees can be added without a null check unless the
        /// property is set to null.
        /// </summary>
        public IList<Attendee> Attendees { get; set; } = new List<Attendee>();
        public RecurrencePattern Pattern { get; set; }
    }

    public class Attendee
    {
        /// <summary>
        /// This is the prefix of the mailto URI form in which iCalendar writes attendee and
        /// organizer addresses.
        /// </summary>
        public const string ICalMailtoScheme = "mailto:";

        public string Name { get; set; }
        public string Email { get; set; }
        public ParticipationStatus Status { get; set; }
        public AttendeeRole Role { get; set; }
        public bool Rsvp { get; set; }
    }

    public class Organizer
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string SentBy { get; set; }
    }

    public class RecurrencePattern
    {
        /// <summary>
        /// FrequencyType is taken directly from the Ical.Net library.
        /// </summary>
        public Ical.Net.FrequencyType FrequencyType { get; set; }
        public int Interval { get; set; }
        public RecurrenceRange Range { get; set; }
        public DateTime EndTime { get; set; }
        public int Count { get; set; }
        /// <summary>
        /// Inside this namespace, the local flags DayOfWeek takes precedence over the
        /// System.DayOfWeek imported by the using directive, so this property holds combinable
        /// bits.
        /// </summary>
        public DayOfWeek DayOfWeek { get; set; }
        public int DayOfMonth { get; set; }
        public WeekOfMonth WeekOfMonth { get; set; }
        public int MonthOfYear { get; set; }
    }
}
