using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
    using Calendar = PELDEBEX.ServerCluster.Module.Calendar;

    public class CalendarHeaderSyncService : ICalendarHeaderSyncService
    {
        private readonly ILogger _logger;
        private readonly ICalendarDao _dao;

        public CalendarHeaderSyncService(ICalendarDao calendarDao)
        {
            _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            _dao = calendarDao;
        }

        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public IList<JalneLixCalendarHeader> LoadAllHeaders(Guid userId, DateTime modifiedAfter)
        {
            var query = _dao.GetQuery()
                .Where(c => c.OwnerId == userId && c.Timestamp >= modifiedAfter)
                .OrderBy(c => c.Timestamp)
                .Select(c => new Calendar
                {
                    Id = c.Id,
                    UID = c.UID,
                    RecurrenceType = c.RecurrenceType,
                    OriginalDate = c.OriginalDate,
                    Timestamp = c.Timestamp,
                    IsRemoved = c.IsRemoved
                });

            IList<JalneLixCalendarHeader> result = new List<JalneLixCalendarHeader>();
            foreach (Calendar info in query)
            {
                string uid;
                switch ((RecurrenceType)info.RecurrenceType)
                {
                    case RecurrenceType.ChangedOccurrence:
                    case RecurrenceType.Occurrence:
                        uid = $"{info.UID}@{info.OriginalDate}";
                        break;
                    default:
                        uid = info.UID;
                        break;
                }

                JalneLixCalendarHeader header = new JalneLixCalendarHeader
                {
                    Id = info.Id,
                    Timestamp = info.Timestamp,
                    IsRemoved = info.IsRemoved,
                    UId = uid
                };
                result.Add(header);
            }
            return result;
        }

        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public IList<JalneLixCalendarHeader> LoadAllHeadersWithoutExceptions(Guid userId, DateTime modifiedAfter)
        {
            // First we fetch all the calendar events.
            var simpleQuery = _dao.GetQuery()
                .Where(c => c.OwnerId == userId && c.Timestamp >= modifiedAfter)
                .Select(c => new { c.Id, c.UID, c.Timestamp, c.IsRemoved, c.RecurrenceType, c.RecurrenceId});
            
            // Because initially calendar exception events don't have IDs we keep a dictionary to
            // correlate every main event ID to its apropiate dto object. Later when processing
            // excetions we store the timestamps to update them if needed.
            IDictionary<Guid, JalneLixCalendarHeader> mainEvents = new Dictionary<Guid, JalneLixCalendarHeader>();
            IList<JalneLixCalendarHeader> headers = new List<JalneLixCalendarHeader>();
            IDictionary<Guid, DateTime> exceptionTimestamps = new Dictionary<Guid, DateTime>();

            foreach (var record in simpleQuery)
            {
                // We add main recurrences and main events directly to the list
                if (record.RecurrenceType == (int)RecurrenceType.Pattern || record.RecurrenceType == (int)RecurrenceType.Normal)
                {
                    JalneLixCalendarHeader header = new JalneLixCalendarHeader
                    {
                        Id = record.Id,
                        UId = record.UID,
                        Timestamp = record.Timestamp,
                        IsRemoved = record.IsRemoved
                    };
                    headers.Add(header);
                    
                    // We store primary calendar events on the main events dictionary
                    if (record.RecurrenceId != Guid.Empty)
                    {
                        mainEvents.Add(record.RecurrenceId, header);
                    }
                }
                else
                {
                    // This is a calendar exception for another calendar event.
                    if (!exceptionTimestamps.TryGetValue(record.RecurrenceId, out DateTime exceptionTimestamp) ||
                        record.Timestamp > exceptionTimestamp)
                    {
                        // If we've already read an exception with a greater date for that event
                        // we don't need to store it again.
                        exceptionTimestamps[record.RecurrenceId] = record.Timestamp;
                    }
                }
            }
            
            // The following query fetches the recurrence ids of the calendar exceptions modified
            // in the sync window. Used later to load the series events they belong to.
            var subQuery = _dao.GetQuery()
                .Where(c => c.OwnerId == userId && c.Timestamp >= modifiedAfter &&
                            (c.RecurrenceType == (int)RecurrenceType.ChangedOccurrence ||
                             c.RecurrenceType == (int)RecurrenceType.Occurrence))
                .Select(c => c.RecurrenceId);
            
            // Here we select all the calendar series events that have modified exceptions
            var returnedSeriesEvents = _dao.GetQuery()
                .Where(c => c.OwnerId == userId && 
                    c.RecurrenceType == (int)RecurrenceType.Pattern && subQuery.Contains(c.RecurrenceId))
                .Select(c =>  new { c.Id, c.UID, c.IsRemoved, c.Timestamp, c.RecurrenceId});

            foreach (var record in returnedSeriesEvents)
            {
                if (!mainEvents.ContainsKey(record.RecurrenceId))
                {
                    // This calendar series event was not returned by the first query
                    JalneLixCalendarHeader header = new JalneLixCalendarHeader
                    {
                        Id = record.Id,
                        UId = record.UID,
                        Timestamp = record.Timestamp,
                        IsRemoved = record.IsRemoved
                    };
                    headers.Add(header);
                    mainEvents.Add(record.RecurrenceId, header);
                }
            }
            
            // Here we update the timestamps of the returned calendar events, and check
            // that all exceptions have their corresponding main event also returned.
            foreach (KeyValuePair<Guid, DateTime> pair in exceptionTimestamps)
            {
                if (!mainEvents.ContainsKey(pair.Key))
                {
                    _logger.LogWarning("Main event with Id {} doesn't exist, but it has exceptions. Maybe it's outside of the sync window? It will not be transmitted", pair.Key);
                    continue;
                }
                JalneLixCalendarHeader mainEvent = mainEvents[pair.Key];
                if (pair.Value > mainEvent.Timestamp)
                {
                    mainEvent.Timestamp = pair.Value;
                }
            }
            
            return headers.OrderBy(e => e.Timestamp).ToList();
        }
    }
}
