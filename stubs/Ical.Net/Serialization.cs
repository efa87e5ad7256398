// Stand-in for Ical.Net 4 (Ical.Net.Serialization): writes RFC 5545 text (escaped, folded at 75 octets) and reads its content lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using Ical.Net.Serialization.DataTypes;

namespace Ical.Net.Serialization
{
    public class CalendarSerializer
    {
        public string SerializeToString(Calendar calendar)
        {
            var w = new ContentWriter();
            w.Line("BEGIN", "VCALENDAR");
            w.Line("PRODID", "-//PELDEBEX//Ical.Net stand-in//EN");
            w.Line("VERSION", "2.0");
            if (!string.IsNullOrEmpty(calendar.Method)) w.Line("METHOD", calendar.Method);
            foreach (var zone in calendar.TimeZones)
            {
                w.Line("BEGIN", "VTIMEZONE");
                w.Line("TZID", zone.TzId);
                // Each zone is written as one STANDARD block with its single offset and a fixed
                // start, with no DAYLIGHT block; Ical.Net writes the zone's transitions.
                w.Line("BEGIN", "STANDARD");
                w.Line("DTSTART", "16010101T000000");
                string offset = ContentLine.FormatOffset(zone.Offset ?? TimeSpan.Zero);
                w.Line("TZOFFSETFROM", offset);
                w.Line("TZOFFSETTO", offset);
                w.Line("END", "STANDARD");
                w.Line("END", "VTIMEZONE");
            }
            foreach (var ev in calendar.Events)
            {
                w.Line("BEGIN", "VEVENT");
                // An event whose Uid was never set is written with an empty UID, whereas Ical.Net
                // gives each new CalendarEvent a generated UID.
                w.Line("UID", ev.Uid);
                w.Line("DTSTAMP", ContentLine.FormatDateTime(ev.DtStamp ?? new CalDateTime(DateTime.UtcNow), false, out _));
                w.DateTime("DTSTART", ev.DtStart, ev.IsAllDay);
                w.DateTime("DTEND", ev.DtEnd, ev.IsAllDay);
                w.DateTime("CREATED", ev.Created, false);
                w.Text("SUMMARY", ev.Summary);
                w.Text("LOCATION", ev.Location);
                w.Text("DESCRIPTION", ev.Description);
                foreach (var rule in ev.RecurrenceRules) w.Line("RRULE", new RecurrencePatternSerializer().SerializeToString(rule));
                if (ev.Organizer != null)
                    w.Line("ORGANIZER" + ContentLine.Params(("CN", ev.Organizer.CommonName), ("SENT-BY", ev.Organizer.SentBy?.OriginalString)), ev.Organizer.Value?.OriginalString ?? "");
                foreach (var a in ev.Attendees)
                    w.Line("ATTENDEE" + ContentLine.Params(("CN", a.CommonName), ("PARTSTAT", a.ParticipationStatus), ("ROLE", a.Role), ("RSVP", a.Rsvp ? "TRUE" : null)), a.Value?.OriginalString ?? "");
                w.Line("END", "VEVENT");
            }
            w.Line("END", "VCALENDAR");
            return w.ToString();
        }

        public void Serialize(Calendar calendar, Stream stream, Encoding encoding)
        {
            byte[] bytes = encoding.GetBytes(SerializeToString(calendar));
            stream.Write(bytes, 0, bytes.Length);
        }

        private class ContentWriter
        {
            private readonly StringBuilder sb = new StringBuilder();

            public void Line(string nameAndParams, string value)
            {
                // Lines longer than 75 octets are folded: CRLF and one space, never inside a UTF-8 sequence.
                string line = nameAndParams + ":" + value;
                int octets = 0;
                for (int i = 0; i < line.Length; i++)
                {
                    int size = char.IsHighSurrogate(line[i]) ? 4 : Encoding.UTF8.GetByteCount(line[i].ToString());
                    if (octets + size > 75)
                    {
                        sb.Append("\r\n ");
                        octets = 1;
                    }
                    sb.Append(line[i]);
                    if (size == 4) sb.Append(line[++i]);
                    octets += size;
                }
                sb.Append("\r\n");
            }

