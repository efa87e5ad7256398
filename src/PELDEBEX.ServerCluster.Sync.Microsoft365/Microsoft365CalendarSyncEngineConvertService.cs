/*
 * Converts calendar items in both directions between the internal model (JalneLixCalendar holding
 * a CalendarLong) and Microsoft Graph events wrapped in Microsoft365Event, including recurrence
 * patterns, exceptions, attendees and reminders. Init must run first: ParseEvent and ConvertEvent
 * read the stored account for the user's address and default time zone. Going inward,
 * ConvertExternalToJalneLix parses the master event, builds the recurrence, then reconciles
 * exceptions by their original date and drops stored ones Graph no longer has. Going outward,
 * ConvertJalneLixToExternal builds a PatternedRecurrence, pairs stored exceptions with existing
 * Graph exceptions, and sets CreateNewEvent when the existing series cannot simply be updated.
 * When target objects are passed in they are updated in place, so fields these methods never write
 * are kept.
 */
#nullable enable

using System;
using Microsoft.Graph.Models;
using DayOfWeek = PELDEBEX.ServerCluster.Calendar.DayOfWeek;
using ItemBodyType = Microsoft.Graph.Models.BodyType;
using Participant = PELDEBEX.ServerCluster.Calendar.Participant;
using Reminder = PELDEBEX.ServerCluster.Calendar.Reminder;
using RecurrenceRange = PELDEBEX.ServerCluster.Calendar.RecurrenceRange;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.Utils.Common;
using RecurrenceRangeType = Microsoft.Graph.Models.RecurrenceRangeType;
using RecurrenceType = PELDEBEX.ServerCluster.Calendar.RecurrenceType;
using CalendarType = PELDEBEX.ServerCluster.Calendar.CalendarType;
using ResponseType = Microsoft.Graph.Models.ResponseType;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365;

