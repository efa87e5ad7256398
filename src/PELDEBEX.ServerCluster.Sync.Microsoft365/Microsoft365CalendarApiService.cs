/*
 * Wraps Microsoft Graph calendar calls for the account behind a token id: get, delete, create and
 * update single events, and list event headers, recurring instances and changed occurrences. Every
 * public method first builds a Graph client for the token, then calls the signed-in user's events
 * or calendars. LoadAllOccurrences is the main composed path: it splits a series' expected dates
 * into pages, asks Graph per page for exception instances and for the dates of all instances, then
 * adds a cancelled placeholder for each expected date Graph did not return.
 */
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Kiota.Abstractions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365 {
    public class Microsoft365CalendarApiService : Microsoft365ApiService, IMicrosoft365CalendarApiService {
        public Microsoft365CalendarApiService(IMicrosoft365AccountTokenProviderFactory microsoft365AccountTokenProviderFactory,
            IMicrosoft365TokenRefreshService microsoft365TokenRefreshService)
            : base(microsoft365AccountTokenProviderFactory, microsoft365TokenRefreshService) {
        }

        public async Task<Event> Get(Guid tokenId, string id) {
            var graphClient = await CreateGraphServiceClient(tokenId);
            return await graphClient
                .Me
                .Events[id]
                .GetAsync(configuration =>
                    {
                        configuration.QueryParameters.Expand = new[] { "singleValueExtendedProperties" }; //加载自定义字段
                    });
        }

        /// <summary>
        /// Deletes by event id alone, so it reaches the event in whichever of the user's calendars
        /// it sits.
        /// </summary>
        public async Task Delete(Guid tokenId, string id) {
            var graphClient = await CreateGraphServiceClient(tokenId);
            await graphClient
                .Me
                .Events[id]
                .DeleteAsync();
        }

        /// <summary>
        /// Requests only id and lastModifiedDateTime with the largest page size, then passes that
        /// first page to LoadAll and returns its Data as the full list.
        /// </summary>
        public async Task<IList<Event>> LoadAllHeaders(Guid tokenId, string calendarId) {
            var graphClient = await CreateGraphServiceClient(tokenId);
            var objs = await graphClient
                .Me
                .Calendars[calendarId]
                .Events
                .GetAsync(LoadAllHeadersRequestConfig);

            var result = await graphClient.LoadAll<Event, EventCollectionResponse>(objs);
            return result.Data;
        }
        /// <summary>
        /// Returns only instances of the series whose type is exception, within the window start to
        /// end, in one request of up to 1000 items; no further pages are followed here.
        /// </summary>
        public virtual async Task<IList<Event>> LoadAllChangedOccurrences(Guid tokenId, string seriesMasterId, DateTime start, DateTime end) {
            var graphClient = await CreateGraphServiceClient(tokenId);

            var selectedFields = new[] {
                    nameof(Event.Start),
                    nameof(Event.End),
                    nameof(Event.Subject),
                    nameof(Event.Body),

                    nameof(Event.ICalUId), //必须有
                    nameof(Event.HasAttachments), //必须有
                    nameof(Event.Attendees), //必须有
                    nameof(Event.LastModifiedDateTime), //必须有
                    nameof(Event.OriginalStart),

                    nameof(Event.SeriesMasterId),
                    nameof(Event.Type),
                    nameof(Event.TransactionId),
                    nameof(Event.Start),
                    nameof(Event.End),
                    "SingleValueExtendedProperties" };

            var result = await graphClient
                .Me
                .Events[seriesMasterId]
                .Instances
                .GetAsync(configuration =>
                    {
                        configuration.QueryParameters.Top = 1000;
                        // Times are sent with seven zero fractional digits and no offset; callers
                        // pass UTC values.
                        configuration.QueryParameters.StartDateTime = start.ToString("yyyy-MM-ddTHH:mm:ss.0000000", CultureInfo.InvariantCulture);
                        configuration.QueryParameters.EndDateTime = end.ToString("yyyy-MM-ddTHH:mm:ss.0000000", CultureInfo.InvariantCulture);
                        configuration.QueryParameters.Filter = "type eq 'exception'";

                        configuration.QueryParameters.Select = selectedFields;
                    });

            return result.Value;
        }
        /// <summary>
        /// Finds one instance of the series by its original start date, which is read as a clock
        /// time in the recurrence time zone (a Windows zone id); returns null when Graph returns no
        /// instances.
        /// </summary>
        public async Task<Event> GetOccurrence(Guid tokenId, string seriesMasterId, string recurrenceTimeZone, DateTime originalStartDate) {
            var graphClient = await CreateGraphServiceClient(tokenId);
            var selectedFields = new[] {
                    nameof(Event.ICalUId), //必须有
                    nameof(Event.HasAttachments), //必须有
                    nameof(Event.Attendees), //必须有
                    nameof(Event.LastModifiedDateTime), //必须有
                    nameof(Event.OriginalStart), //必须有
                    nameof(Event.OriginalStartTimeZone), //必须有

                    nameof(Event.Subject),
                    nameof(Event.Type),
                    nameof(Event.SeriesMasterId),
                    nameof(Event.Start),
                    nameof(Event.End),
                    nameof(Event.Body),
                    "SingleValueExtendedProperties"
                    };

            var timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(recurrenceTimeZone);
            // Example: a midnight original start in a UTC+8 zone becomes 16:00 UTC on the previous
            // day, so the window runs from 16:01 UTC to 16:00 UTC the next day.
            var startDateTime = TimeZoneInfo.ConvertTimeToUtc(originalStartDate, timeZoneInfo);
            var endDateTime = startDateTime.AddDays(1);
            // The start moves one minute later only after the end has been taken from the
            // unshifted value, so the window spans one day less a minute.
            startDateTime = startDateTime.AddMinutes(1);

            var result = await graphClient
                .Me
                .Events[seriesMasterId]
                .Instances
                .GetAsync(configuration =>
                    {
                        configuration.QueryParameters.Top = 1;
                        configuration.QueryParameters.StartDateTime = startDateTime.ToString("yyyy-MM-ddTHH:mm:ss.0000000", CultureInfo.InvariantCulture);
                        configuration.QueryParameters.EndDateTime = endDateTime.ToString("yyyy-MM-ddTHH:mm:ss.0000000", CultureInfo.InvariantCulture);
                        configuration.QueryParameters.Select = selectedFields;
                    });

            // The null-conditional check covers both a missing Value and an empty list.
            if (result.Value?.Count > 0)
                return result.Value[0];
            else
                return null;
        }

        private void LoadAllHeadersRequestConfig(RequestConfiguration<Microsoft.Graph.Me.Calendars.Item.Events.EventsRequestBuilder.EventsRequestBuilderGetQueryParameters> configuration) {
            configuration.QueryParameters.Top = MaxPageSize;
            configuration.QueryParameters.Select = new[] { "id", "lastModifiedDateTime" };
        }

        /// <summary>
        /// Creates the event in the given calendar and returns Graph's copy of it.
        /// </summary>
        public async Task<Event> Save(Guid tokenId, string calendarId, Event @event) {
            var graphClient = await CreateGraphServiceClient(tokenId);
            return await graphClient
                .Me
                .Calendars[calendarId]
                .Events
                .PostAsync(@event);
        }
        /// <summary>
        /// The event must carry its Id, which selects the event to patch.
        /// </summary>
        public async Task<Event> Update(Guid tokenId, Event @event) {
            var graphClient = await CreateGraphServiceClient(tokenId);
            return await graphClient
                .Me
                .Events[@event.Id]
                .PatchAsync(@event);
        }

        /// <summary>
        /// Returns the original start of every instance in the window, sorted ascending; an
        /// instance without OriginalStart yields DateTime.MinValue. LoadAllOccurrences treats these
        /// values as UTC.
        /// </summary>
        public virtual async Task<IList<DateTime>> LoadAllOccurrenceDates(Guid tokenId, string seriesMasterId, DateTime start, DateTime end) {
            var graphClient = await CreateGraphServiceClient(tokenId);

            var result = await graphClient.Me.Events[seriesMasterId].Instances.GetAsync(
                configuration =>
                {
                    configuration.QueryParameters.Top = 1000;
                    configuration.QueryParameters.StartDateTime = start.ToString("yyyy-MM-ddTHH:mm:ss.0000000", CultureInfo.InvariantCulture);
                    configuration.QueryParameters.EndDateTime = end.ToString("yyyy-MM-ddTHH:mm:ss.0000000", CultureInfo.InvariantCulture);
                    configuration.QueryParameters.Select = new[] { nameof(Event.OriginalStart) };
                });

            return result.Value
                .Select(e =>
                {
                    return e.OriginalStart?.DateTime ?? DateTime.MinValue;
                })
                .OrderBy(e => e)
                .ToList();
        }

        /// <summary>
        /// Returns the series' exception instances plus a cancelled placeholder for each expected
        /// date that Graph did not return. It returns an empty list when the event has no
        /// recurrence.
        /// </summary>
        public async Task<IList<Event>> LoadAllOccurrences(Guid tokenId, Event seriesMaster, int pageSize = 1000) {
            var result = new List<Event>();

            if (seriesMaster.Recurrence == null)
                return result;

            var seriesMasterId = seriesMaster.Id;
            var timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(seriesMaster.Recurrence.Range.RecurrenceTimeZone.ToWindowsTimeZone());

            var occurrenceDates = seriesMaster.GetOccurrenceDates(); //所有(包含exception)
            var loadedOccurrenceDateList = new List<DateTime>();

            // A page holds at most pageSize dates and never spans more than 1826 days from its
            // first date. The gap is measured from the series' first date and applied to every
            // page.
            int real_pageSize = pageSize;

            if (occurrenceDates.Count > 0) {
                var currentOccurrenceDate = occurrenceDates[0];

                for (int i = 1; i < occurrenceDates.Count; i++) {
                    // Example: with 3000 daily dates and pageSize 1000, the loop stops at i = 1001
                    // without finding a long gap, so pages stay at 1000 and pageCount = (3000 +
                    // 999) / 1000 = 3.
                    if (i > pageSize)
                        break;

                    // Example: in a yearly series of 10 dates where the gap first exceeds 1826
                    // days at i = 6, pages hold 6 dates, giving pageCount = (10 + 5) / 6 = 2.
                    if (occurrenceDates[i] - currentOccurrenceDate > TimeSpan.FromDays(1826)) {
                        real_pageSize = i;
                        break;
                    }
                }
            }

            int pageCount = (occurrenceDates.Count + real_pageSize - 1) / real_pageSize;

            for (int currentPage = 0; currentPage < pageCount; currentPage++) {
                // The window runs from one minute after the page's first date to one minute before
                // the end of its last date, both converted from the recurrence zone to UTC.
                var start = TimeZoneInfo.ConvertTimeToUtc(occurrenceDates[currentPage * real_pageSize], timeZoneInfo).AddMinutes(1);

                var end = TimeZoneInfo.ConvertTimeToUtc(occurrenceDates[Math.Min((currentPage + 1) * real_pageSize - 1, occurrenceDates.Count - 1)], timeZoneInfo).AddDays(1);
                end = end.AddMinutes(-1);

                var exceptions = await LoadAllChangedOccurrences(tokenId, seriesMasterId, start, end);
                result.AddRange(exceptions);

                var loadedOccurrenceDates = await LoadAllOccurrenceDates(tokenId, seriesMasterId, start, end);
                // Loaded dates are brought back to the recurrence zone and cut to the date part so
                // they compare directly with the expected dates.
                loadedOccurrenceDateList.AddRange(loadedOccurrenceDates.Select(e => TimeZoneInfo.ConvertTimeFromUtc(e, timeZoneInfo).Date));
            }

            // Equal counts and a matching last date are taken to mean nothing is missing, so only
            // the exceptions are returned.
            if (loadedOccurrenceDateList.Count == occurrenceDates.Count && (occurrenceDates.Count == 0 || loadedOccurrenceDateList[loadedOccurrenceDateList.Count - 1] == occurrenceDates[occurrenceDates.Count - 1]))
                return result;

            // This walk compares the two lists in a single pass and needs both in the same
            // ascending order. An expected date advances the index only when it matches the next
            // loaded date; each unmatched date gets a placeholder.
            int index = 0;
            foreach (var occurrenceDate in occurrenceDates) {
                if (index < loadedOccurrenceDateList.Count) {
                    if (occurrenceDate == loadedOccurrenceDateList[index]) {
                        index++; //移动下一个
                        continue;
                    }
                }

                var normalOccurrence = CreateOccurrence(seriesMaster, occurrenceDate);
                result.Add(normalOccurrence);
            }

            return result;
        }

        private Event CreateOccurrence(Event seriesMaster, DateTime occurrenceDate) {
            var occurrenceDate2 = new Date(occurrenceDate); //把多余的时区信息去掉

            var timeZone = seriesMaster.Recurrence.Range.RecurrenceTimeZone.ToWindowsTimeZone();
            var start = Microsoft365ApiUtils.GetUtcTimeOfCurrentDate(seriesMaster.IsAllDay, seriesMaster.Start, timeZone, occurrenceDate2);
            var end = Microsoft365ApiUtils.GetUtcTimeOfCurrentDate(seriesMaster.IsAllDay, seriesMaster.End, timeZone, occurrenceDate2);

            var timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(timeZone);
            // For all-day series, start is converted from the recurrence zone to UTC; otherwise
            // start is used directly as the UTC original start.
            var originalStart = seriesMaster.IsAllDay.GetValueOrDefault() ? TimeZoneInfo.ConvertTimeToUtc(start, timeZoneInfo) : start;

            var occurrence = seriesMaster.CreateNew();
            occurrence.Start = new DateTimeTimeZone {
                DateTime = start.ToString("yyyy-MM-ddTHH:mm:ss.0000000"),
            };
            occurrence.End = new DateTimeTimeZone {
                DateTime = end.ToString("yyyy-MM-ddTHH:mm:ss.0000000"),
            };
            occurrence.OriginalStart = new DateTimeOffset(originalStart, TimeSpan.Zero);
            occurrence.OriginalStartTimeZone = timeZone;
            // Recurrence is cleared so the copy is a single occurrence, and IsCancelled marks it
            // as an occurrence Graph no longer returns.
            occurrence.Recurrence = null;
            occurrence.IsCancelled = true;

            return occurrence;
        }
    }
}
