/*
 * Maps between an Ical.Net Calendar and this library's Event, handing dates, organizer, recurrence
 * and attendees to the sibling extension classes. Reading takes the calendar's method and only its
 * first event. Writing builds a calendar that holds one event. When the start is in the machine's
 * local zone, it also embeds that zone so all times can stay in local wall-clock form.
 */
using System;
using Ical.Net;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using PELDEBEX.Utils.Common;
using Attendee = PELDEBEX.Utils.Mail.Attendee;

namespace PELDEBEX.Utils.Mail
{
    public static class EventExtensions
    {
        #region Public methods

        public static Event ToEvent(this Calendar calendar)
        {
            Event @event = new();
            // A method string that does not parse leaves Method at its default.
            if (EnumUtils.TryParse(calendar.Method, out CalendarMethod calendarMethod))
            {
                @event.Method = calendarMethod;
            }

            // Attendees is a new empty list even when the calendar has no events.
            @event.Attendees = [];
            if (calendar.Events.Count > 0)
            {
                // Any further events in the calendar are ignored.
                CalendarEvent ev = calendar.Events[0];

                @event.UID = ev.Uid;
                if (ev.DtStart != null)
                {
                    @event.Start = ev.DtStart.ToZonedDateTime();
                }

                if (ev.DtEnd != null)
                {
                    @event.End = ev.DtEnd.ToZonedDateTime();
                }

                // Created needs no null check here because ToZonedDateTime returns null for a null
                // input.
                @event.Created = ev.Created.ToZonedDateTime();

                if (@event.Start != null)
                {
                    // IsAllDay is copied only when a start was read, so an event without a start
                    // keeps its default.
                    @event.IsAllDay = ev.IsAllDay;
                }

                @event.Subject = ev.Summary;
                @event.Location = ev.Location;
                @event.Description = ev.Description;
                // Everything from the event URL tag onward is cut off, so "Agenda[EventUrl]..."
                // becomes "Agenda".
                int tagPos = @event.Description?.IndexOf(CalendarUtils.EventUrlTag, StringComparison.InvariantCulture) ?? -1;
                if (tagPos != -1)
                {
                    @event.Description = @event.Description?.Substring(0, tagPos);
                }

                if (ev.Organizer != null)
                {
                    @event.Organizer = ev.Organizer.ToOrganizer();
                }

                if (ev.RecurrenceRules != null && ev.RecurrenceRules.Count > 0)
                {
                    // Only the first recurrence rule is kept.
                    @event.Pattern = ev.RecurrenceRules[0].ToRecurrencePattern();
                }

                foreach (Ical.Net.DataTypes.Attendee icalAttendee in ev.Attendees)
                {
                    @event.Attendees.Add(icalAttendee.ToAttendee());
                }
            }

            return @event;
        }

        public static Calendar ToICalEvent(this Event @event)
        {
            // The method is written as the upper-cased enum name.
            Calendar cal = new()
            {
                Method = @event.Method.ToString().ToUpper()
            };

            bool isLocalTimeZone = false;
            string tzId = null;

            // if the local timezone is used, it must be serialized
            if (@event.Start?.TimeZoneInfo != null && @event.Start.TimeZoneInfo.Id == TimeZoneInfo.Local.Id)
            {
                // The local zone's TzId is reused for Start, End and Created, so all three are
                // written as local times against this one embedded zone.
                VTimeZone vLocalTimezone = VTimeZone.FromLocalTimeZone();
                tzId = vLocalTimezone.TzId;
                cal.AddChild(vLocalTimezone);
                isLocalTimeZone = true;
            }

            CalendarEvent iCalEvent = cal.Create<CalendarEvent>();
            iCalEvent.Uid = @event.UID;
            // A null Start, End or Created stays null; without a local-zone start all three are
            // written in UTC.
            iCalEvent.Start = @event.Start.ToICalDateTime(isLocalTimeZone, tzId);
            iCalEvent.End = @event.End.ToICalDateTime(isLocalTimeZone, tzId);
            iCalEvent.Created = @event.Created.ToICalDateTime(isLocalTimeZone, tzId);
            iCalEvent.IsAllDay = @event.IsAllDay;
            iCalEvent.Summary = @event.Subject;
            iCalEvent.Location = @event.Location;
            // The description is written as stored; no event URL tag is appended here.
            iCalEvent.Description = @event.Description;

            if (@event.Pattern != null)
            {
                iCalEvent.RecurrenceRules.Add(@event.Pattern.ToICalRecurrencePattern());
            }

            if (@event.Organizer != null)
            {
                iCalEvent.Organizer = @event.Organizer.ToICalOrganizer();
            }

            foreach (Attendee attendee in @event.Attendees)
            {
                iCalEvent.Attendees.Add(attendee.ToICalAttendee());
            }

            return cal;
        }
        #endregion
    }
}