/// <summary>
/// Sync-engine converter for the Microsoft 365 calendar, specialised for JalneLixCalendar and
/// Microsoft365Event.
/// </summary>
public class
    Microsoft365CalendarSyncEngineConvertService : DefaultSyncEngineConvertService<JalneLixCalendar, Microsoft365Event>,
    IMicrosoft365CalendarSyncEngineConvertService
{
    /// <summary>
    /// Set only by Init; ParseEvent and ConvertEvent dereference it, so any conversion before Init
    /// fails.
    /// </summary>
    private Microsoft365Account account;

    /// <summary>
    /// Runs the base initialisation first, then keeps the typed account; the cast throws
    /// InvalidCastException for any other account type.
    /// </summary>
    public override async Task Init(AccountBase account)
    {
        await base.Init(account);
        this.account = (Microsoft365Account) account;
    }

    public override Task<JalneLixCalendar> ConvertExternalToJalneLix(Microsoft365Event externalEntity,
        JalneLixCalendar? jalneLixEntity = null)
    {
        // Checking parameters.
        if (externalEntity == null)
            throw new ArgumentNullException(nameof(externalEntity), "Argument can not be null.");

        if (externalEntity.Event == null)
            throw new ArgumentOutOfRangeException(nameof(externalEntity), "Event cannot be empty.");

        if (externalEntity.Event.Start == null)
            throw new ArgumentOutOfRangeException(nameof(externalEntity),
                "Event start time cannot be empty.");

        if (externalEntity.Event.End == null)
            throw new ArgumentOutOfRangeException(nameof(externalEntity),
                "Event end time cannot be empty.");

        // Reusing a passed entity lets its stored recurrence exceptions and reminders be matched
        // and updated instead of recreated.
        if (jalneLixEntity == null) jalneLixEntity = new JalneLixCalendar();

        // Passing the existing CalendarLong makes ParseEvent overwrite its fields rather than
        // build a new one.
        var calendarLong = ParseEvent(externalEntity.Event, jalneLixEntity.CalendarLong);

        if (externalEntity.Event.Recurrence != null)
        {
            calendarLong.Calendar.RecurrenceType = RecurrenceType.InSeries;

            // Builds the internal recurrence from the Graph pattern, using the event's all-day
            // flag, start, end and any recurrence already stored.
            var r = externalEntity.Event.Recurrence.ToRecurrence(externalEntity.Event.IsAllDay,
                externalEntity.Event.Start, externalEntity.Event.End, calendarLong.Recurrence);

            // Stored exceptions are carried over so the loop below can match each Graph exception
            // to them by OriginalDate; with none stored it starts from an empty list.
            r.RecurrenceExceptions = calendarLong.Recurrence?.RecurrenceExceptions ??
                                     new List<RecurrenceException>();

            // The pattern's time zone name is first mapped with ToWindowsTimeZone;
            // FindSystemTimeZoneById throws TimeZoneNotFoundException when no such zone exists.
            var timeZoneInfo =
                TimeZoneInfo.FindSystemTimeZoneById(externalEntity.Event.Recurrence.Range.RecurrenceTimeZone
                    .ToWindowsTimeZone());

            // Jalnelix always require a date for recurrence exception.
            ISet<DateTime> originalDates = new HashSet<DateTime>();

            foreach (var exception in externalEntity.Exceptions)
            {
                // originalDate is expected as UTC date in unspecified format by Jalnelix,
                // must convert to the time zone of the pattern.
                var originalDate = exception.OriginalStart!.Value.DateTime;
                // Only the calendar day is kept after conversion; for example an occurrence at
                // 23:00 UTC in a zone at UTC+2 is recorded under the following day.
                var originalDateInTimeZone =
                    TimeZoneInfo.ConvertTimeFromUtc(originalDate, timeZoneInfo)
                        .Date;
                originalDates.Add(originalDateInTimeZone);

                // SingleOrDefault throws InvalidOperationException if two stored exceptions share
                // the same OriginalDate.
                var r1 = r.RecurrenceExceptions.SingleOrDefault(e => e.OriginalDate == originalDateInTimeZone);
                var deleted = exception.IsCancelled.GetValueOrDefault();

                // A cancelled occurrence becomes OutOfSeries, a modified one OutOfSeriesException.
                var type = deleted
                    ? RecurrenceType.OutOfSeries
                    : RecurrenceType.OutOfSeriesException;

                // Reuses the matched exception's CalendarLong when found, so its stored fields are
                // updated in place.
                var calendarLongForException = ParseEvent(exception, r1?.CalendarLong);

                if (r1 == null)
                {
                    calendarLongForException.Calendar.RecurrenceType = type;
                    calendarLongForException.Calendar.OriginalDate = originalDateInTimeZone;

                    var newRecurrenceException = new RecurrenceException
                    {
                        CalendarLong = calendarLongForException,
                        OriginalDate = originalDateInTimeZone,
                        Deleted = deleted
                    };
                    r.RecurrenceExceptions.Add(newRecurrenceException);
                }
                else
                {
                    // The match already has this OriginalDate, so only the type and deleted flag
                    // need refreshing.
                    r1.CalendarLong.Calendar.RecurrenceType = type;
                    r1.Deleted = deleted;
                }
            }

            // Remove stale exceptions.
            for (var i = r.RecurrenceExceptions.Count - 1; i >= 0; i--)
                if (!originalDates.Contains(r.RecurrenceExceptions[i].OriginalDate))
                    r.RecurrenceExceptions.RemoveAt(i);

            // After the stale pass, the recurrence holds just the exceptions whose day appears
            // among the Graph exceptions.
            calendarLong.Recurrence = r;
        }
        else
        {
            // A series that became a single event loses its recurrence id and, with Recurrence set
            // to null, every stored exception.
            calendarLong.Calendar.RecurrenceType = RecurrenceType.NonRecurring;
            calendarLong.Calendar.RecurrenceId = Guid.Empty;
            calendarLong.Recurrence = null;
        }

        jalneLixEntity.CalendarLong = calendarLong;

        return Task.FromResult(jalneLixEntity);
    }

    public override Task<Microsoft365Event> ConvertJalneLixToExternal(JalneLixCalendar jalneLixEntity,
        Microsoft365Event? externalEntity = null)
    {
        // Checking parameters.
        if (jalneLixEntity == null) throw new ArgumentNullException(nameof(jalneLixEntity));
        var calendarLong = jalneLixEntity.CalendarLong;
        if (calendarLong == null)
            throw new ArgumentOutOfRangeException(nameof(jalneLixEntity), "Calendar information cannot be empty.");
        var calendar = calendarLong.Calendar;
        if (calendar == null)
            throw new ArgumentOutOfRangeException(nameof(jalneLixEntity),
                "Calendar information cannot be empty.");

        if (externalEntity == null) externalEntity = new Microsoft365Event();

        // The existing Graph event, when present, is filled in place by ConvertEvent.
        var @event = ConvertEvent(calendarLong, externalEntity.Event);
        externalEntity.Event = @event;

        if (calendarLong.Recurrence != null)
        {
            var r = calendarLong.Recurrence;

            var p = new PatternedRecurrence();

            var timeZoneInfoId = r.TimeZoneInfoId;
            // Without a stored zone id the server's local zone is used for every conversion below.
            var timeZoneInfo = timeZoneInfoId == null
                ? TimeZoneInfo.Local
                : TimeZoneInfo.FindSystemTimeZoneById(timeZoneInfoId);

            // Event start and end must also be converted to the time zone of the pattern,
            // otherwise it may become one day off at midnight.
            if (!r.AllDay)
            {
                // Replaces the start and end ConvertEvent wrote in the account's default zone with
                // times in the pattern's zone, as the pattern dates below are derived in that
                // zone.
                @event.Start =
                    TimeZoneInfo.ConvertTimeFromUtc(calendar.StartTime, timeZoneInfo).ToDateTimeTimeZone(timeZoneInfo);
                @event.End =
                    TimeZoneInfo.ConvertTimeFromUtc(calendar.EndTime, timeZoneInfo).ToDateTimeTimeZone(timeZoneInfo);
            }
            else
            {
                // All-day times are kept as stored; only their zone label is changed to the
                // pattern's.
                @event.Start.TimeZone = timeZoneInfoId;
                @event.End.TimeZone = timeZoneInfoId;
            }

            // Timed starts are stored in UTC and converted so StartDate is the local calendar day;
            // all-day starts are already dates.
            var patternStartTime = r.AllDay ? r.StartTime : TimeZoneInfo.ConvertTimeFromUtc(r.StartTime, timeZoneInfo);

            // NumberOfOccurrences is always copied; the range type set below decides whether Graph
            // uses it.
            p.Range = new Microsoft.Graph.Models.RecurrenceRange
            {
                StartDate = new Microsoft.Kiota.Abstractions.Date(patternStartTime.Year, patternStartTime.Month,
                    patternStartTime.Day),
                RecurrenceTimeZone = timeZoneInfoId,
                NumberOfOccurrences = r.OccurrenceCount,
            };

            p.Pattern = new RecurrencePattern
            {
                Interval = r.Periodicity
            };

            // WeekOfMonth chooses between absolute and relative forms for monthly and yearly
            // patterns.
            p.Pattern.Type = ConvertRecurrenceFrequency(r.RecurrenceFrequency, r.WeekOfMonth);
            p.Range.Type = ConvertRecurrenceRange(r.Range);

            // An end date is sent only for the EndDate range, converted the same way as the start.
            if (r.Range == RecurrenceRange.EndDate)
            {
                var patternEndTime =
                    r.AllDay ? r.EndTime : TimeZoneInfo.ConvertTimeFromUtc(r.EndTime, timeZoneInfo);

                p.Range.EndDate = new Microsoft.Kiota.Abstractions.Date(patternEndTime.Year, patternEndTime.Month,
                    patternEndTime.Day);
            }

            // Each day flag set in DayOfWeek becomes one Graph day entry.
            p.Pattern.DaysOfWeek = ConvertDayOfWeek(r.DayOfWeek);

            // A daily or weekly rule with every day selected is sent as a plain Daily pattern with
            // no day list, repeating every Interval days.
            if (r.RecurrenceFrequency == Calendar.RecurrenceFrequency.Daily ||
                r.RecurrenceFrequency == Calendar.RecurrenceFrequency.Weekly)
                if (r.DayOfWeek == DayOfWeek.EveryDay)
                {
                    p.Pattern.DaysOfWeek = new List<DayOfWeekObject?>();
                    p.Pattern.Type = RecurrencePatternType.Daily;
                }

            var dayOfMonth = r.DayOfMonth;
            // Values outside 1 to 31 are sent as 0; for example a relative rule storing DayOfMonth
            // 0 stays 0.
            p.Pattern.DayOfMonth = dayOfMonth is > 0 and <= 31 ? dayOfMonth : 0;

            // Null for WeekOfMonth.Zero, so absolute patterns carry no index.
            p.Pattern.Index = ParseWeekOfMonth(r.WeekOfMonth);

            var monthOfYear = r.MonthOfYear;
            // Months outside 1 to 12 are sent as 0.
            p.Pattern.Month = monthOfYear is > 0 and <= 12 ? monthOfYear : 0;

            @event.Recurrence = p;

            // Convert exceptions.
            var recurrenceExceptions = calendarLong.Recurrence.RecurrenceExceptions ??
                                       new List<RecurrenceException>();
            // Rebuilt from scratch; it replaces the Graph exception list once matching is done.
            var exceptions = new List<Microsoft.Graph.Models.Event>();
            var deleteOriginalEvent = false;
            foreach (var recurrenceException in recurrenceExceptions)
            {
                Microsoft.Graph.Models.Event? matchingGraphEvent = null;

                // When Exceptions is null the lifted comparison is false and the inner loop does
                // not run.
                for (var j = 0;
                     j < externalEntity.Exceptions?.Count;
                     j++)
                {
                    // Take out an existing event representing this exception (if any).
                    var originalStart = externalEntity.Exceptions[j].OriginalStart is { } os
                        ? TimeZoneInfo.ConvertTimeFromUtc(os.DateTime, timeZoneInfo).Date
                        : (DateTime?) null;
                    // Graph OriginalStart is converted to the pattern's time zone and its date part
                    // is compared against the stored OriginalDate. A matched item is removed from
                    // externalEntity.Exceptions, so
                    // after the loop that list holds only Graph exceptions with no counterpart
                    // here.
                    if (originalStart == recurrenceException.OriginalDate)
                    {
                        matchingGraphEvent = externalEntity.Exceptions[j];
                        // If a cancelled occurrence is being restored, the original event has to be recreated.
                        if (matchingGraphEvent.IsCancelled.GetValueOrDefault() && !recurrenceException.Deleted)
                            deleteOriginalEvent = true;

                        // The break right after RemoveAt keeps the index shift from skipping an
                        // element.
                        externalEntity.Exceptions.RemoveAt(j);
                        break;
                    }
                }

                // Pass in the existing event, if there is one.
                matchingGraphEvent = ConvertEvent(recurrenceException.CalendarLong,
                    matchingGraphEvent ?? new Microsoft.Graph.Models.Event());

                // Set the original start date for the exception, this is used by Graph API to identify
                // event exception is modified.
                matchingGraphEvent.OriginalStart = new DateTimeOffset(recurrenceException.OriginalDate, TimeSpan.Zero);
                // OriginalStart is set from the stored date at midnight UTC and the cancelled flag
                // mirrors the stored deleted flag.
                matchingGraphEvent.IsCancelled = recurrenceException.Deleted;

                exceptions.Add(matchingGraphEvent);
            }

            // A new event is needed when a cancelled occurrence is restored or existing exceptions were left unmatched.
            externalEntity.CreateNewEvent = deleteOriginalEvent || externalEntity.Exceptions?.Count > 0;

            // CreateNewEvent is computed from the leftover unmatched items before this replacement
            // discards them.
            externalEntity.Exceptions = exceptions;
        }
        else
        {
            @event.Recurrence = null;

            // A non-recurring item needs a new Graph event when the old one still had exceptions;
            // they are then cleared.
            externalEntity.CreateNewEvent = externalEntity.Exceptions.Count > 0;
            externalEntity.Exceptions.Clear();
        }

        return Task.FromResult(externalEntity);
    }

    /// <summary>
    /// Copies one Graph event into a CalendarLong, creating one with an empty Calendar when none is
    /// given; used for both master events and exceptions.
    /// </summary>
    private CalendarLong ParseEvent(Microsoft.Graph.Models.Event e, CalendarLong? m)
    {
        if (m == null) m = new CalendarLong {Calendar = new Calendar.Calendar()};

        var calendar = m.Calendar;
        calendar.Subject = e.Subject;
        calendar.Location = e.Location?.DisplayName;
        calendar.AllDay = e.IsAllDay.GetValueOrDefault();
        calendar.StartTime = e.Start.ToDateTime();
        calendar.EndTime = e.End.ToDateTime();
        calendar.UID = e.ICalUId;

        m.BodyText = e.Body?.Content;

        // Graph free/busy maps to VisualStatusId 0 to 4, e.g. Oof gives 3; null or Unknown falls
        // back to 2 (Busy), so Unknown does not round-trip.
        var t = e.ShowAs switch
        {
            FreeBusyStatus.Free => 0,
            FreeBusyStatus.Tentative => 1,
            FreeBusyStatus.Busy => 2,
            FreeBusyStatus.Oof => 3,
            FreeBusyStatus.WorkingElsewhere => 4,
            _ => 2
        };
        calendar.VisualStatusId = t;
        calendar.Organizer = e.Organizer?.EmailAddress?.Address;
        calendar.OrganizerName = e.Organizer?.EmailAddress?.Name;

        var participants = new List<Participant>();
        var attendees = e.Attendees ?? new List<Attendee>();
        Attendee? currentUser = null;
        // The organizer is skipped as an attendee; the account's own entry is remembered for the
        // meeting status below but is still added as a participant.
        foreach (var attendee in attendees)
        {
            if (StringUtils.EqualsInvariant(attendee.EmailAddress.Address,
                    e.Organizer?.EmailAddress?.Address))
                continue;

            if (StringUtils.EqualsInvariant(attendee.EmailAddress.Address, account.EmailAddress))
            {
                currentUser = attendee;
            }

            var participant = new Participant
            {
                Name = attendee.EmailAddress.Name,
                Email = attendee.EmailAddress.Address
            };

            // Responses outside the listed cases, such as None, become NotAcknowledged.
            switch (attendee.Status.Response)
            {
                case ResponseType.TentativelyAccepted:
                    // Tentative is stored as Maybe. ConvertParticipantStatus maps Maybe
                    // back to TentativelyAccepted, so the round trip holds.
                    participant.Status = ParticipantStatus.Maybe;
                    break;
                // An Organizer response maps to Accept. Going back, Accept becomes Accepted,
                // so the Organizer value is not restored.
                case ResponseType.Organizer:
                case ResponseType.Accepted:
                    participant.Status = ParticipantStatus.Accept;
                    break;
                case ResponseType.Declined:
                    participant.Status = ParticipantStatus.Decline;
                    break;
                case ResponseType.NotResponded:
                    participant.Status = ParticipantStatus.Action;
                    break;
                default:
                    participant.Status = ParticipantStatus.NotAcknowledged;
                    break;
            }

            participants.Add(participant);
        }

        calendar.Participants = participants.ToArray();
        // An item is a meeting only when at least one non-organizer attendee remains.
        calendar.CalendarType = participants.Count > 0 ? CalendarType.Meeting : CalendarType.Appointment;
        if (participants.Count > 0)
        {
            // As organizer the meeting counts as declined only if every participant declined; for
            // example two declines and one acceptance give Sent.
            if (StringUtils.EqualsInvariant(account.EmailAddress, calendar.Organizer))
            {
                var isDeclined = participants.All(p => p.Status == ParticipantStatus.Decline);
                calendar.MeetingStatus = isDeclined ? MeetingStatus.Declined : MeetingStatus.Sent;
            }
            else
            {
                // As invitee only the account's own declined response marks it declined; if the
                // account is not among the attendees the status is Received.
                var isCurrentUser = currentUser?.Status.Response == ResponseType.Declined;
                calendar.MeetingStatus = isCurrentUser ? MeetingStatus.Declined : MeetingStatus.Received;
            }
        }
        else
            calendar.MeetingStatus = MeetingStatus.None;

        Reminder? newReminder = null;
        // Only an enabled Graph reminder yields a Display reminder; otherwise SetReminders removes
        // the stored one.
        if (e.IsReminderOn.GetValueOrDefault())
            newReminder = new Reminder
            {
                ReminderType = ReminderType.Display,
                TimeBeforeStart = e.ReminderMinutesBeforeStart.GetValueOrDefault()
            };

        SetReminders(m.Reminders, newReminder);

        // Owner and creator are filled only when still empty, while ModifiedBy is set on every
        // parse.
        var ownerId = base.Account.OwnerId;
        if (calendar.OwnerId == Guid.Empty)
            calendar.OwnerId = ownerId;
        if (calendar.CreatedBy == Guid.Empty)
            calendar.CreatedBy = ownerId;

        calendar.ModifiedBy = ownerId;

        return m!;
    }

    /// <summary>
    /// Writes a CalendarLong onto the given Graph event; timed values are converted from UTC into
    /// the account's configured default zone.
    /// </summary>
    private Microsoft.Graph.Models.Event ConvertEvent(CalendarLong e, Microsoft.Graph.Models.Event m)
    {
        var calendar = e.Calendar;
        m.Subject = calendar.Subject;

        // An empty location clears the display name rather than removing the Location object.
        if (!string.IsNullOrEmpty(calendar.Location))
        {
            m.Location ??= new Microsoft.Graph.Models.Location();
            m.Location.DisplayName = calendar.Location;
        }
        else if (m.Location != null)
            m.Location.DisplayName = string.Empty;

        var timeZone = account.Config.CalendarSyncConfig.DefaultTimeZone;
        // Throws TimeZoneNotFoundException when the configured default zone is unknown.
        var timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(timeZone);
        m.IsAllDay = calendar.AllDay;

        // All-day times are passed through unconverted, while timed ones are stored in UTC and
        // converted.
        if (calendar.AllDay)
        {
            m.Start = calendar.StartTime.ToDateTimeTimeZone(timeZone);
            m.End = calendar.EndTime.ToDateTimeTimeZone(timeZone);
        }
        else
        {
            m.Start = TimeZoneInfo.ConvertTimeFromUtc(calendar.StartTime, timeZoneInfo)
                .ToDateTimeTimeZone(timeZone);
            m.End = TimeZoneInfo.ConvertTimeFromUtc(calendar.EndTime, timeZoneInfo)
                .ToDateTimeTimeZone(timeZone);
        }

        var bodyText = e.BodyText;
        // An empty body is sent as text with null content; otherwise ContainsHTML picks the HTML
        // or text type.
        if (string.IsNullOrEmpty(bodyText))
            m.Body = new ItemBody
            {
                Content = null,
                ContentType = ItemBodyType.Text
            };
        else
            m.Body = new ItemBody
            {
                ContentType = ContainsHTML(bodyText) ? ItemBodyType.Html : ItemBodyType.Text,
                Content = bodyText
            };

        m.ShowAs = ConvertVisualStatusId(calendar);

        var attendees = new List<Attendee>();

        foreach (var participant in calendar.Participants)
        {
            // An existing attendee with the same address is reused so its other Graph properties
            // are kept.
            var recipient = m.Attendees?.FirstOrDefault(p =>
                p.EmailAddress != null && StringUtils.EqualsInvariant(p.EmailAddress.Address, participant.Email));

            var attendee = recipient ?? new Attendee();
            attendee.EmailAddress = new EmailAddress
            {
                Address = participant.Email,
                Name = participant.Name
            };

            attendee.Status ??= new ResponseStatus();
            attendee.Status.Response = ConvertParticipantStatus(participant.Status);

            attendees.Add(attendee);
        }

        // Rebuilt from Participants, so Graph attendees absent from it are dropped.
        m.Attendees = attendees;

        // Only the first Display reminder is sent; with none the reminder is off and the lead time
        // is 0.
        var reminder = e.Reminders?.FirstOrDefault(p => (p != null) && p.ReminderType == ReminderType.Display);
        m.IsReminderOn = reminder != null;
        m.ReminderMinutesBeforeStart = reminder?.TimeBeforeStart ?? 0;

        return m;
    }

    /// <summary>
    /// Finds a Display reminder, stopping at one whose lead time already equals the new one,
    /// otherwise keeping the last; for example with 10 and 15 stored, a new 5 updates the 15 entry.
    /// A null new reminder removes the last Display reminder.
    /// </summary>
    private void SetReminders(IList<Reminder> reminders, Reminder? newReminder)
    {
        Reminder? oldReminder = null;

        foreach (var reminder in reminders)
        {
            if (reminder.ReminderType == ReminderType.Display)
            {
                oldReminder = reminder;
                if (reminder.TimeBeforeStart == newReminder?.TimeBeforeStart)
                    break;
            }
        }

        if (newReminder != null)
        {
            if (oldReminder != null)
                oldReminder.TimeBeforeStart = newReminder.TimeBeforeStart;
            else
                reminders.Add(newReminder);
        }
        else
            reminders.Remove(oldReminder!);
    }

    /// <summary>
    /// Inverse of the ShowAs mapping in ParseEvent; values outside 0 to 4 become Unknown.
    /// </summary>
    private static FreeBusyStatus ConvertVisualStatusId(Calendar.Calendar e)
    {
        return e.VisualStatusId switch
        {
            0 => FreeBusyStatus.Free,
            1 => FreeBusyStatus.Tentative,
            2 => FreeBusyStatus.Busy,
            3 => FreeBusyStatus.Oof,
            4 => FreeBusyStatus.WorkingElsewhere,
            _ => FreeBusyStatus.Unknown // default value
        };
    }

    /// <summary>
    /// Inverse of the response mapping in ParseEvent; NotAcknowledged and any other status give
    /// None.
    /// </summary>
    private ResponseType ConvertParticipantStatus(ParticipantStatus e)
    {
        return e switch
        {
            ParticipantStatus.Accept => ResponseType.Accepted,
            ParticipantStatus.Decline => ResponseType.Declined,
            ParticipantStatus.Action => ResponseType.NotResponded,
            ParticipantStatus.Maybe => ResponseType.TentativelyAccepted,
            _ => ResponseType.None
        };
    }

    private bool ContainsHTML(string input)
    {
        if (string.IsNullOrWhiteSpace(input)) return false;

        // Matches only opening or closing tags of the listed names; "<p class=x>" matches, while
        // "<br>" or "a < b" do not, so such bodies stay text.
        return Regex.IsMatch(input, "</?(a|b|body|head|html|img|p|strong)\\b[^<>]*>");
    }

    private static List<DayOfWeekObject?> ConvertDayOfWeek(DayOfWeek e)
    {
        List<DayOfWeekObject?> list = new();
        // Fixed Monday-to-Sunday order; each flag set in e is parsed by name into DayOfWeekObject,
        // e.g. Monday and Friday give those two entries.
        var list2 = new List<DayOfWeek>
        {
            DayOfWeek.Monday,
            DayOfWeek.Tuesday,
            DayOfWeek.Wednesday,
            DayOfWeek.Thursday,
            DayOfWeek.Friday,
            DayOfWeek.Saturday,
            DayOfWeek.Sunday
        };
        foreach (var item in list2)
            if ((e & item) > 0)
                list.Add(item.ToString().ParseEnum<DayOfWeekObject>());

        return list;
    }

    /// <summary>
    /// Monthly and yearly rules are absolute when WeekOfMonth is Zero and relative otherwise;
    /// unsupported frequencies throw.
    /// </summary>
    private static RecurrencePatternType ConvertRecurrenceFrequency(RecurrenceFrequency e, WeekOfMonth m)
    {
        return e switch
        {
            RecurrenceFrequency.Daily => RecurrencePatternType.Daily,
            RecurrenceFrequency.Weekly => RecurrencePatternType.Weekly,
            RecurrenceFrequency.Monthly => m == WeekOfMonth.Zero ? RecurrencePatternType.AbsoluteMonthly : RecurrencePatternType.RelativeMonthly,
            RecurrenceFrequency.Yearly => m == WeekOfMonth.Zero ? RecurrencePatternType.AbsoluteYearly : RecurrencePatternType.RelativeYearly,
            _ => throw new ArgumentOutOfRangeException(nameof(e)),
        };
    }

    /// <summary>
    /// Any range other than the three listed throws ArgumentOutOfRangeException.
    /// </summary>
    private static RecurrenceRangeType ConvertRecurrenceRange(RecurrenceRange e)
    {
        return e switch
        {
            RecurrenceRange.NoEndDate => RecurrenceRangeType.NoEnd,
            RecurrenceRange.SeriesLength => RecurrenceRangeType.Numbered,
            RecurrenceRange.EndDate => RecurrenceRangeType.EndDate,
            _ => throw new ArgumentOutOfRangeException(nameof(e))
        };
    }

    /// <summary>
    /// Supplies Pattern.Index for relative monthly and yearly patterns.
    /// </summary>
    private static WeekIndex? ParseWeekOfMonth(WeekOfMonth e)
    {
        // This relies on WeekOfMonth names from Zero up to Last matching WeekIndex names, compared
        // case-insensitively. Any other value yields null.
        return e == WeekOfMonth.Zero
            ? (WeekIndex?) null
            : e is > WeekOfMonth.Zero and <= WeekOfMonth.Last
                ? EnumUtils.Parse<WeekIndex>(e.ToString(), true)
                : (WeekIndex?) null;
    }
}