            public void Text(string name, string text)
            {
                if (text != null) Line(name, ContentLine.EscapeText(text));
            }

            public void DateTime(string name, IDateTime value, bool dateOnly)
            {
                if (value == null) return;
                string text = ContentLine.FormatDateTime(value, dateOnly, out string parameters);
                Line(name + parameters, text);
            }

            public override string ToString() => sb.ToString();
        }
    }

    /// <summary>One unfolded content line: NAME;PARAM=VALUE:VALUE.</summary>
    internal class ContentLine
    {
        public string Name;
        public string Value;
        public readonly Dictionary<string, string> Parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public string Param(string name) => Parameters.TryGetValue(name, out string v) ? v : null;

        public static IEnumerable<ContentLine> Unfold(string text)
        {
            string unfolded = text.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n ", "").Replace("\n\t", "");
            foreach (string raw in unfolded.Split('\n'))
            {
                if (raw.Length == 0) continue;
                var line = new ContentLine();
                int i = 0;
                while (i < raw.Length && raw[i] != ';' && raw[i] != ':') i++;
                line.Name = raw.Substring(0, i).ToUpperInvariant();
                while (i < raw.Length && raw[i] == ';')
                {
                    int start = ++i;
                    while (i < raw.Length && raw[i] != '=') i++;
                    string name = raw.Substring(start, i - start);
                    var value = new StringBuilder();
                    bool quoted = false;
                    for (i++; i < raw.Length && (quoted || (raw[i] != ';' && raw[i] != ':')); i++)
                    {
                        if (raw[i] == '"') quoted = !quoted;
                        else value.Append(raw[i]);
                    }
                    line.Parameters[name] = value.ToString();
                }
                line.Value = i < raw.Length ? raw.Substring(i + 1) : "";
                yield return line;
            }
        }

        public static string Params(params (string Name, string Value)[] parameters) =>
            string.Concat(parameters.Where(p => !string.IsNullOrEmpty(p.Value))
                .Select(p => ";" + p.Name + "=" + (p.Value.IndexOfAny(new[] { ':', ';', ',' }) >= 0 ? "\"" + p.Value.Replace("\"", "") + "\"" : p.Value)));

        public static string EscapeText(string text) =>
            text.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");

