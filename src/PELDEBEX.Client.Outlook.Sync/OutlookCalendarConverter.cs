/*
 * Converts calendar entries in both directions between the server's CalendarLong model and the
 * OutlookCalendar wrapper used during sync. Initialize must run first. It stores the Outlook sync
 * config, whose UserId the inbound path uses to stamp owners and to look up participants. It also
 * loads the category list into a static cache that every instance shares. The two public entry
 * points check their input, create a blank target when none is given, and pass work to paired
 * private converters. Those converters copy plain fields; map busy status, categories, reminders
 * and meeting state; and translate recurrence patterns with their exceptions through the
 * recurrence's TimeZoneInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Client.Outlook;
using PELDEBEX.Client.Framework.Business;
using FrameworkDayOfWeek = PELDEBEX.ServerCluster.Calendar.DayOfWeek;

namespace PELDEBEX.Client.Outlook.Sync
{
    /// <summary>
    /// Provides conversion capabilities between an JalneLix Calendar and an Outlook Calendar
    /// </summary>
    public class OutlookCalendarConverter : IOutlookCalendarConverter
    {
        #region class variables and constructor

        /// <summary>
        /// Created from the injected factory in the constructor and used for error logging in the
        /// public entry points and the category conversions.
        /// </summary>
        private readonly ILogger _logger;
        private readonly ICalendarCategoryService _calendarCategoryService;
        private readonly IContactService _contactService;
        private readonly IUserService _userService;
        private readonly IEmailAddressService _emailAddressService;
        private readonly ICalendarService _calendarService;

        /// <summary>
        /// Static, so each call to Initialize on any instance replaces the category cache for all
        /// instances. Both label conversions read it, and it starts as an empty list.
        /// </summary>
        private static IEnumerable<CalendarCategory> _calCategories = new List<CalendarCategory>();
        /// <summary>
        /// Holds the config given to Initialize, or null if that config isn't an OutlookSyncConfig.
        /// The inbound conversion reads UserId from it, so it must be set before that conversion
        /// runs.
        /// </summary>
        private OutlookSyncConfig _syncConfig;

        public OutlookCalendarConverter(ILoggerFactory loggerFactory, ICalendarCategoryService calendarCategoryService, IContactService contactService, IUserService userService, IEmailAddressService emailAddressService, ICalendarService calendarService)
        {
            _calendarCategoryService = calendarCategoryService;
            _contactService = contactService;
            _userService = userService;
            _emailAddressService = emailAddressService;
            _calendarService = calendarService;
            _logger = loggerFactory.CreateLogger<OutlookCalendarConverter>();
        }
        
        #endregion
        #region IOutlookCalendarConverter Members
        /// <summary>
        /// Must be called before converting. It captures the sync config and refreshes the shared
        /// category cache from the category service.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
            // A plain cast would throw on a non-Outlook config, but `as` stores null instead, with
            // no error raised here.
            _syncConfig = syncConfig as OutlookSyncConfig;

            try
            {
                // If reading categories fails for any reason, the cache falls back to an empty
                // list. Category strings then map to Guid.Empty, and labels map to an empty
                // string.
                _calCategories = _calendarCategoryService.ReadAll();
            }
            catch
            {
                _calCategories = new List<CalendarCategory>();
            }
        }

        /// <summary>
        /// Builds or updates a server calendar from an Outlook entry. When jalneLixEntity is null
        /// or has no Entity, a new CalendarLong is created and returned; otherwise the given one is
        /// filled in place.
        /// </summary>
        public OutlookSyncJalneLixCalendar ConvertExternalToJalneLix(SyncConfig syncConfig, OutlookSyncCalendar externalEntity,
            OutlookSyncJalneLixCalendar jalneLixEntity = null)
        {
            // Both a null external entity and one whose Entry is null are rejected with a logged
            // ApplicationException.
            if (externalEntity?.Entry == null)
            {
                string errorMessage = "Error in ConvertExternalToJalneLix: Outlook Calendar passed is null";

                _logger.LogError("{ClassName} {ErrorMessage}", GetType().Name, errorMessage);
                throw new ApplicationException(errorMessage);
            }

            // A fresh calendar is owned and created by the config's user with a UTC timestamp. The
            // converter later overwrites CreatedOn from Outlook's CreationTime and the owner
            // fields from _syncConfig.
            if (jalneLixEntity?.Entity == null)
            {
                Guid currentJalneLixUserId = syncConfig.UserId;
                
                // Create default Dto objects, and save them into the state object

                var jalneLixCalendar = new CalendarLong
                {
                    Calendar = new ServerCluster.Calendar.Calendar
                    {
                        OwnerId = currentJalneLixUserId,
                        CreatedOn = DateTime.UtcNow,
                        CreatedBy = currentJalneLixUserId
                    }
                };

                jalneLixEntity = new OutlookSyncJalneLixCalendar() { Entity = jalneLixCalendar };
            }

            PELDEBEX.Client.Outlook.OutlookCalendar outlookCalendar = externalEntity.OutlookCalendar;
            CalendarLong jalneLixCalendar2 = jalneLixEntity.Entity;
            
            // Passes true so the recurrence pattern and its exceptions are converted as well. The
            // entity's FilesByFileId map is used to resolve the body file id.
            if (!ConvertFromOutlookCalendarToJalneLixCalendar(outlookCalendar, jalneLixCalendar2, true, externalEntity.FilesByFileId))
            {
                throw new ApplicationException("Error in ConvertExternalToJalneLix: Error converting outlook calendar");
            }

            return jalneLixEntity;
        }

        /// <summary>
        /// Builds or updates an Outlook entry from a server calendar. A new OutlookCalendar is
        /// created when externalEntity or its Entry is null.
        /// </summary>
        public OutlookSyncCalendar ConvertJalneLixToExternal(SyncConfig syncConfig, OutlookSyncJalneLixCalendar jalneLixEntity,
            OutlookSyncCalendar externalEntity = null)
        {
            // Only the type of the config is checked here. A non-Outlook config throws an
            // ArgumentException with no message.
            if (syncConfig as OutlookSyncConfig == null)
                throw new ArgumentException();

            if (jalneLixEntity?.Entity?.Calendar == null)
            {
                string errorMessage = "Error in ConvertJalneLixToExternal: JalneLix calendar passed is null";

                _logger.LogError("{ClassName} {ErrorMessage}", GetType().Name, errorMessage);
                throw new ApplicationException(errorMessage);
            }

            if (externalEntity?.Entry == null)
            {
                var calendar = new OutlookCalendar();

                externalEntity = new OutlookSyncCalendar() { Entry = calendar };
            }

            // The sync entity is passed along so body file ids for the series and its exceptions
            // can be registered in its FilesByFileId map.
            bool success = ConvertFromJalneLixCalendarToOutlookCalendar(jalneLixEntity.Entity, externalEntity.OutlookCalendar, externalEntity);
            if (!success)
            {
                throw new ApplicationException("Error in ConvertExternalToJalneLix: Error converting outlook calendar");
            }

            return externalEntity;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Copies server fields onto an Outlook calendar. Existing Outlook values are overwritten,
        /// including the recurrence and reminder state.
        /// </summary>
        internal bool ConvertFromJalneLixCalendarToOutlookCalendar(CalendarLong calendarLong,
                                                                  OutlookCalendar outlookCalendar,
                                                                  OutlookSyncCalendar outlookSyncCalendar)
        {
            outlookCalendar.AllDayEvent = calendarLong.Calendar.AllDay;
            outlookCalendar.Subject = calendarLong.Calendar.Subject;
            outlookCalendar.Location = calendarLong.Calendar.Location;
            outlookCalendar.Start = calendarLong.Calendar.StartTime;
            outlookCalendar.End = calendarLong.Calendar.EndTime;

            // A TempLoc body is registered in the map under its own value as key. The Outlook side
            // then refers to it by the same id.
            if (calendarLong.TempLoc != null)
            {
                outlookSyncCalendar.FilesByFileId[calendarLong.TempLoc] = calendarLong.TempLoc;
                outlookCalendar.BodyFileId = calendarLong.TempLoc;
            }
            else
            {
                outlookCalendar.BodyFileId = null;
            }

            // A label id that isn't in the cached categories yields an empty category string.
            outlookCalendar.Categories = ConvertJalneLixLabelToCategory(calendarLong.Calendar.VisualLabelId);
            outlookCalendar.BusyStatus = ConvertJalneLixVisualLabelToOutlookBusyStatus(calendarLong.Calendar.VisualStatusId);

            // Recurrence is set before meeting status. SetOutlookMeetingStatus reads only calendar
            // type, organizer and participants, so this order has no data dependency.
            ConvertJalneLixRecurrenceToOutlookRecurrencePattern(calendarLong, outlookCalendar, outlookSyncCalendar);
            ConvertJalneLixReminderToOutlookReminder(calendarLong, outlookCalendar);
            SetOutlookMeetingStatus(calendarLong, outlookCalendar);

            // Every path shown returns true, so failures reach the caller as exceptions rather
            // than as false.
            return true;
        }

        /// <summary>
        /// Writes the server recurrence into the RecurrencePattern object already attached to
        /// outlookCalendar. This method doesn't create one, so the pattern must exist whenever
        /// Recurrence is non-null.
        /// </summary>
        internal void ConvertJalneLixRecurrenceToOutlookRecurrencePattern(CalendarLong calendarLong,
                                                                         OutlookCalendar outlookCalendar,
                                                                         OutlookSyncCalendar outlookSyncCalendar)
        {
            // A non-recurring calendar clears both the flag and the pattern reference.
            if (calendarLong.Recurrence == null)
            {
                outlookCalendar.IsRecurring = false;
                outlookCalendar.RecurrencePattern = null;
                return;
            }

            outlookCalendar.IsRecurring = true;

            OutlookRecurrencePattern outlookPattern = outlookCalendar.RecurrencePattern;
            Recurrence jalneLixRecurrence = calendarLong.Recurrence;

            outlookPattern.TimeZoneInfoId = jalneLixRecurrence.TimeZoneInfoId;
            // Periodicity becomes Outlook's Interval; for example, every 2 weeks gives Interval 2.
            outlookPattern.Interval = jalneLixRecurrence.Periodicity;

            // The DayOfWeek enum is cast straight to an int mask, so its numeric values are used
            // unchanged as Outlook's mask. A frequency outside these four leaves RecurrenceType as
            // it was.
            if (jalneLixRecurrence.RecurrenceFrequency == RecurrenceFrequency.Daily)
            {
                outlookPattern.RecurrenceType = OutlookRecurrenceType.olRecursDaily;
                outlookPattern.DayOfWeekMask = (int)jalneLixRecurrence.DayOfWeek;
            }
            else if (jalneLixRecurrence.RecurrenceFrequency == RecurrenceFrequency.Weekly)
            {
                outlookPattern.RecurrenceType = OutlookRecurrenceType.olRecursWeekly;
                outlookPattern.DayOfWeekMask = (int)jalneLixRecurrence.DayOfWeek;
            }
            else if (jalneLixRecurrence.RecurrenceFrequency == RecurrenceFrequency.Monthly)
            {
                // WeekOfMonth Zero means a fixed day of the month (for example, the 15th). Any
                // other value means an nth-weekday rule whose Instance is the enum's number, for
                // example Second gives Instance 2.
                outlookPattern.RecurrenceType = jalneLixRecurrence.WeekOfMonth == WeekOfMonth.Zero
                                              ? OutlookRecurrenceType.olRecursMonthly
                                              : OutlookRecurrenceType.olRecursMonthNth;
                outlookPattern.DayOfMonth = Convert.ToInt32(jalneLixRecurrence.DayOfMonth);
                outlookPattern.DayOfWeekMask = (int)jalneLixRecurrence.DayOfWeek;
                if (jalneLixRecurrence.WeekOfMonth != WeekOfMonth.Zero)
                {
                    outlookPattern.Instance = (int)jalneLixRecurrence.WeekOfMonth;
                }
            }
            else if (jalneLixRecurrence.RecurrenceFrequency == RecurrenceFrequency.Yearly)
            {
                outlookPattern.RecurrenceType = jalneLixRecurrence.WeekOfMonth == WeekOfMonth.Zero
                                              ? OutlookRecurrenceType.olRecursYearly
                                              : OutlookRecurrenceType.olRecursYearNth;
                outlookPattern.DayOfMonth = Convert.ToInt32(jalneLixRecurrence.DayOfMonth);
                outlookPattern.DayOfWeekMask = (int)jalneLixRecurrence.DayOfWeek;
                // Yearly rules also carry MonthOfYear, along with the same day-of-month or
                // nth-weekday split as monthly rules.
                outlookPattern.MonthOfYear = jalneLixRecurrence.MonthOfYear;
                if (jalneLixRecurrence.WeekOfMonth != WeekOfMonth.Zero)
                {
                    outlookPattern.Instance = (int)jalneLixRecurrence.WeekOfMonth;
                }
            }

            // FindSystemTimeZoneById throws if the stored id is null or unknown on this machine.
            // No pattern dates are set in that case.
            TimeZoneInfo timeZone = TimeZoneInfo.FindSystemTimeZoneById(jalneLixRecurrence.TimeZoneInfoId);

            if (jalneLixRecurrence.AllDay)
            {
                // we want to keep the time associated with the dates for allday events because we need to send the
                //appointment to the appropriate date on the server side
                outlookPattern.PatternStartDate = jalneLixRecurrence.StartTime;
            }
            else
            {
                // For timed events, the UTC start is moved into the series zone and only its date
                // is kept. For example, 23:30 UTC in a UTC+2 zone is 01:30 local, so the pattern
                // starts on the next day.
                var offsetPatternDate = TimeZoneInfo.ConvertTimeFromUtc(jalneLixRecurrence.StartTime, timeZone);
                outlookPattern.PatternStartDate = offsetPatternDate.Date;
            }

            // Each range sets a matching end kind. A range outside these three leaves the end kind
            // and dates untouched.
            if (jalneLixRecurrence.Range == RecurrenceRange.NoEndDate)
            {
                outlookPattern.NoEndDate = true;
                outlookPattern.PatternEndKind = OutlookRecurrenceEndKind.rekNoEndDate;
            }
            else if (jalneLixRecurrence.Range == RecurrenceRange.EndDate)
            {
                if (jalneLixRecurrence.AllDay)
                {
                    // As with the start, all-day end times keep their time part, while timed ends
                    // are reduced to the local date in the series zone.
                    outlookPattern.PatternEndDate = jalneLixRecurrence.EndTime;
                }
                else
                {
                    var offsetPatternDate = TimeZoneInfo.ConvertTimeFromUtc(jalneLixRecurrence.EndTime, timeZone);
                    outlookPattern.PatternEndDate = offsetPatternDate.Date;
                }
                outlookPattern.PatternEndKind = OutlookRecurrenceEndKind.rekEndByDate;
            }
            else if (jalneLixRecurrence.Range == RecurrenceRange.SeriesLength)
            {
                // The occurrence count is converted to int for Outlook's Occurrences.
                outlookPattern.Occurrences = Convert.ToInt32(jalneLixRecurrence.OccurrenceCount);
                outlookPattern.PatternEndKind = OutlookRecurrenceEndKind.rekEndAfterOccurrences;
            }

            // The exceptions list is always replaced, so stale Outlook exceptions never survive a
            // conversion.
            outlookPattern.Exceptions = new List<OutlookException>();

            foreach (RecurrenceException jalneLixException in jalneLixRecurrence.RecurrenceExceptions)
            {
                var exception = new OutlookException
                {    
                    OccurenceIndex = jalneLixRecurrence.GetRecurrenceIndex(jalneLixException.OriginalDate),
                };

                // A deleted occurrence keeps its original date exactly as stored and carries no
                // item details.
                if (jalneLixException.Deleted)
                {
                    exception.Deleted = true;
                    exception.OriginalDate = jalneLixException.OriginalDate;
                    outlookPattern.Exceptions.Add(exception);
                }
                else
                {
                    // The exception's original date plus the series' local start time gives the
                    // occurrence's start in the series zone. For example, day D plus 08:30 local
                    // becomes UTC and then this machine's local clock.
                    var offsetStartTime = TimeZoneInfo.ConvertTimeFromUtc(jalneLixRecurrence.StartTime, timeZone);
                    var utcExceptionTime = TimeZoneInfo.ConvertTimeToUtc(jalneLixException.OriginalDate + offsetStartTime.TimeOfDay, timeZone);

                    // ToLocalTime uses the zone of the machine running the sync, not the series
                    // zone.
                    var exceptionTime = utcExceptionTime.ToLocalTime();
                    exception.OriginalDate = exceptionTime;
                    // Fields are copied onto exception.Item, which this code assumes the
                    // OutlookException constructor provides.
                    exception.Item.AllDayEvent = jalneLixException.CalendarLong.Calendar.AllDay;
                    exception.Item.Subject = jalneLixException.CalendarLong.Calendar.Subject;
                    exception.Item.Location = jalneLixException.CalendarLong.Calendar.Location;
                    exception.Item.Start = jalneLixException.CalendarLong.Calendar.StartTime;
                    exception.Item.End = jalneLixException.CalendarLong.Calendar.EndTime;
                    // A body is exported only when a body binary id is set. A TempLoc already
                    // present is preferred over downloading the file from the server.
                    if (jalneLixException.CalendarLong.Calendar.BodyBinaryFileId != Guid.Empty)
                    {
                        string exceptionFileId = jalneLixException.CalendarLong.TempLoc ?? ServerProvider.Server.CalendarDB.DownloadCalendarFile(jalneLixException.CalendarLong.Calendar.BodyBinaryFileId);
                        // A download that returns null leaves the exception without a body. A
                        // successful one is registered in FilesByFileId under its own id.
                        if (exceptionFileId != null)
                        {
                            outlookSyncCalendar.FilesByFileId[exceptionFileId] = exceptionFileId;
                            exception.Item.BodyFileId = exceptionFileId;
                        }
                        else
                        {
                            exception.Item.BodyFileId = null;
                        }
                    }
                    else
                    {
                        exception.Item.BodyFileId = null;
                    }

                    outlookPattern.Exceptions.Add(exception);
                }
            }
        }
        
        #endregion
        #region private methods
        /// <summary>
        /// Only the first reminder of Display type is exported, as minutes before start. With none,
        /// ReminderSet stays false.
        /// </summary>
        private void ConvertJalneLixReminderToOutlookReminder(CalendarLong calendarLong, PELDEBEX.Client.Outlook.OutlookCalendar outlookCalendar)
        {
            outlookCalendar.ReminderSet = false;
            if (calendarLong.Reminders != null && calendarLong.Reminders.Count > 0)
            {
                foreach (var reminder in calendarLong.Reminders)
                {
                    if (reminder.ReminderType == ServerCluster.Entity.ReminderType.Display)
                    {
                        outlookCalendar.ReminderSet = true;
                        outlookCalendar.ReminderMinutesBeforeStart = Convert.ToInt32(reminder.TimeBeforeStart);
                        break;
                    }
                }
            }
        }

        #region support methods

        /// <summary>
        /// Numeric visual status to Outlook busy status: 0 busy, 1 free, 2 out of office, 3
        /// tentative. Any other number falls back to busy. The inbound switch uses the same numbers
        /// in reverse.
        /// </summary>
        private PELDEBEX.Client.Outlook.OutlookBusyStatus ConvertJalneLixVisualLabelToOutlookBusyStatus(int visualStatus)
        {
            switch (visualStatus)
            {
                case 0: return OutlookBusyStatus.olBusy;
                case 1: return OutlookBusyStatus.olFree;
                case 2: return OutlookBusyStatus.olOutOfOffice;
                case 3: return OutlookBusyStatus.olTentative;
                default: return OutlookBusyStatus.olBusy;
            }
        }

        /// <summary>
        /// A mask of 0 is read as EveryDay. Any other value is cast unchanged to the framework
        /// enum.
        /// </summary>
        private FrameworkDayOfWeek ConvertWeekDaysToDayOfWeek(int weekdays)
        {
            FrameworkDayOfWeek dow;
            if (weekdays == 0)
            {
                dow = FrameworkDayOfWeek.EveryDay;
            }
            else
            {
                dow = (FrameworkDayOfWeek)weekdays;
            }
            return dow;
        }

        /// <summary>
        /// Outlook's Instance 0 to 5 maps to Zero through Last. Any other value throws, which
        /// aborts the inbound recurrence conversion.
        /// </summary>
        private WeekOfMonth ConvertInstanceToWeekOfMonth(int instance)
        {
            switch (instance)
            {
                case 0: return WeekOfMonth.Zero;
                case 1: return WeekOfMonth.First;
                case 2: return WeekOfMonth.Second;
                case 3: return WeekOfMonth.Third;
                case 4: return WeekOfMonth.Fourth;
                case 5: return WeekOfMonth.Last;
                default: throw new ArgumentOutOfRangeException("Invalid instance");
            }
        }

        /// <summary>
        /// Each Outlook end kind has exactly one range. An unknown kind throws.
        /// </summary>
        private RecurrenceRange ConvertEndKindToRecurrenceRange(OutlookRecurrenceEndKind endKind)
        {
            switch (endKind)
            {
                case OutlookRecurrenceEndKind.rekNoEndDate: return RecurrenceRange.NoEndDate;
                case OutlookRecurrenceEndKind.rekEndAfterOccurrences: return RecurrenceRange.SeriesLength;
                case OutlookRecurrenceEndKind.rekEndByDate: return RecurrenceRange.EndDate;
                default: throw new ArgumentOutOfRangeException("Unrecognized recurrence type");
            }
        }

        /// <summary>
        /// Both monthly kinds collapse to Monthly and both yearly kinds to Yearly. The nth-weekday
        /// distinction survives only through WeekOfMonth.
        /// </summary>
        private RecurrenceFrequency ConvertRecurTypeToRecurrenceFrequency(OutlookRecurrenceType RecurType)
        {
            switch (RecurType)
            {
                case OutlookRecurrenceType.olRecursDaily: return RecurrenceFrequency.Daily;
                case OutlookRecurrenceType.olRecursWeekly: return RecurrenceFrequency.Weekly;
                case OutlookRecurrenceType.olRecursMonthly:
                case OutlookRecurrenceType.olRecursMonthNth: return RecurrenceFrequency.Monthly;
                case OutlookRecurrenceType.olRecursYearly:
                case OutlookRecurrenceType.olRecursYearNth: return RecurrenceFrequency.Yearly;
                default: throw new ArgumentOutOfRangeException("Unrecognized recurrence type");
            };
        }

        #region label conversions

        /// <summary>
        /// Retrieves the JalneLix Calendar VisualLabelId matching the first known category
        /// in an Outlook CSV category string
        /// </summary>
        /// <param name="categoryString">Comma separated Outlook categories</param>
        private Guid ConvertCategoryToJalneLixLabel(string categoryString)
        {
            Guid label = Guid.Empty;

            if (string.IsNullOrEmpty(categoryString))
            {
                return label;
            }

            try
            {
                // Entries are compared as split, without trimming. For "Red,Blue", "Red" is tried
                // against every cached name before "Blue" is tried.
                var categories = categoryString.Split(',');
                foreach (string category in categories)
                {
                    foreach (var cat in _calCategories)
                    {
                        // Names match ignoring case with ordinal comparison. The first match in
                        // cache order wins for that entry.
                        if (string.Compare(cat.Name, category, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            label = cat.Id;
                            break;
                        }
                    }

                    // Stops at the first category entry that matched, so later categories in the
                    // string are ignored.
                    if (label != Guid.Empty) break;
                }
            }
            catch (Exception ex)
            {
                // On error, the label found so far, if any, is still returned.
                _logger.LogError(ex, "Error converting categories from Outlook");
            }


            return label;
        }

        /// <summary>
        /// Retrieves the category name, based on the JalneLix Calendar's Visual Label Id
        /// </summary>
        private string ConvertJalneLixLabelToCategory(Guid visualLabelId)
        {
            string category = string.Empty;

            try
            {
                // FirstOrDefault returns null when no cached category has this id, leaving the
                // empty string.
                CalendarCategory foundCategory = _calCategories.FirstOrDefault(m => m.Id == visualLabelId);
                if (foundCategory != null)
                {
                    category = foundCategory.Name;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error converting categories from JalneLix");
            }

            return category;
        }

        #endregion label conversions
        #endregion

        #region private methods
        /// <summary>
        /// Fills a server calendar from an Outlook calendar. With getRecurrenceInfo false, it skips
        /// the recurrence step; that is how exception items reuse this method without recursing
        /// into series data.
        /// </summary>
        private bool ConvertFromOutlookCalendarToJalneLixCalendar(PELDEBEX.Client.Outlook.OutlookCalendar outlookCalendar,
                                                                 CalendarLong calendarLong,
                                                                 bool getRecurrenceInfo,
                                                                 IDictionary<string, string> filesByFileId)
        {
            var currentCalendar = calendarLong.Calendar;
            // The Outlook entry id becomes UID and the global appointment id becomes OutlookUID.
            // The privacy flag always comes from the calendar service default, not from Outlook.
            calendarLong.Calendar.UID = outlookCalendar.Id.EntryId;
            calendarLong.Calendar.OutlookUID = outlookCalendar.GlobalAppointmentID;
            calendarLong.Calendar.IsPELDEBEXMeeting = false;
            calendarLong.Calendar.IsPrivate = _calendarService.AppointmentsPrivateByDefault;

            // Any existing reminders are replaced: either by a single Display reminder using
            // Outlook's minutes, or by an empty array.
            if (outlookCalendar.ReminderSet)
            {
                calendarLong.Reminders = new[]
                {
                    new Reminder
                    {
                        TimeBeforeStart = outlookCalendar.ReminderMinutesBeforeStart,
                        ReminderType = ServerCluster.Entity.ReminderType.Display,
                        CalendarId = calendarLong.Calendar.Id
                    }
                };
            }
            else
            {
                calendarLong.Reminders = Array.Empty<Reminder>();
            }

            string senderEmail;

            currentCalendar.AllDay = outlookCalendar.AllDayEvent;
            // The switch has no default, so an unrecognised busy status leaves VisualStatusId as
            // it was.
            switch (outlookCalendar.BusyStatus)
            {
                case OutlookBusyStatus.olOutOfOffice:
                    calendarLong.Calendar.VisualStatusId = 2;
                    break;
                case OutlookBusyStatus.olBusy:
                    calendarLong.Calendar.VisualStatusId = 0;
                    break;
                case OutlookBusyStatus.olTentative:
                    calendarLong.Calendar.VisualStatusId = 3;
                    break;
                case OutlookBusyStatus.olFree:
                    calendarLong.Calendar.VisualStatusId = 1;
                    break;
            }
            calendarLong.Calendar.VisualLabelId = ConvertCategoryToJalneLixLabel(outlookCalendar.Categories);
            currentCalendar.Subject = outlookCalendar.Subject;
            currentCalendar.Location = outlookCalendar.Location;
            // The calendar type chosen here from meeting status is reassigned later from the
            // participant count.
            currentCalendar.CalendarType = outlookCalendar.MeetingStatus == OutlookMeetingStatus.olNonMeeting
                                         ? CalendarType.Appointment
                                         : CalendarType.Meeting;
            currentCalendar.StartTime = outlookCalendar.Start;
            currentCalendar.EndTime = outlookCalendar.End;
            // CreatedOn is taken from Outlook, replacing the UTC timestamp set when a new calendar
            // was created.
            currentCalendar.CreatedOn = outlookCalendar.CreationTime;

            // A sender address containing "DELETED" (ordinal, case-sensitive) is kept as the
            // organizer. Any other non-empty sender is replaced by Outlook's Organizer value, and
            // an empty sender also falls back to Organizer.
            var outlookSenderEmail = outlookCalendar.SenderEmailAddress ?? String.Empty;
            if (!string.IsNullOrEmpty(outlookSenderEmail))
            {
                if (outlookSenderEmail.IndexOf("DELETED", StringComparison.Ordinal) > -1)
                {
                    senderEmail = outlookCalendar.SenderEmailAddress;
                }
                else
                {
                    senderEmail = outlookCalendar.Organizer;
                }
                currentCalendar.Organizer = senderEmail;
            }
            else
            {
                currentCalendar.Organizer = outlookCalendar.Organizer;
            }

            var lstParticipants = new List<Participant>();
            // Recipients are read only for meetings, so an appointment always ends up with an
            // empty participant array.
            if (outlookCalendar.MeetingStatus != OutlookMeetingStatus.olNonMeeting)
            {
                foreach (var r in outlookCalendar.Recipients)
                {
                    var participant = new Participant();
                    {
                        string email = r.Address;
                        participant.Email = email;
                        participant.Name = r.Name;
                        // Outlook responses map to statuses: accepted to Accept, none or organized
                        // to NotAcknowledged, tentative to Maybe, declined to Decline, not
                        // responded to Action. Any other response leaves Status at its default.
                        if (r.MeetingResponseStatus == OutlookResponseStatus.olResponseAccepted)
                        {
                            participant.Status = ParticipantStatus.Accept;
                        }
                        else if (r.MeetingResponseStatus == OutlookResponseStatus.olResponseNone ||
                                 r.MeetingResponseStatus == OutlookResponseStatus.olResponseOrganized)
                        {
                            participant.Status = ParticipantStatus.NotAcknowledged;
                        }
                        else if (r.MeetingResponseStatus == OutlookResponseStatus.olResponseTentative)
                        {
                            participant.Status = ParticipantStatus.Maybe;
                        }
                        else if (r.MeetingResponseStatus == OutlookResponseStatus.olResponseDeclined)
                        {
                            participant.Status = ParticipantStatus.Decline;
                        }
                        else if (r.MeetingResponseStatus == OutlookResponseStatus.olResponseNotResponded)
                        {
                            participant.Status = ParticipantStatus.Action;
                        }
                        else if (r.MeetingResponseStatus == OutlookResponseStatus.olResponseNone)
                        {
                            participant.Status = ParticipantStatus.NotAcknowledged;
                        }
                    }

                    lstParticipants.Add(participant);
                }
            }
            currentCalendar.Participants = lstParticipants.ToArray();

            // An Outlook meeting status outside these four leaves MeetingStatus as it was.
            if (outlookCalendar.MeetingStatus == OutlookMeetingStatus.olNonMeeting)
            {
                currentCalendar.MeetingStatus = MeetingStatus.None;
            }
            else if (outlookCalendar.MeetingStatus == OutlookMeetingStatus.olMeetingReceived)
            {
                currentCalendar.MeetingStatus = MeetingStatus.Received;
            }
            else if (outlookCalendar.MeetingStatus == OutlookMeetingStatus.olMeetingCanceled)
            {
                currentCalendar.MeetingStatus = MeetingStatus.Canceled;
            }
            else if (outlookCalendar.MeetingStatus == OutlookMeetingStatus.olMeeting)
            {
                currentCalendar.MeetingStatus = MeetingStatus.Sent;
            }

            // This assignment decides the final type: a meeting with no recipients is stored as an
            // Appointment, and any participant makes it a Meeting.
            calendarLong.Calendar.CalendarType = calendarLong.Calendar.Participants.Length == 0
                                               ? CalendarType.Appointment
                                               : CalendarType.Meeting;

            // The user's own system contact is the entity for the body upload and for the first
            // item relation.
            var systemContactId = _contactService.GetOwnedSystemContactId();
            var entity = new Entity(EntityType.Contact, systemContactId);

            if (!string.IsNullOrWhiteSpace(outlookCalendar.BodyFileId))
            {
                // Outlook's body id is resolved through the sync map. A missing key or a blank
                // mapped value clears TempLoc.
                if (filesByFileId.TryGetValue(outlookCalendar.BodyFileId, out var actualBodyFileId) &&
                    !string.IsNullOrWhiteSpace(actualBodyFileId))
                {
                    calendarLong.TempLoc = actualBodyFileId;
                }
                else
                {
                    calendarLong.TempLoc = null;
                }
            }
            else
            {
                calendarLong.TempLoc = null;
            }

            // An upload request is attached only when a body file was resolved. When there is
            // none, FileUploadArgs is not reset here.
            if (calendarLong.TempLoc != null)
            {
                var fileUploadArgs =
                    new FileUploadArgs(entity, BinaryFileUploadType.CalendarBody, calendarLong.TempLoc);
                calendarLong.FileUploadArgs = fileUploadArgs;
            }

            //Item relations
            var itemRelationList = new List<ItemRelation>();
            // The relation list always starts with the system contact. It uses Guid.Empty as the
            // item id.
            var itemRelation = new ItemRelation(entity.EntityType, entity.Id, ItemType.Calendar, Guid.Empty);
            itemRelationList.Add(itemRelation);

            foreach (var printpart in calendarLong.Calendar.Participants)
            {
                // Each participant email is resolved against the sync user's address book. Unknown
                // addresses and matches equal to the system contact add no relation.
                var partEntity = _emailAddressService.GetEntityFromEmailAddress(_syncConfig.UserId, printpart.Email);
                if (partEntity != null && partEntity != entity)
                {
                    var itemRelationP = new ItemRelation(partEntity.EntityType, partEntity.Id, ItemType.Calendar, Guid.Empty);
                    itemRelationList.Add(itemRelationP);
                }
            }

            calendarLong.ItemRelations = itemRelationList.ToArray();
            calendarLong.Calendar.CreatedBy = _syncConfig.UserId;
            calendarLong.Calendar.ModifiedBy = _syncConfig.UserId;

            // Creator, modifier and owner are all set to the sync user, replacing any earlier
            // values.
            calendarLong.Calendar.OwnerId = _syncConfig.UserId;

            if (getRecurrenceInfo)
                ConvertOutlookRecurrencePatternToJalneLixRecurrence(outlookCalendar, calendarLong, filesByFileId);

            return true;
        }

        /// <summary>
        /// Translates an Outlook recurrence pattern and its exceptions into the server Recurrence.
        /// An existing Recurrence is updated in place.
        /// </summary>
        internal void ConvertOutlookRecurrencePatternToJalneLixRecurrence(PELDEBEX.Client.Outlook.OutlookCalendar outlookCalendar,
                                                                         CalendarLong calendarLong,
                                                                         IDictionary<string, string> filesByFileId)
        {
            // For a non-recurring item, only RecurrenceType is set. Any existing Recurrence object
            // is left attached.
            if (outlookCalendar.IsRecurring == false)
            {
                calendarLong.Calendar.RecurrenceType = RecurrenceType.NonRecurring;
                return;
            }

            calendarLong.Calendar.RecurrenceType = RecurrenceType.InSeries;

            if (calendarLong.Recurrence == null)
            {
                // The exceptions list is created only for a new Recurrence. A reused Recurrence
                // must already have one, because it is cleared below.
                calendarLong.Recurrence = new Recurrence();
                if (calendarLong.Recurrence.RecurrenceExceptions == null)
                    calendarLong.Recurrence.RecurrenceExceptions = new List<RecurrenceException>();
            }

            OutlookRecurrencePattern outlookPattern = outlookCalendar.RecurrencePattern;
            Recurrence jalneLixRecurrence = calendarLong.Recurrence;

            // Unknown recurrence types, instances and end kinds throw inside these helpers, so a
            // partly updated Recurrence may remain.
            jalneLixRecurrence.RecurrenceFrequency = ConvertRecurTypeToRecurrenceFrequency(outlookPattern.RecurrenceType);
            jalneLixRecurrence.DayOfMonth = outlookPattern.DayOfMonth;
            jalneLixRecurrence.DayOfWeek = ConvertWeekDaysToDayOfWeek(outlookPattern.DayOfWeekMask);
            jalneLixRecurrence.WeekOfMonth = ConvertInstanceToWeekOfMonth(outlookPattern.Instance);
            jalneLixRecurrence.Periodicity = outlookPattern.Interval;
            jalneLixRecurrence.MonthOfYear = outlookPattern.MonthOfYear;
            jalneLixRecurrence.Range = ConvertEndKindToRecurrenceRange(outlookPattern.PatternEndKind);
            jalneLixRecurrence.OccurrenceCount = outlookPattern.Occurrences;
            jalneLixRecurrence.AllDay = outlookCalendar.AllDayEvent;

            DateTime patternStartDate = outlookPattern.PatternStartDate;
            DateTime patternEndDate = outlookPattern.PatternEndDate;
            // The Outlook pattern's zone id must name a zone known to this machine, or
            // FindSystemTimeZoneById throws.
            TimeZoneInfo timeZone = TimeZoneInfo.FindSystemTimeZoneById(outlookPattern.TimeZoneInfoId);

            if (jalneLixRecurrence.AllDay)
            {
                // All-day series keep Outlook's pattern dates as they are. The zone id is filled
                // in only when none is stored yet.
                jalneLixRecurrence.StartTime = patternStartDate;
                jalneLixRecurrence.EndTime = patternEndDate;

                if (jalneLixRecurrence.TimeZoneInfoId == null)
                    jalneLixRecurrence.TimeZoneInfoId = timeZone.Id;
            }
            else
            {
                // Outlook Start is treated as UTC. Its local time of day in the pattern zone is
                // added to the pattern start date, then converted back to UTC. For example, start
                // 07:00 UTC in UTC+2 is 09:00, so pattern day D becomes D 09:00 local, which is D
                // 07:00 UTC.
                DateTime offsetStartTime = TimeZoneInfo.ConvertTimeFromUtc(outlookCalendar.Start, timeZone);
                DateTime offsetEndTime = TimeZoneInfo.ConvertTimeFromUtc(outlookCalendar.End, timeZone);
                jalneLixRecurrence.StartTime = TimeZoneInfo.ConvertTimeToUtc(patternStartDate + offsetStartTime.TimeOfDay, timeZone);
                jalneLixRecurrence.EndTime = TimeZoneInfo.ConvertTimeToUtc(patternEndDate + offsetEndTime.TimeOfDay, timeZone);

                jalneLixRecurrence.TimeZoneInfoId = timeZone.Id;
            }
            // Previous exceptions are discarded and rebuilt from Outlook. A null Outlook list
            // yields no exceptions.
            IList<OutlookException> exceptions = outlookPattern.Exceptions ?? new List<OutlookException>();
            jalneLixRecurrence.RecurrenceExceptions.Clear();
            foreach (OutlookException exception in exceptions)
            {
                var jalneLixException = new RecurrenceException();
                Guid currentJalneLixUserId = _syncConfig.UserId;
                // Each exception gets its own new calendar owned by the sync user, and it is added
                // to the series before its fields are filled.
                jalneLixException.CalendarLong = new CalendarLong
                {
                    Calendar = new ServerCluster.Calendar.Calendar
                    {
                        OwnerId = currentJalneLixUserId,
                        CreatedOn = DateTime.UtcNow,
                        CreatedBy = currentJalneLixUserId
                    }  
                };
                jalneLixRecurrence.RecurrenceExceptions.Add(jalneLixException);
                // Deleted occurrences are marked OutOfSeries, and edited ones
                // OutOfSeriesException.
                jalneLixException.CalendarLong.Calendar.RecurrenceType = exception.Deleted ? RecurrenceType.OutOfSeries: RecurrenceType.OutOfSeriesException;
                jalneLixException.Deleted = exception.Deleted;

                // Deleted and all-day exceptions keep Outlook's original date as given. Timed ones
                // are reduced to the date in the pattern zone.
                if (outlookCalendar.AllDayEvent || exception.Deleted)
                {
                    jalneLixException.OriginalDate = exception.OriginalDate;
                }
                else
                {
                    var offsetExceptionTime = TimeZoneInfo.ConvertTimeFromUtc(exception.OriginalDate.ToUniversalTime(), timeZone);
                    jalneLixException.OriginalDate = offsetExceptionTime.Date;
                }

                // The exception calendar records the same original date as the exception entry.
                jalneLixException.CalendarLong.Calendar.OriginalDate = jalneLixException.OriginalDate;
                if (exception.Item != null)
                {

                    // An exception with its own item is converted with the full inbound logic but
                    // without recurrence. That conversion overwrites the owner fields, CreatedOn,
                    // privacy, reminders, participants and relations from the item.
                    ConvertFromOutlookCalendarToJalneLixCalendar(exception.Item, jalneLixException.CalendarLong, false, filesByFileId);
                }
                else
                {
                    // Without an item, the exception copies subject, type, all-day flag,
                    // Outlook-meeting flag and privacy from the series calendar.
                    jalneLixException.CalendarLong.Calendar.Subject = calendarLong.Calendar.Subject;
                    jalneLixException.CalendarLong.Calendar.CalendarType = calendarLong.Calendar.CalendarType;
                    jalneLixException.CalendarLong.Calendar.AllDay = calendarLong.Calendar.AllDay;

                    if (calendarLong.Calendar.AllDay)
                    {
                        jalneLixException.CalendarLong.Calendar.StartTime = jalneLixException.OriginalDate;
                        // An all-day exception spans exactly one day from its original date. For
                        // example, day D gives D to D+1.
                        jalneLixException.CalendarLong.Calendar.EndTime = jalneLixException.OriginalDate.AddDays(1);
                    }
                    else
                    {
                        
                        // The series' local start and end times of day are placed on the
                        // exception's date in the pattern zone, then converted to UTC.
                        var exceptionStartDate = TimeZoneInfo.ConvertTimeFromUtc(calendarLong.Calendar.StartTime, timeZone);
                        var exceptionStartTime = TimeZoneInfo.ConvertTimeToUtc(jalneLixException.OriginalDate + exceptionStartDate.TimeOfDay, timeZone);
                        var exceptionEndDate = TimeZoneInfo.ConvertTimeFromUtc(calendarLong.Calendar.EndTime, timeZone);
                        var exceptionEndTime = TimeZoneInfo.ConvertTimeToUtc(jalneLixException.OriginalDate + exceptionEndDate.TimeOfDay, timeZone);
                        jalneLixException.CalendarLong.Calendar.StartTime = exceptionStartTime;
                        jalneLixException.CalendarLong.Calendar.EndTime = exceptionEndTime;
                    }
                    jalneLixException.CalendarLong.Calendar.IsPELDEBEXMeeting = calendarLong.Calendar.IsPELDEBEXMeeting;
                    jalneLixException.CalendarLong.Calendar.IsPrivate = calendarLong.Calendar.IsPrivate;
                }
                // Links the exception calendar to the series by the recurrence's current Id.
                jalneLixException.CalendarLong.Calendar.RecurrenceId = jalneLixRecurrence.Id;
            }
        }
        #endregion

        /// <summary>
        /// Marks the Outlook Calendar Appointment as a Meeting and, when the current user is
        /// the organizer, copies the participants as recipients
        /// </summary>
        private void SetOutlookMeetingStatus(CalendarLong calendarLong, OutlookCalendar outlookCalendar)
        {
            // Only meetings are changed. For appointments, MeetingStatus and Recipients on the
            // Outlook side stay as they were.
            if (calendarLong.Calendar.CalendarType == CalendarType.Meeting)
            {
                // The organizer is compared against every address the current user has.
                var senderEmail = _userService.GetCurrentUserAddressList().Select(ea => ea.Address).ToList();
                if (IsMatchingOrganizer(calendarLong.Calendar.Organizer, senderEmail))
                {
                    outlookCalendar.MeetingStatus = OutlookMeetingStatus.olMeeting;
                    // When the user organizes the meeting, the Outlook recipients are rebuilt from
                    // the participants, carrying only email addresses.
                    outlookCalendar.Recipients.Clear();
                    foreach (var recipient in calendarLong.Calendar.Participants)
                    {
                        var addedRecipient = new OutlookRecipient()
                        {
                            Address = recipient.Email,
                        };
                        outlookCalendar.Recipients.Add(addedRecipient);
                    }
                }
                else
                {
                    // Meetings organized by others are marked as received meetings, which the inbound
                    // conversion reads back as Received; their client recipients are left untouched.
                    outlookCalendar.MeetingStatus = OutlookMeetingStatus.olMeetingReceived;
                }
            }
        }

        /// <summary>
        /// Accepts a string that represents an organizer's email address and the current user's email addresses.
        /// Determines if a match is made between these two paramenters.
        /// </summary>
        private bool IsMatchingOrganizer(string organizer, IEnumerable<string> recordedEmails)
        {
            // A null or empty organizer never matches.
            if (string.IsNullOrEmpty(organizer))
            {
                return false;
            }

            foreach (var email in recordedEmails)
            {
                // Addresses match ignoring case with ordinal comparison, and the first match ends
                // the search.
                if (string.Compare(email, organizer, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion private methods
    }
}
