// Stand-in for Ical.Net 4 (Ical.Net, Ical.Net.CalendarComponents): a calendar with its events and time zones, read from iCalendar text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using Ical.Net.Serialization;
using Ical.Net.Serialization.DataTypes;

namespace Ical.Net
{
    public class Calendar
    {
        public string Method { get; set; }
        public List<CalendarEvent> Events { get; } = new List<CalendarEvent>();
        public List<VTimeZone> TimeZones { get; } = new List<VTimeZone>();

        public void AddChild(VTimeZone timeZone) => TimeZones.Add(timeZone);

        public T Create<T>() where T : CalendarEvent, new()
        {
            var child = new T();
            Events.Add(child);
            return child;
        }

        public static Calendar Load(Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                return Load(reader.ReadToEnd());
            }
        }

        /// <summary>Reads the first VCALENDAR of the text; null when there is none.</summary>
        public static Calendar Load(string iCalendarText)
        {
            Calendar calendar = null;
            CalendarEvent ev = null;
            VTimeZone zone = null;
            var path = new Stack<string>();
            foreach (var line in ContentLine.Unfold(iCalendarText))
            {
                string parent = path.Count > 0 ? path.Peek() : null;
                switch (line.Name)
                {
                    case "BEGIN":
                        string name = line.Value.ToUpperInvariant();
                        if (name == "VCALENDAR" && calendar == null) calendar = new Calendar();
                        else if (name == "VEVENT" && calendar != null) ev = calendar.Create<CalendarEvent>();
                        else if (name == "VTIMEZONE" && calendar != null) calendar.AddChild(zone = new VTimeZone());
                        path.Push(name);
                        continue;
                    case "END":
                        if (path.Count > 0) path.Pop();
                        if (line.Value.Equals("VCALENDAR", StringComparison.OrdinalIgnoreCase) && calendar != null) return Resolve(calendar);
                        continue;
                }
                if (parent == "VCALENDAR" && line.Name == "METHOD") calendar.Method = line.Value;
                else if (parent == "VTIMEZONE" && line.Name == "TZID") zone.TzId = line.Value;
                else if ((parent == "STANDARD" || parent == "DAYLIGHT") && line.Name == "TZOFFSETTO" && zone != null && (parent == "STANDARD" || zone.Offset == null))
                    zone.Offset = ContentLine.ParseOffset(line.Value);
                else if (parent == "VEVENT") ev.Read(line);
            }
            return calendar == null ? null : Resolve(calendar);
        }

        private static Calendar Resolve(Calendar calendar)
        {
            // Each date gets the single offset of the zone that has its TZID, whatever the date,
            // so daylight time is not told apart from standard time; Ical.Net instead resolves a
            // TZID through its time-zone rules.
            foreach (var ev in calendar.Events)
                foreach (var dt in new[] { ev.DtStart, ev.DtEnd, ev.Created }.OfType<CalDateTime>())
                    dt.ZoneOffset = calendar.TimeZones.FirstOrDefault(z => z.TzId == dt.TzId)?.Offset;
            return calendar;
        }
    }
}

namespace Ical.Net.CalendarComponents
{
    public class VTimeZone
    {
        public string TzId { get; set; }

        /// <summary>UTC offset of the zone's standard time.</summary>
        public TimeSpan? Offset { get; set; }

        /// <summary>
        /// Only the local zone's base UTC offset is kept, with no daylight-saving rules; Ical.Net's
        /// FromLocalTimeZone also carries the zone's transitions.
        /// </summary>
        public static VTimeZone FromLocalTimeZone() =>
            new VTimeZone { TzId = TimeZoneInfo.Local.Id, Offset = TimeZoneInfo.Local.BaseUtcOffset };
    }

    public class CalendarEvent
    {
        public string Uid { get; set; }
        public IDateTime DtStart { get; set; }
        public IDateTime DtEnd { get; set; }
        public IDateTime Start { get => DtStart; set => DtStart = value; }
        public IDateTime End { get => DtEnd; set => DtEnd = value; }
        public IDateTime Created { get; set; }
        public IDateTime DtStamp { get; set; }
        public bool IsAllDay { get; set; }
        public string Summary { get; set; }
        public string Location { get; set; }
        public string Description { get; set; }
        public Organizer Organizer { get; set; }
        public IList<RecurrencePattern> RecurrenceRules { get; } = new List<RecurrencePattern>();
        public IList<Attendee> Attendees { get; } = new List<Attendee>();

        internal void Read(ContentLine line)
        {
            // Properties not named here, such as EXDATE or STATUS, are dropped, whereas Ical.Net
            // keeps every property of a component.
            switch (line.Name)
            {
                case "UID": Uid = line.Value; break;
                case "DTSTART":
                    DtStart = ContentLine.ParseDateTime(line);
                    IsAllDay = !DtStart.HasTime;
                    break;
                case "DTEND": DtEnd = ContentLine.ParseDateTime(line); break;
                case "CREATED": Created = ContentLine.ParseDateTime(line); break;
                case "DTSTAMP": DtStamp = ContentLine.ParseDateTime(line); break;
                case "SUMMARY": Summary = ContentLine.UnescapeText(line.Value); break;
                case "LOCATION": Location = ContentLine.UnescapeText(line.Value); break;
                case "DESCRIPTION": Description = ContentLine.UnescapeText(line.Value); break;
                case "RRULE":
                    var rule = RecurrencePatternSerializer.Parse(line.Value);
                    if (rule != null) RecurrenceRules.Add(rule);
                    break;
                case "ORGANIZER":
                    Organizer = new Organizer { CommonName = line.Param("CN"), Value = ContentLine.ParseUri(line.Value), SentBy = ContentLine.ParseUri(line.Param("SENT-BY")) };
                    break;
                case "ATTENDEE":
                    Attendees.Add(new Attendee
                    {
                        CommonName = line.Param("CN"),
                        Value = ContentLine.ParseUri(line.Value),
                        ParticipationStatus = line.Param("PARTSTAT"),
                        Role = line.Param("ROLE"),
                        Rsvp = string.Equals(line.Param("RSVP"), "TRUE", StringComparison.OrdinalIgnoreCase)
                    });
                    break;
            }
        }
    }
}