        public static string UnescapeText(string text)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    char c = text[++i];
                    sb.Append(c == 'n' || c == 'N' ? '\n' : c);
                }
                else sb.Append(text[i]);
            }
            return sb.ToString();
        }

        public static Uri ParseUri(string text) => string.IsNullOrEmpty(text) ? null : new Uri(text);

        public static CalDateTime ParseDateTime(ContentLine line) => ParseDateTime(line.Value, line.Param("TZID"));

        public static CalDateTime ParseDateTime(string text, string tzId)
        {
            if (text.Length == 8)
                return new CalDateTime(DateTime.ParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture), tzId) { HasTime = false };
            if (text.EndsWith("Z", StringComparison.OrdinalIgnoreCase))
                return new CalDateTime(DateTime.SpecifyKind(DateTime.ParseExact(text.Substring(0, 15), "yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture), DateTimeKind.Utc));
            return new CalDateTime(DateTime.ParseExact(text, "yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture), tzId);
        }

        /// <summary>The value text, and in parameters the ";TZID=…" or ";VALUE=DATE" that goes with it.</summary>
        public static string FormatDateTime(IDateTime value, bool dateOnly, out string parameters)
        {
            parameters = "";
            if (dateOnly || !value.HasTime)
            {
                parameters = ";VALUE=DATE";
                return value.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            }
            if (value.TzId == "UTC" || value.Value.Kind == DateTimeKind.Utc)
                return value.AsUtc.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
            if (value.TzId != null) parameters = ";TZID=" + value.TzId;
            return value.Value.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture);
        }

        public static string FormatOffset(TimeSpan offset) =>
            (offset < TimeSpan.Zero ? "-" : "+") + offset.Duration().ToString("hhmm", CultureInfo.InvariantCulture);

        public static TimeSpan ParseOffset(string text)
        {
            var span = TimeSpan.ParseExact(text.Substring(1, 4), "hhmm", CultureInfo.InvariantCulture);
            return text[0] == '-' ? -span : span;
        }
    }
}

namespace Ical.Net.Serialization.DataTypes
{
    public class RecurrencePatternSerializer
    {
        /// <summary>The RRULE value (no "RRULE:" in front).</summary>
        public string SerializeToString(RecurrencePattern p)
        {
            var parts = new List<string> { "FREQ=" + p.Frequency.ToString().ToUpperInvariant() };
            if (p.Until != DateTime.MinValue)
                parts.Add("UNTIL=" + p.Until.ToString(p.Until.Kind == DateTimeKind.Utc ? "yyyyMMdd'T'HHmmss'Z'" : "yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture));
            if (p.Count > 0) parts.Add("COUNT=" + p.Count);
            if (p.Interval > 1) parts.Add("INTERVAL=" + p.Interval);
            if (p.ByDay.Count > 0)
                parts.Add("BYDAY=" + string.Join(",", p.ByDay.Select(d => (d.Offset != 0 ? d.Offset.ToString(CultureInfo.InvariantCulture) : "") + d.DayOfWeek.ToString().Substring(0, 2).ToUpperInvariant())));
            if (p.ByMonthDay.Count > 0) parts.Add("BYMONTHDAY=" + string.Join(",", p.ByMonthDay));
            if (p.ByMonth.Count > 0) parts.Add("BYMONTH=" + string.Join(",", p.ByMonth));
            if (p.BySetPosition.Count > 0) parts.Add("BYSETPOS=" + string.Join(",", p.BySetPosition));
            return string.Join(";", parts);
        }

        /// <summary>Reads one rule, with or without "RRULE:" in front; null when it has no valid FREQ.</summary>
        public object Deserialize(TextReader reader) => Parse(reader.ReadToEnd().Trim());

        internal static RecurrencePattern Parse(string text)
        {
            if (text.StartsWith("RRULE:", StringComparison.OrdinalIgnoreCase)) text = text.Substring(6);
            var p = new RecurrencePattern();
            bool hasFrequency = false;
            // Keys not handled below, such as BYHOUR, BYMINUTE, BYWEEKNO or WKST, are skipped,
            // though Ical.Net reads them into the pattern.
            foreach (string part in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) return null;
                string value = part.Substring(eq + 1);
                List<int> Numbers() => value.Split(',').Select(v => int.Parse(v, CultureInfo.InvariantCulture)).ToList();
                switch (part.Substring(0, eq).ToUpperInvariant())
                {
                    case "FREQ":
                        hasFrequency = Enum.TryParse(value, true, out FrequencyType frequency) && frequency != FrequencyType.None;
                        p.Frequency = frequency;
                        break;
                    case "UNTIL": p.Until = ContentLine.ParseDateTime(value, null).Value; break;
                    case "COUNT": p.Count = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "INTERVAL": p.Interval = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "BYDAY":
                        foreach (string day in value.Split(','))
                        {
                            string code = day.Substring(day.Length - 2).ToUpperInvariant();
                            var dayOfWeek = Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>().First(d => d.ToString().Substring(0, 2).ToUpperInvariant() == code);
                            p.ByDay.Add(new WeekDay(dayOfWeek) { Offset = day.Length > 2 ? int.Parse(day.Substring(0, day.Length - 2), CultureInfo.InvariantCulture) : 0 });
                        }
                        break;
                    case "BYMONTHDAY": p.ByMonthDay = Numbers(); break;
                    case "BYMONTH": p.ByMonth = Numbers(); break;
                    case "BYSETPOS": p.BySetPosition = Numbers(); break;
                }
            }
            return hasFrequency ? p : null;
        }
    }
}
