/*
 * Converts calendar events between the Event and RecurrencePattern types used here and iCalendar
 * text through Ical.Net, and between events and mail files. Loading reads a calendar from an .ics
 * file or from the first text/calendar body part of a MailBee-backed message and maps it with
 * ToEvent; saving maps back with ToICalEvent and serializes it as UTF-8. CreateEvent checks its
 * inputs and builds an Event with organizer and attendees, and ConvertICSToEml wraps an event and
 * an HTML body into a saved .eml file. The formatting methods render a readable summary of a
 * schedule, switching the thread culture for the duration of the call so short dates, times and
 * month names follow the requested culture.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using HtmlAgilityPack;
using Ical.Net;
using Ical.Net.Serialization;
using Ical.Net.Serialization.DataTypes;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail.Extensions;
using Calendar = Ical.Net.Calendar;

namespace PELDEBEX.Utils.Mail
{
    public static partial class CalendarUtils
    {
        /// <summary>
        /// Shared by ConvertICSToEml and the formatting fallback to record failures.
        /// </summary>
        static readonly ILogger Logger = AppLogger.CreateLogger(typeof(CalendarUtils));

        /// <summary>
        /// Re-exposes the helper's tables: each Windows time zone id maps to a list of Olson ids,
        /// and the reverse table maps each Olson id to a single Windows id.
        /// </summary>
        public static readonly IDictionary<string, IList<string>> WindowsToOlson =
            WindowsTimeZoneHelpers.WindowsToOlson;
        public static readonly IDictionary<string, string> OlsonToWindows =
            WindowsTimeZoneHelpers.OlsonToWindows;

        /// <summary>
        /// FileMode.Open throws if the file does not exist, and the stream is closed by the using
        /// block once the calendar has been parsed and mapped.
        /// </summary>
        public static Event LoadFromICSFile(string icsFile)
        {
            Event evt;
            using (Stream stm = new FileStream(icsFile, FileMode.Open, FileAccess.Read))
            {
                var calendar = Calendar.Load(stm);
                evt = calendar.ToEvent();
            }

            return evt;
        }

        /// <summary>
        /// Saves an ICS file.
        /// </summary>
        /// <param name="filePath">The path of the file to create.</param>
        public static void SaveIcsFile(Event @event, string filePath)
        {
            if (@event == null)
                throw new ArgumentNullException("The saveIcsFile method cannot be called with null as the @event parameter.");

            // The event is mapped to an Ical.Net Calendar first because the serializer works only
            // on that type.
            Calendar calendarInvite = @event.ToICalEvent();

            // serialize the meeting calendarInvite via FileStream
            using (var fs = new FileStream(filePath, FileMode.Create))
                new CalendarSerializer().Serialize(calendarInvite, fs, Encoding.UTF8);
        }

        /// <summary>
        /// Saves an ICal file.
        /// </summary>
        /// <param name="mailMessage">Mail message containing a calendar invite.</param>
        public static string SaveIcsFile(IMailMessage mailMessage, string rootPath)
        {
            // A message without a calendar part yields null here, so no file is created and null
            // is returned instead of a path.
            Event ev = LoadEvent(mailMessage);
            if (ev == null)
                return null;

            // A fresh temporary name with the .ics extension under rootPath keeps separate calls
            // from overwriting each other.
            string filePath = Disk.GetTempFileNameWithFullPath(rootPath,"ics");
            SaveIcsFile(ev, filePath);
            return filePath;
        }

        /// <summary>
        /// The concrete MailMessage is required because the calendar text is read from its
        /// underlying MailBee body parts; any other implementation, and also null, fails the type
        /// test and throws ArgumentException.
        /// </summary>
        internal static Event LoadEvent(IMailMessage mailMessage)
        {
            Event event2;

            MailMessage putrib = mailMessage as MailMessage;
            if (!(mailMessage is MailMessage))
                throw new ArgumentException("IMailMessage object passed to SaveIcsFile method is not an instance of " + typeof(MailMessage).FullName + " type.");

            // Takes the first body part whose type and subtype are exactly "text" and "calendar"
            // (case-sensitive string comparison); null when none match.
            string evtStr = putrib.MailBeeMessage.BodyParts
                .Cast<MailBee.Mime.TextBodyPart>()
                .Where(t => t.ContentType.Type == "text" && t.ContentType.SubType == "calendar")
                .Select(t => t.BodyText)
                .FirstOrDefault();
            if (evtStr != null)
            {
                // Parses the raw iCalendar text of that part and maps it to an Event.
                var calendar = Calendar.Load(evtStr);
                event2 = calendar.ToEvent();
            }
            else
                event2 = null;

            return event2;
        }

        /// <summary>
        /// Converts the specified ICS file to RFC 5322 file.
        /// </summary>
        /// <param name="evt">The .ics event.</param>
        /// <param name="subject">The email subject.</param>
        /// <param name="description">The email body.</param>
        /// <param name="organizer">The email organizer.</param>
        /// <param name="participants">The email participants.</param>
        /// <param name="rootFolder">The root folder where the email will be generated.</param>
        /// <returns>The full path of the generated email.</returns>
        public static string ConvertICSToEml(Event evt, string subject, string description, NameAddress organizer, IList<NameAddress> participants,NameAddress replyTo,string rootFolder)
        {
            MailMessage message = new MailMessage();
            message.Event = evt;
            string htmlDescription;
            // A description already containing a body tag (any case) is used as-is; otherwise it
            // is wrapped, so a null description becomes "<html><body></body></html>" because the
            // null-conditional comparison is false and interpolating null adds nothing.
            if (description?.IndexOf("<body>", StringComparison.OrdinalIgnoreCase) > -1)
            {
                htmlDescription = description;
            }
            else
            {
                htmlDescription = $"<html><body>{description}</body></html>";
            }

            // The HTML body is loaded through a temporary file: it is written, loaded as an HTML
            // body, then deleted right away.
            var filePath = Disk.GetTempFileNameWithFullPath(null, "htm");
            System.IO.File.WriteAllText(filePath, htmlDescription);
            message.LoadBodyText(filePath, MailBee.Mime.MessageBodyType.Html);
            Disk.SafeDelete(filePath);

            // The organizer becomes the sender; replyTo is optional and only added to the Reply-To
            // header when given.
            message.SetFrom(organizer.EmailAddress, organizer.Name);
            if (replyTo != null)
                message.MailBeeMessage.ReplyTo.Add(replyTo.EmailAddress, replyTo.Name);

            foreach (var p in participants)
                message.AddTo(p.EmailAddress, p.Name);

            message.Subject = subject;
            // A new GUID file name in rootFolder means each call writes a separate file and
            // returns its full path.
            var filename = Path.Combine(rootFolder, $"{Guid.NewGuid()}.eml");
            // A false result from Save is logged and turned into an ApplicationException, so
            // callers never receive a path to a file that was not written.
            if (!message.Save(filename))
            {
                Logger.LogError("Email file could not be saved.");
                throw new ApplicationException("Email file could not be saved.");
            }

            return filename;
        }

        /// <summary>
        /// Creates the calendar invite for exchange server.
        /// </summary>
        /// <param name="calendarMethod">The calendar method.</param>
        /// <param name="uid">The UID.</param>
        /// <param name="startTime">The start time.</param>
        /// <param name="endTime">The end time.</param>
        /// <param name="subject">The subject.</param>
        /// <param name="location">The location.</param>
        /// <param name="description">The description.</param>
        /// <param name="pattern">The pattern.</param>
        /// <param name="organizer">The organizer.</param>
        /// <param name="participants">The participants.</param>
        /// <param name="replyTo">The reply to.</param>
        /// <param name="participationStatus">The participation status.</param>
        /// <param name="rsvp">if set to <c>true</c> [RSVP].</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">
        /// startTime
        /// or
        /// endTime
        /// or
        /// organizer
        /// or
        /// participants
        /// </exception>
        public static Event CreateEvent(CalendarMethod calendarMethod, 
            string uid, 
            ZonedDateTime startTime, 
            ZonedDateTime endTime, 
            string subject, 
            string location,
            string description,
            RecurrencePattern pattern, 
            NameAddress organizer,
            IList<NameAddress> participants,
            NameAddress replyTo,
            ParticipationStatus participationStatus = ParticipationStatus.NeedsAction,
            bool rsvp = true)
        {
            // Subject, location, description, uid, pattern and replyTo may be null; only these
            // four inputs are required.
            if (startTime == null)
                throw new ArgumentNullException(nameof(startTime));

            if (endTime == null)
                throw new ArgumentNullException(nameof(endTime));

            if (organizer == null)
                throw new ArgumentNullException(nameof(organizer));

            if (participants == null)
                throw new ArgumentNullException(nameof(participants));

            var @event = new Event();
            @event.Method = calendarMethod;
            @event.UID = uid;
            @event.Start = startTime;
            @event.End = endTime;
            @event.Subject = subject;
            @event.Location = location;
            // Blank or null descriptions are normalized to an empty string so the IndexOf check
            // below cannot fail.
            if (string.IsNullOrWhiteSpace(description))
            {
                description = string.Empty;
            }
            // When the description holds an HTML body tag, only its inner text is stored, so the
            // event carries plain text; plain descriptions are stored unchanged.
            @event.Description =
                description.IndexOf(HtmlUtils.HtmlBodyOpenTag, StringComparison.OrdinalIgnoreCase) > -1 ? HtmlUtils.GetInnerText(description) : description;
            @event.Organizer = new Organizer {Name = organizer.Name, Email = organizer.EmailAddress};
            // The reply-to address is recorded as the organizer's SentBy rather than changing the
            // organizer itself.
            if (replyTo != null)
                @event.Organizer.SentBy = replyTo.EmailAddress;

            @event.Attendees = new List<Attendee>();
            foreach (var participant in participants)
            {
                var attendee = new Attendee { Name = participant.Name, Email = participant.EmailAddress };
                // NeedsAction is the default, so the status is only set explicitly when a
                // different one is asked for.
                if (participationStatus != ParticipationStatus.NeedsAction)
                    attendee.Status = participationStatus;

                // The same RSVP flag applies to every attendee.
                attendee.Rsvp = rsvp;
                @event.Attendees.Add(attendee);
            }

            if (pattern != null)
                @event.Pattern = pattern;

            return @event;
        }

        /// <summary>
        /// Returns the whole calendar as iCalendar text, built the same way SaveIcsFile writes it
        /// to disk.
        /// </summary>
        public static string SerializeEvent(Event evt)
        {
            if (evt == null)
                throw new ArgumentNullException(nameof(evt));
            
            Calendar calendar = evt.ToICalEvent();

            var calendarSerializer = new CalendarSerializer();
            string data = calendarSerializer.SerializeToString(calendar);
            return data;
        }

        public static RecurrencePattern DeserializeRecurrencePattern(string rules)
        {
            var serializer = new RecurrencePatternSerializer();
            // Parses a recurrence rule value with Ical.Net; a null result from the serializer is
            // passed on as null instead of being mapped.
            var rp = (Ical.Net.DataTypes.RecurrencePattern)serializer.Deserialize(new StringReader(rules));
            if (rp == null)
                return null;
            
            return rp.ToRecurrencePattern();
        }

        public static string SerializeRecurrencePattern(RecurrencePattern recurrencePattern)
        {
            var serializer = new RecurrencePatternSerializer();
            var rp = serializer.SerializeToString(recurrencePattern.ToICalRecurrencePattern());
            // The "RRULE:" prefix turns the bare rule value into a property line, e.g.
            // "RRULE:FREQ=DAILY;COUNT=5".
            string buff = $"RRULE:{rp}";
            return buff;
        }

        /// <summary>
        /// If both times fall on the same calendar day, the end shows only its short time, e.g. "…
        /// 9:00 AM to 10:00 AM"; otherwise both full values are printed in the current culture.
        /// </summary>
        public static string FormatStartTimeEndTime(DateTime startTime, DateTime endTime)
        {
            if (startTime.Date != endTime.Date)
                return $"{startTime} to {endTime}";
            else
                return $"{startTime} to {endTime.ToShortTimeString()}";
        }

        /// <summary>
        /// The try/finally keeps the thread culture change limited to this call, including the
        /// fallback paths.
        /// </summary>
        public static string FormatStartTimeEndTime(DateTime startTime, DateTime endTime, RecurrencePattern recurrencePattern,CultureInfo cultureInfo = null)
        {
            CultureInfo originalCulture=null;
            try
            {
                // Saved before any change so the finally block can restore it.
                originalCulture = Thread.CurrentThread.CurrentCulture;
                if (cultureInfo != null)
                    Thread.CurrentThread.CurrentCulture = cultureInfo;

                // Without a pattern the plain range is returned, still formatted in the requested
                // culture.
                if (recurrencePattern == null)
                    return FormatStartTimeEndTime(startTime, endTime);

                var recurrence = recurrencePattern.ToICalRecurrencePattern();
                StringBuilder stringBuilder = new StringBuilder();
                string endDateRecurrence = string.Empty;
                // Computed before the frequency check although only the weekly texts use it.
                string weekDay = GetWeekDay(recurrence);

                // Find Pattern
                if (recurrence.Frequency == FrequencyType.Daily)
                {
                    // Only the daily branch fills the end date; for the others it stays empty. The
                    // last occurrence is start + (Count − 1) × Interval days, so Count 5 with
                    // Interval 2 ends 8 days after the start.
                    if (recurrence.Count > 0)
                    {
                        var endDate = startTime.AddDays((recurrence.Count - 1) * recurrence.Interval);
                        endDateRecurrence = " " + endDate.Date.ToShortDateString();
                    }

                    // Intervals above one name the number of days; an interval of one uses the
                    // shorter "every day" wording.
                    if (recurrence.Interval > 1)
                    {
                        stringBuilder.Append(string.Format("Occurs every {0} day(s) effective {1} from {2} to {3}{4}.",
                                                           recurrence.Interval, startTime.Date.ToShortDateString(),
                                                           startTime.ToShortTimeString(), endTime.ToShortTimeString(),
                                                           endDateRecurrence));
                        return stringBuilder.ToString();
                    }

                    stringBuilder.Append(string.Format("Occurs every day effective {0} from {1} to {2}{3}.",
                                                       startTime.Date.ToShortDateString(), startTime.ToShortTimeString(),
                                                       endTime.ToShortTimeString(), endDateRecurrence));
                    return stringBuilder.ToString();
                }

                // Weekly texts end with the weekday list, e.g. "… and each Every Monday and
                // Wednesday."
                if (recurrence.Frequency == FrequencyType.Weekly)
                {
                    if(recurrence.Interval >1 )
                    { 
                        stringBuilder.Append(string.Format("Occurs every {0} week(s) effective {1} from {2} to {3} {4} and each {5}.",
                                                       recurrence.Interval, startTime.Date.ToShortDateString(), startTime.ToShortTimeString(),
                                                       endTime.ToShortTimeString(), endDateRecurrence, weekDay));
                        return stringBuilder.ToString();
                    }

                    stringBuilder.Append(string.Format("Occurs every week effective {0} from {1} to {2} {3} and each {4}.",
                                                       startTime.Date.ToShortDateString(),
                                                       startTime.ToShortTimeString(), endTime.ToShortTimeString(),
                                                       endDateRecurrence, weekDay));
                    return stringBuilder.ToString();
                }

                if (recurrence.Frequency == FrequencyType.Monthly)
                {
                    // Chooses "month" or "months" for the {6} placeholder depending on whether the
                    // interval is one.
                    var weekDays = recurrence.Interval == 1 ? "month" : "months";

                    // A day-of-month rule uses its first entry, e.g. day 15; otherwise the first
                    // weekday rule is described, such as "second Tuesday".
                    if (recurrence.ByMonthDay.Count > 0)
                    {
                        stringBuilder.Append(string.Format("Occurs day {0} of every {1} {6} effective {2}{3} from {4} to {5}.",
                            recurrence.ByMonthDay[0],
                            recurrence.Interval,
                            startTime.Date.ToShortDateString(), endDateRecurrence,
                            startTime.ToShortTimeString(), endTime.ToShortTimeString(),
                            weekDays));
                        return stringBuilder.ToString();
                    }

                    string weekDayOccurance = GetWeekDayOccurance(recurrence);
                    stringBuilder.Append(string.Format("Occurs on the {0} of every {1} {6} effective {2} {3} from {4} to {5}.",
                        weekDayOccurance,
                        recurrence.Interval,
                        startTime.Date.ToShortDateString(), endDateRecurrence,
                        startTime.ToShortTimeString(), endTime.ToShortTimeString(),
                        weekDays));
                    return stringBuilder.ToString();
                }

                if (recurrence.Frequency == FrequencyType.Yearly)
                {
                    // GetMonth below formats the first ByMonth entry and throws when that list is
                    // empty, which the catch turns into the plain range.
                    var year = recurrence.Interval == 1 ? "year" : "years";
                    var month = GetMonth(recurrence);
                    if (recurrence.ByMonthDay.Count > 0)
                    {
                        var monthDayCondition = recurrence.ByMonthDay.Count == 0
                            ? string.Empty
                            : " " + recurrence.ByMonthDay[0].ToString();
                        month += monthDayCondition;
                        stringBuilder.Append(string.Format("Occurs every {0} {1} on {2} effective {3} {4} from {5} to {6}.",
                            recurrence.Interval, year, month,
                            startTime.Date.ToShortDateString(), endDateRecurrence,
                            startTime.ToShortTimeString(), endTime.ToShortTimeString()));
                        return stringBuilder.ToString();
                    }

                    var weekDayOccurance = GetWeekDayOccurance(recurrence);
                    // Produces e.g. "Occurs on the last Friday every 1 year November effective …"
                    // followed by the start date and times.
                    stringBuilder.Append(string.Format("Occurs on the {2} every {0} {1} {3} effective ", recurrence.Interval, year, weekDayOccurance, month)
                        + startTime.Date.ToShortDateString() + " " + endDateRecurrence
                        + " from " + startTime.ToShortTimeString() + " to " + endTime.ToShortTimeString());

                    return stringBuilder.ToString();
                }
                
                // Frequencies other than daily, weekly, monthly and yearly fall back to the plain
                // start/end range.
                return FormatStartTimeEndTime(startTime, endTime);
            }
            catch (Exception ex)
            {
                // Any failure while building the text is logged and the plain range is returned;
                // the catch runs before the finally, so the requested culture still applies.
                Logger.LogError(ex, "Error occurred in formatting start and end times.");
                return FormatStartTimeEndTime(startTime, endTime);
            }
            finally
            {
                // Restores the culture saved on entry, also after an early return or exception.
                if(originalCulture != null)
                    Thread.CurrentThread.CurrentCulture = originalCulture;
            }
        }

        /// <summary>
        /// Builds e.g. "Every Monday and Wednesday": each day is appended with ", ", the trailing
        /// separator is trimmed and the rest become " and ". Three days give "Every Monday and
        /// Wednesday and Friday"; no days give an empty string. Day names come from the DayOfWeek
        /// enum, so they are English whatever the culture.
        /// </summary>
        private static string GetWeekDay(Ical.Net.DataTypes.RecurrencePattern recurrencePattern)
        {
            string weekDay = string.Empty;
            if (recurrencePattern.ByDay.Count > 0)
            {
                weekDay += "Every ";
                foreach (var day in recurrencePattern.ByDay)
                {
                    weekDay += day.DayOfWeek.ToString();
                    weekDay += ", ";
                }

                weekDay = weekDay.TrimEnd(',', ' ');
                weekDay = weekDay.Replace(", ", " and ");
            }

            return weekDay;
        }

        private static string GetMonth(Ical.Net.DataTypes.RecurrencePattern recurrencePattern)
        {
            // An empty ByMonth list gives -1, and the DateTime constructor then throws
            // ArgumentOutOfRangeException for that month.
            var monthNumber = recurrencePattern.ByMonth.Count == 0 ? -1 : recurrencePattern.ByMonth[0];
            // Any year and day work here; only the full month name is kept, e.g. 3 gives "March"
            // under an English culture.
            var month = new DateTime(2000, monthNumber, 1).ToString("MMMM");
            return month;
        }

        /// <summary>
        /// Only the first weekday rule is read. Offsets -1 and 1 to 4 become "last" to "fourth";
        /// any other offset leaves the word empty, giving e.g. " Monday" with a leading space.
        /// </summary>
        private static string GetWeekDayOccurance(Ical.Net.DataTypes.RecurrencePattern recurrencePattern)
        {
            if (recurrencePattern.ByDay.Count == 0)
                return string.Empty;

            var weekOffset = recurrencePattern.ByDay[0].Offset;
            string weekDayOccurance = string.Empty;
            switch(weekOffset)
            {
                case -1:
                    weekDayOccurance = "last";
                    break;
                case 1:
                    weekDayOccurance = "first";
                    break;
                case 2:
                    weekDayOccurance = "second";
                    break;
                case 3:
                    weekDayOccurance = "third";
                    break;
                case 4:
                    weekDayOccurance = "fourth";
                    break;
            }

            string weekDay = recurrencePattern.ByDay[0].DayOfWeek.ToString();
            weekDayOccurance += " " + weekDay;
            return weekDayOccurance;
        }
    }
}
