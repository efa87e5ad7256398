/*
 * Converts Graph calendar events into three forms the sync layer uses: a change-tracking header,
 * the list of occurrence dates of a recurring series, and a new Event built from an existing one.
 * GetOccurrenceDates calls ToRecurrence from PatternedRecurrenceExtensions to turn the Graph rule
 * into a domain Recurrence. It resolves the rule's time zone through ToWindowsTimeZone, then asks
 * that Recurrence for one next date at a time until the range type's limit is reached. CreateNew
 * builds new instances for most nested Graph objects instead of reusing the source's, and copies
 * no Id.
 */
using System;
using System.Collections.Generic;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using PELDEBEX.Utils.Common;
using Recurrence = PELDEBEX.ServerCluster.Calendar.Recurrence;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public static class EventExtensions
    {
        /// <summary>
        /// The header marks the event as present with IsRemoved false and uses its last-modified
        /// time in UTC as the timestamp. When Graph sent no LastModifiedDateTime, the current UTC
        /// time is used, so two calls on the same event can give different timestamps.
        /// </summary>
        public static Microsoft365EventHeader ToEventHeader(this Event @event)
        {
            return new Microsoft365EventHeader
            {
                Id = @event.Id,
                IsRemoved = false,
                Timestamp = @event.LastModifiedDateTime?.UtcDateTime ?? DateTime.UtcNow,
                UId = @event.ICalUId
            };
        }

        /// <summary>
        /// Requires a series master whose Recurrence and Range are both set; with no Recurrence,
        /// ToRecurrence returns null and the later read of microsoftRule.Range throws. Returns the
        /// first date plus each next date from the domain Recurrence, bounded by the range type.
        /// </summary>
        public static IList<DateTime> GetOccurrenceDates(this Event seriesMaster)
        {
            PatternedRecurrence microsoftRule = seriesMaster.Recurrence;
            DateTime startDate = seriesMaster.Start.ToDateTime();
            bool isAllDay = seriesMaster.IsAllDay ?? false;
            Recurrence recurrence =
                microsoftRule.ToRecurrence(isAllDay, seriesMaster.Start, seriesMaster.End);
            // A name that ToWindowsTimeZone cannot map is passed on unchanged, and
            // FindSystemTimeZoneById throws TimeZoneNotFoundException when no system zone has that
            // id.
            TimeZoneInfo timeZone = TimeZoneInfo.FindSystemTimeZoneById(
                microsoftRule.Range.RecurrenceTimeZone.ToWindowsTimeZone());
            var dateList = new List<DateTime>();
            // For all-day events the start value is used as it is. For timed events it is treated
            // as UTC, shifted into the recurrence time zone and cut to midnight. For example, a
            // start at 23:30 UTC in a zone two hours ahead becomes 01:30 local time on the
            // following day, so the first date is that following day at 00:00.
            DateTime expectedRecurrenceDate = isAllDay
                ? startDate
                : TimeZoneInfo.ConvertTimeFromUtc(startDate, timeZone).Date;
            RecurrenceRange range = microsoftRule.Range;
            switch (range.Type)
            {
                // An open-ended series needs limits so the loop ends. It stops when there is no
                // next date, when the next date is past the fixed year-4500 ceiling, when it is
                // more than 100 years after the first date, or when 4000 dates are already held.
                case RecurrenceRangeType.NoEnd:
                    DateTime recurrenceDate = expectedRecurrenceDate;
                    do
                    {
                        dateList.Add(recurrenceDate);
                        DateTime? value = recurrence.GetNextRecurrenceDate(recurrenceDate, false);
                        // The count check runs after each add, so at most 4000 dates are returned,
                        // and a daily series reaches that cap long before 100 years. If each next
                        // date is exactly one year later, a date exactly 100 years after the first
                        // is not greater than the bound and is kept, which gives 101 dates.
                        if (!value.HasValue || value > new DateTime(4500, 09, 01) ||
                            (value > expectedRecurrenceDate.AddYears(100) || dateList.Count >= 4000))
                            break;
                        recurrenceDate = value.Value;
                    } while (true);

                    return dateList;
                case RecurrenceRangeType.EndDate:
                    // The Kiota Date gives midnight of the range's end day; Value throws
                    // InvalidOperationException when EndDate is missing.
                    DateTime endDate = range.EndDate.Value.DateTime;
                    DateTime? nullable = expectedRecurrenceDate;
                    // The do-while adds the first date before any check, so that date is returned
                    // even if it lies after the end date. Later dates are added while they are
                    // non-null and not later than endDate.
                    do
                    {
                        dateList.Add(nullable.Value);
                        nullable = recurrence.GetNextRecurrenceDate(nullable.Value, false);
                    } while (nullable != null && endDate >= nullable.Value);

                    break;
                case RecurrenceRangeType.Numbered:
                    DateTime? value1 = expectedRecurrenceDate;
                    DateTime? nullable1;
                    // The lifted comparison index < NumberOfOccurrences is false when the count is
                    // null, so a null or zero count gives an empty list. A count of 3 gives the
                    // first date and the next two, unless the recurrence runs out of dates sooner.
                    for (int index = 0; index < range.NumberOfOccurrences && value1 != null; value1 = nullable1)
                    {
                        dateList.Add(value1.Value);
                        nullable1 = recurrence.GetNextRecurrenceDate(value1.Value, false);
                        ++index;
                    }

                    break;
            }

            // Reached after the EndDate and Numbered branches. Any other range type, null
            // included, matches no case and returns the empty list.
            return dateList;
        }

        /// <summary>
        /// Builds a new Event from a fixed set of the source's fields. Location, coordinates,
        /// address, body, attendees, recurrence and online-meeting info get new instances, while
        /// scalars and some references are assigned directly. Fields not named here, Id among them,
        /// stay unset.
        /// </summary>
        public static Event CreateNew(this Event @event)
        {
            // Location is always created, so the result has an empty Location even when the source
            // has none.
            var newEvent = new Event
            {
                Subject = @event.Subject,
                Location = new Location()
            };
            if (@event.Location != null)
            {
                newEvent.Location.DisplayName = @event.Location.DisplayName;
                newEvent.Location.LocationType = @event.Location.LocationType;
                newEvent.Location.LocationUri = @event.Location.LocationUri;
                newEvent.Location.UniqueIdType = @event.Location.UniqueIdType;
                newEvent.Location.UniqueId = @event.Location.UniqueId;
                newEvent.Location.LocationEmailAddress = @event.Location.LocationEmailAddress;
                if (@event.Location.Coordinates != null)
                {
                    newEvent.Location.Coordinates = new OutlookGeoCoordinates
                    {
                        Latitude = @event.Location.Coordinates.Latitude,
                        Longitude = @event.Location.Coordinates.Longitude,
                        Accuracy = @event.Location.Coordinates.Accuracy,
                        Altitude = @event.Location.Coordinates.Altitude,
                        AltitudeAccuracy = @event.Location.Coordinates.AltitudeAccuracy
                    };
                }

                if (@event.Location.Address != null)
                {
                    newEvent.Location.Address = new PhysicalAddress
                    {
                        CountryOrRegion = @event.Location.Address.CountryOrRegion,
                        State = @event.Location.Address.State,
                        City = @event.Location.Address.City,
                        Street = @event.Location.Address.Street,
                        PostalCode = @event.Location.Address.PostalCode
                    };
                }
            }

            newEvent.IsAllDay = @event.IsAllDay;
            // Start and End are read without null checks, so the source must have both.
            newEvent.Start = new DateTimeTimeZone
            {
                DateTime = @event.Start.DateTime,
                TimeZone = @event.Start.TimeZone
            };
            newEvent.End = new DateTimeTimeZone
            {
                DateTime = @event.End.DateTime,
                TimeZone = @event.End.TimeZone
            };
            if (@event.Body != null)
            {
                newEvent.Body = new ItemBody
                {
                    ContentType = @event.Body.ContentType,
                    Content = @event.Body.Content
                };
            }

            newEvent.ShowAs = @event.ShowAs;
            if (@event.Attendees != null)
            {
                newEvent.Attendees = new List<Attendee>();
                foreach (Attendee attendee in @event.Attendees)
                {
                    // Null attendee entries are dropped. The email address, proposed time and
                    // status are rebuilt only when the source has them, and the new TimeSlot
                    // reuses the source's Start and End objects.
                    if (attendee != null)
                    {
                        var newAttendee = new Attendee
                        {
                            Type = attendee.Type
                        };
                        if (attendee.EmailAddress != null)
                        {
                            newAttendee.EmailAddress = new EmailAddress
                            {
                                Address = attendee.EmailAddress.Address,
                                Name = attendee.EmailAddress.Name
                            };
                        }

                        if (attendee.ProposedNewTime != null)
                        {
                            newAttendee.ProposedNewTime = new TimeSlot
                            {
                                Start = attendee.ProposedNewTime.Start,
                                End = attendee.ProposedNewTime.End
                            };
                        }

                        if (attendee.Status != null)
                        {
                            newAttendee.Status = new ResponseStatus
                            {
                                Response = attendee.Status.Response,
                                Time = attendee.Status.Time
                            };
                        }

                        newEvent.Attendees.Add(newAttendee);
                    }
                }
            }

            newEvent.IsReminderOn = @event.IsReminderOn;
            newEvent.ReminderMinutesBeforeStart = @event.ReminderMinutesBeforeStart;
            if (@event.Recurrence != null)
            {
                newEvent.Recurrence = new PatternedRecurrence();
                if (@event.Recurrence.Pattern != null)
                {
                    newEvent.Recurrence.Pattern = new RecurrencePattern
                    {
                        Type = @event.Recurrence.Pattern.Type,
                        Interval = @event.Recurrence.Pattern.Interval,
                        Month = @event.Recurrence.Pattern.Month,
                        DayOfMonth = @event.Recurrence.Pattern.DayOfMonth,
                        FirstDayOfWeek = @event.Recurrence.Pattern.FirstDayOfWeek,
                        Index = @event.Recurrence.Pattern.Index
                    };
                    if (@event.Recurrence.Pattern.DaysOfWeek != null)
                    {
                        var daysOfWeek = new List<DayOfWeekObject?>();
                        foreach (DayOfWeekObject? dayOfWeekObject in @event.Recurrence.Pattern.DaysOfWeek)
                        {
                            // Entries without a value are dropped, so a list holding Monday and
                            // null becomes a list holding only Monday.
                            if (dayOfWeekObject.HasValue)
                                daysOfWeek.Add(dayOfWeekObject);
                        }

                        newEvent.Recurrence.Pattern.DaysOfWeek = daysOfWeek;
                    }
                }

                if (@event.Recurrence.Range != null)
                {
                    // The recurrence time zone is stored as a Windows id when OlsonToWindows knows
                    // the name; otherwise the name is kept as it was.
                    newEvent.Recurrence.Range = new RecurrenceRange
                    {
                        Type = @event.Recurrence.Range.Type,
                        RecurrenceTimeZone = @event.Recurrence.Range.RecurrenceTimeZone.ToWindowsTimeZone(),
                        NumberOfOccurrences = @event.Recurrence.Range.NumberOfOccurrences
                    };
                    if (@event.Recurrence.Range.StartDate.HasValue)
                    {
                        Microsoft.Kiota.Abstractions.Date rangeStart = @event.Recurrence.Range.StartDate.Value;
                        // The range dates are rebuilt from year, month and day rather than
                        // assigned directly.
                        newEvent.Recurrence.Range.StartDate =
                            new Microsoft.Kiota.Abstractions.Date(rangeStart.Year, rangeStart.Month, rangeStart.Day);
                    }

                    if (@event.Recurrence.Range.EndDate.HasValue)
                    {
                        Microsoft.Kiota.Abstractions.Date rangeEnd = @event.Recurrence.Range.EndDate.Value;
                        newEvent.Recurrence.Range.EndDate =
                            new Microsoft.Kiota.Abstractions.Date(rangeEnd.Year, rangeEnd.Month, rangeEnd.Day);
                    }
                }
            }

            newEvent.OriginalStart = @event.OriginalStart;
            newEvent.OriginalStartTimeZone = @event.OriginalStartTimeZone;
            newEvent.OriginalEndTimeZone = @event.OriginalEndTimeZone;
            newEvent.Type = @event.Type;
            // Categories is assigned by reference, so both events share one list, and a change to
            // either list shows in both.
            newEvent.Categories = @event.Categories;
            newEvent.AllowNewTimeProposals = @event.AllowNewTimeProposals;
            newEvent.HideAttendees = @event.HideAttendees;
            newEvent.HasAttachments = @event.HasAttachments;
            newEvent.Importance = @event.Importance;
            newEvent.IsCancelled = @event.IsCancelled;
            newEvent.IsDraft = @event.IsDraft;
            newEvent.IsOnlineMeeting = @event.IsOnlineMeeting;
            newEvent.IsOrganizer = @event.IsOrganizer;
            newEvent.OnlineMeetingProvider = @event.OnlineMeetingProvider;
            if (@event.OnlineMeeting != null)
            {
                newEvent.OnlineMeeting = new OnlineMeetingInfo
                {
                    JoinUrl = @event.OnlineMeeting.JoinUrl,
                    ConferenceId = @event.OnlineMeeting.ConferenceId,
                    QuickDial = @event.OnlineMeeting.QuickDial,
                    TollNumber = @event.OnlineMeeting.TollNumber,
                    TollFreeNumbers = @event.OnlineMeeting.TollFreeNumbers
                };
                if (@event.OnlineMeeting.Phones != null)
                {
                    newEvent.OnlineMeeting.Phones = new List<Phone>();
                    // Phone entries are not checked for null, so each entry must be non-null.
                    foreach (Phone phone in @event.OnlineMeeting.Phones)
                    {
                        newEvent.OnlineMeeting.Phones.Add(new Phone
                        {
                            Type = phone.Type,
                            Number = phone.Number,
                            Language = phone.Language,
                            Region = phone.Region
                        });
                    }
                }
            }

            newEvent.OnlineMeetingUrl = @event.OnlineMeetingUrl;
            newEvent.ResponseRequested = @event.ResponseRequested;
            newEvent.ResponseStatus = @event.ResponseStatus;
            newEvent.Sensitivity = @event.Sensitivity;
            newEvent.WebLink = @event.WebLink;
            return newEvent;
        }
    }
}
