/*
 * Keeps a DevExpress scheduler in step with the server's calendar items for whichever user's
 * calendar is being shown, and answers calendar actions and events raised by other modules. Server
 * items (CalendarLong) are turned into scheduler appointments that carry their CalendarLong in the
 * "LongCalendar" custom field, and are indexed by item id, UID and Outlook UID in three
 * dictionaries. Edits made in the scheduler come back through the storage's inserting, changing
 * and deleting events, are converted to CalendarLong and saved by worker objects. The shared
 * _blockChange flag silences those storage handlers while the code itself loads or replaces
 * appointments. The loaded date window lives in _configuration and is widened on demand by loading
 * extra ranges and appending them.
 */
using DevExpress.Utils;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using DevExpress.XtraScheduler.Internal;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PELDEBEX.ServerCluster;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.CustomException;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Mail;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Calendar.Main;
using PELDEBEX.Client.Calendar.Main.Properties;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Calendar.Action;
using PELDEBEX.Client.Framework.Calendar.Action.EventArgs;
using PELDEBEX.Client.Framework.Calendar.Main;
using PELDEBEX.Client.Framework.Calendar.Main.EventArgs;
using PELDEBEX.Client.Framework.Default;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Default.Module;
using PELDEBEX.Client.Framework.Default.Types;
using PELDEBEX.Client.Framework.Library;
using PELDEBEX.Client.Framework.Main.Shell;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.Types;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Library;
using PELDEBEX.Client.Library.EventArgs;
using PELDEBEX.Client.Library.FormLibrary;
using PELDEBEX.Client.Library.ObjectLibrary;
using PELDEBEX.Client.Library.UserControlLibrary;
using PELDEBEX.Client.Library.UserControls;
using PELDEBEX.Library.BaseSchedulerControl;
using PELDEBEX.Library.BaseSchedulerControl.SchedulerViews;
using PELDEBEX.Library.FormLibrary;

namespace PELDEBEX.Client.Calendar.Main
{
    using Calendar = PELDEBEX.ServerCluster.Calendar.Calendar;
    using RecurrenceType = PELDEBEX.ServerCluster.Calendar.RecurrenceType;
    using Reminder = PELDEBEX.ServerCluster.Calendar.Reminder;
    using Event = PELDEBEX.Utils.Mail.Event;

    /// <summary>
    /// Module registered under the storage key; Initialize must run first, because it creates the
    /// control and scheduler storage that nearly every other member reads.
    /// </summary>
    [Module("Calendar.Main.Modules.Storage")]
    public sealed class CalendarStorage : BaseClass, ICalendarStorage
    {
        /// <summary>
        /// One logger per class, named after the declaring type found by reflection.
        /// </summary>
        private static readonly ILogger _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Owner entity for body-file uploads, built once from the owned system contact id and then
        /// reused by UpdateCalendarItemLong and by the new-item branch of ReplyCalendar.
        /// </summary>
        private Entity _fileUploadEntity;

        private CtrlCalendar _control;
        /// <summary>
        /// While true, every scheduler storage handler returns at once, so appointments that the
        /// code adds, removes or rewrites are not echoed back to the server as user edits.
        /// </summary>
        private bool _blockChange;
        /// <summary>
        /// Set only during ReplyCalendar; makes InsertCalendarByAppointment return without saving,
        /// so appointments created for a reply are not inserted a second time.
        /// </summary>
        private bool _isReplying;
        private SchedulerStorage _schedulerStorage;
        /// <summary>
        /// User and time window currently loaded into the scheduler; null until ShowUserCalendar
        /// first runs, and while null no window extension or sync insertion happens.
        /// </summary>
        private IConfiguration _configuration;
        /// <summary>
        /// Categories read from the server at a full load; each has a scheduler label of the same
        /// name, added in the same order, and this list is used to map labels to icons and ids.
        /// </summary>
        private readonly List<CalendarCategory> _calendarCategoryList;

        private static readonly object SyncRoot = new object();
        /// <summary>
        /// Last instance created, whether by the constructor or by InstanceOf.
        /// </summary>
        private static CalendarStorage _instance;

        /// <summary>
        /// Calendar item id to appointment; filled for every loaded appointment, including pattern
        /// exceptions, and used to skip items that are already loaded.
        /// </summary>
        private readonly Dictionary<Guid, Appointment> _itemIdDict;
        /// <summary>
        /// Trimmed UID to appointment; only Normal and Pattern appointments are stored here, so
        /// occurrences of a series never shadow the series itself.
        /// </summary>
        private readonly Dictionary<string, Appointment> _uidDict;
        /// <summary>
        /// Trimmed Outlook UID to appointment, searched by FindCalendarByOutlookUID.
        /// </summary>
        private readonly Dictionary<string, Appointment> _outlookUidDict;

        private Guid _userId;
        /// <summary>
        /// False after a user switch, so ShowFormCalendarUserControl reloads the calendar before
        /// returning the control.
        /// </summary>
        private bool _calendarLoaded;
        /// <summary>
        /// Cached delegate that moves connection-status handling onto the main form's thread.
        /// </summary>
        private EventHandlerInvokerDelegate _showChildFormInvoker;

        /// <summary>
        /// Each construction replaces the shared instance, so InstanceOf returns the most recently
        /// built object.
        /// </summary>
        public CalendarStorage()
        {
            _calendarCategoryList = new List<CalendarCategory>();
            _itemIdDict = new Dictionary<Guid, Appointment>();
            _uidDict = new Dictionary<string, Appointment>();
            _outlookUidDict = new Dictionary<string, Appointment>();
            lock (SyncRoot)
            {
                _instance = this;
            }
        }

        /// <summary>
        /// Returns the shared instance, creating one under the lock when none exists yet.
        /// </summary>
        public static CalendarStorage InstanceOf()
        {
            lock (SyncRoot)
            {
                return _instance ?? (_instance = new CalendarStorage());
            }
        }

        private Guid CurrentUserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// Unsubscribes the item-updated and connection-status events that RegisterHandlers added
        /// to the default module.
        /// </summary>
        protected override void DisposeModule()
        {
            ModuleInfoCollection.DefaultModule.RemoveSupportedEvent(
                EventNames.EVENT_SHOW_ChildFormDisplayLists,
                OnCalendarItemsUpdated);
            ModuleInfoCollection.DefaultModule.RemoveSupportedEvent(
                EventNames.EVENT_CONNECTION_STATUS_CHANGED,
                OnConnectionStatusChanged);
        }

        /// <summary>
        /// The view must exist before the handlers are attached, since InitialiseEventHandlers
        /// subscribes to the storage created by InitialiseCalendarView.
        /// </summary>
        public override void Initialize()
        {
            try
            {
                ModuleInfoCollection.OnModuleInitializing(
                    this,
                    LanguageService.GetString("MAIN_CALENDAR_INFO_INITIALIZING_CTRLCALENDAR"));

                InitialiseCalendarView();
                InitialiseEventHandlers();
                RegisterHandlers();

                base.Initialize();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to initialize module");
                throw;
            }
        }

        private void InitialiseCalendarView()
        {
            _control = new CtrlCalendar();
            _schedulerStorage = _control.SchedulerStorage;
            // Maps the "LongCalendar" custom field, which every conversion in this class reads and
            // writes to link an appointment to its server item.
            _schedulerStorage.Appointments.CustomFieldMappings.Add(
                new AppointmentCustomFieldMapping("LongCalendar", "LongCalendar"));

            // Appointments are shown in the machine's local time zone, matching the ToLocalTime
            // conversions used when loading.
            _control.SchedulerControl.OptionsBehavior.ClientTimeZoneId = TimeZoneInfo.Local.Id;
            // No user is selected yet; SetCalendarUser sets one before ShowUserCalendar loads
            // anything.
            CurrentUserId = Guid.Empty;
        }

        /// <summary>
        /// Wires storage edits to the server-sync handlers, plus the control's file download and
        /// image hooks.
        /// </summary>
        private void InitialiseEventHandlers()
        {
            _schedulerStorage.AppointmentInserting += m_schedulerStorage_AppointmentInserting;
            _schedulerStorage.AppointmentsInserted += m_schedulerStorage_AppointmentsInserted;
            _schedulerStorage.AppointmentChanging += m_schedulerStorage_AppointmentChanging;
            _schedulerStorage.AppointmentsChanged += m_schedulerStorage_AppointmentsChanged;
            _schedulerStorage.AppointmentDeleting += m_schedulerStorage_AppointmentDeleting;
            _schedulerStorage.AppointmentsDeleted += m_schedulerStorage_AppointmentsDeleted;
            _control.SchedulerControl.OnDownloadFile += m_schedulerControl_OnDownloadFile;
            _control.SchedulerControl.InitAppointmentImages += m_schedulerControl1_InitAppointmentImages;
        }

        /// <summary>
        /// Registers the actions other modules invoke by name and subscribes to module-wide events;
        /// each delegate receives the key, sender and event args and may return a result.
        /// </summary>
        public override void RegisterHandlers()
        {
            base.RegisterHandlers();

            AddSupportedAction(ActionNames.ACTION_SET_ReminderOwnerId, SetCalendarUser, true);
            AddSupportedAction(ActionNames.ACTION_GET_CurrentUserId, GetCurrentUserId, true);
            AddSupportedAction(Framework.Main.Calendar.ActionNames.ACTION_CONVERT_From_CalendarToAppointment, LoadAppointment, true);
            AddSupportedAction(ActionNames.ACTION_GET_CurrentUserName, GetCurrentUserName, true);
            AddSupportedAction(ActionNames.ACTION_SHOW_CalendarForUser, ShowUserCalendar, true);
            AddSupportedAction(ActionNames.ACTION_SHOW_FormCalendarUserControl, ShowFormCalendarUserControl, true);
            AddSupportedAction(ActionNames.ACTION_RESPONSE_NewCalendar, NewCalendarReponse, true);
            AddSupportedAction(Framework.Main.Calendar.ActionNames.ACTION_OPEN_Appointment, UpdateAppointment, true);
            AddSupportedAction(ActionNames.ACTION_UPDATE_CalendarItem, UpdateCalendar, true);
            AddSupportedAction(ActionNames.ACTION_SET_UserCalendarData, SetCalendarDataForUser, true);
            AddSupportedAction(ActionNames.ACTION_REMOVE_CalendarItem, RemoveCalendarItemById, true);
            AddSupportedAction(ActionNames.ACTION_SHOW_FetchCalendarAppointments, FetchCalendarAppointments, true);

            ModuleInfoCollection.DefaultModule.AddSupportedEvent(
                EventNames.EVENT_SHOW_ChildFormDisplayLists,
                OnCalendarItemsUpdated, true);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(
                EventNames.EVENT_CONNECTION_STATUS_CHANGED,
                OnConnectionStatusChanged, true);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(EventNames.EVENT_REINITIALIZE_CATEGORY, ReLoadToDoList, false);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(EventNames.EVENT_RECURRENCE_DELETED, ReLoadToDoList, false);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent(EventNames.EVENT_SYNC_CALENDARMESSAGECOLLECTION, SyncEmailItem, true);
        }

        /// <summary>
        /// Saves a newly inserted appointment to the server; if saving throws, a localized warning
        /// is shown and the insert is cancelled in the scheduler.
        /// </summary>
        private void m_schedulerStorage_AppointmentInserting(object sender, PersistentObjectCancelEventArgs e)
        {
            _logger.LogDebug($"{nameof(m_schedulerStorage_AppointmentInserting)}..");

            // Loads and internal replacements add appointments while this flag is set, and those
            // must not be saved again.
            if (_blockChange)
            {
                return;
            }

            try
            {
                InsertCalendarByAppointment((Appointment)e.Object);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error in module");
                PELDEBEXMessageBox.Show(
                    LanguageService.GetString(
                        "SYAA_00089",
                        LanguageService.GetString("ITEM_CATEGORY_CALENDARITEM").ToLower()),
                    LanguageService.GetString("COMMON_PELDEBEX"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                // Cancelling keeps the scheduler from showing an item the server does not have.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Deleting one occurrence of a series reaches the storage as an inserted
        /// DeletedOccurrence; it is saved here as a deleted recurrence exception. Nothing is saved
        /// while offline.
        /// </summary>
        private void m_schedulerStorage_AppointmentsInserted(object sender, PersistentObjectsEventArgs e)
        {
            _logger.LogDebug($"{nameof(m_schedulerStorage_AppointmentsInserted)}..");

            if (_blockChange)
            {
                return;
            }

            if (!Global.Global.IsClientConnected)
            {
                return;
            }

            foreach (Appointment appointment in e.Objects)
            {
                _logger.LogError("App.type :{type} sub: {Subject}", appointment.Type, appointment.Subject);
                if (appointment.Type == AppointmentType.DeletedOccurrence)
                {
                    InsertCalendarByAppointment(appointment, AppointmentType.DeletedOccurrence);
                }
            }
        }

        /// <summary>
        /// Saves an edited appointment. Plain occurrences are skipped because they have no server
        /// record of their own. A changed occurrence whose LongCalendar still has the pattern's id
        /// has never been saved as an exception, so it is inserted; otherwise it is updated.
        /// </summary>
        private void m_schedulerStorage_AppointmentChanging(object sender, PersistentObjectCancelEventArgs e)
        {
            _logger.LogDebug($"{nameof(m_schedulerStorage_AppointmentChanging)}..");

            if (_blockChange)
            {
                return;
            }

            if (!Global.Global.IsClientConnected)
            {
                return;
            }

            var bExist = false;
            try
            {
                var appointment = (Appointment)e.Object;
                if (appointment.Type == AppointmentType.Occurrence)
                {
                    return;
                }

                // Both custom fields are cast without a null check, so a changed occurrence must
                // carry a CalendarLong and belong to a pattern that carries one.
                if (appointment.Type == AppointmentType.ChangedOccurrence)
                {
                    var parentCalendar =
                        (CalendarLong)appointment.CustomFields["LongCalendar"];
                    var parentRecurrenceCalendar =
                        (CalendarLong)appointment.RecurrencePattern.CustomFields["LongCalendar"];

                    // Example: the pattern has id P and the changed occurrence still carries P, so
                    // this is the first change and a new exception record is inserted; if it
                    // carries Q, the exception Q is updated.
                    if (parentCalendar.Calendar.Id == parentRecurrenceCalendar.Calendar.Id)
                    {
                        bExist = true;
                        InsertCalendarByAppointment(appointment);
                    }
                    else
                    {
                        UpdateCalendarByAppointment(appointment);
                    }
                }
                else
                {
                    UpdateCalendarByAppointment(appointment);
                }
            }
            catch (DatabaseException dbEx)
            {
                _logger.LogError(dbEx, "Error updating calendar");
                throw;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error updating calendar");
                // The insert message is chosen when the failure happened while creating a new
                // exception, and the update message otherwise.
                if (bExist)
                {
                    PELDEBEXMessageBox.Show(
                        LanguageService.GetString(
                            "SYAA_00089",
                            LanguageService.GetString("ITEM_CATEGORY_CALENDARITEM").ToLower()),
                        LanguageService.GetString("COMMON_PELDEBEX"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                else
                {
                    PELDEBEXMessageBox.Show(
                        LanguageService.GetString(
                            "SYAA_00052",
                            LanguageService.GetString("ITEM_CATEGORY_CALENDARITEM").ToLower()),
                        LanguageService.GetString("ERROR_ERRORUPDATING_PELDEBEX"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
                e.Cancel = true;
            }
        }

        private void m_schedulerStorage_AppointmentsChanged(object sender, PersistentObjectsEventArgs e)
        {
            _logger.LogDebug($"{nameof(m_schedulerStorage_AppointmentsChanged)}..");

            if (_blockChange)
            {
                return;
            }

            if (!Global.Global.IsClientConnected)
            {
                return;
            }

            foreach (Appointment appointment in e.Objects)
            {
                _logger.LogError("App.type :{type} sub: {Subject}", appointment.Type, appointment.Subject);
                if (appointment.Type == AppointmentType.DeletedOccurrence)
                {
                    InsertCalendarByAppointment(appointment, AppointmentType.DeletedOccurrence);
                }
            }
        }

        /// <summary>
        /// Deletes the appointment on the server after confirmation; a refusal or a failed delete
        /// cancels the removal in the scheduler.
        /// </summary>
        private void m_schedulerStorage_AppointmentDeleting(object sender, PersistentObjectCancelEventArgs e)
        {
            _logger.LogDebug($"{nameof(m_schedulerStorage_AppointmentDeleting)}..");

            if (_blockChange)
            {
                return;
            }

            var appointment = (Appointment)e.Object;
            if (!OnConfirm(appointment))
            {
                e.Cancel = true;
                return;
            }
            try
            {
                DeleteAppointment(appointment);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error in module");
                PELDEBEXMessageBox.Show(
                    LanguageService.GetString(
                        "SYAA_00101",
                        LanguageService.GetString("ITEM_CATEGORY_CALENDARITEM").ToLower()),
                    LanguageService.GetString("ERROR_ERRORDELETING_PELDEBEX"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Only logs the deleted appointments; server removal already happened in the deleting
        /// handler.
        /// </summary>
        private void m_schedulerStorage_AppointmentsDeleted(object sender, PersistentObjectsEventArgs e)
        {
            _logger.LogDebug($"{nameof(m_schedulerStorage_AppointmentsDeleted)}..");

            if (_blockChange)
            {
                return;
            }

            if (!Global.Global.IsClientConnected)
            {
                return;
            }

            foreach (Appointment appointment in e.Objects)
            {
                _logger.LogError("Deleted appointment: {type}: {Subject}", appointment.Type, appointment.Subject);
            }
        }

        /// <summary>
        /// Called when the view needs a range; loads whatever falls outside the loaded window and
        /// appends it. Returns empty args in every case.
        /// </summary>
        private EventArgs FetchCalendarAppointments(string key, object sender, EventArgs e)
        {
            if (!(e is FetchAppointmentsEventArgs args)) return EventArgs.Empty;
            var start = args.Start;
            var end = args.End;

            _logger.LogDebug($"{nameof(FetchCalendarAppointments)}..{start}, {end}");

            if (_blockChange) return EventArgs.Empty;
            if (_configuration == null) return EventArgs.Empty;

            // A user switch rebuilds the configuration for the new user but keeps the current
            // window bounds.
            if (_configuration.UserId != CurrentUserId)
                _configuration = new Configuration(CurrentUserId, "Calendar" + "_" + CurrentUserId.ToString(),
                    _configuration.StartTime, _configuration.EndTime);

            // Example: window starts at day 0, request starts at day -30; the 30-day gap is under
            // 120, so MinMonthInterval months before day 0 are loaded. A request at day -200 loads
            // from day -201 to day 0 instead.
            if (start < _configuration.StartTime)
            {
                if ((_configuration.StartTime - start).TotalDays < 120)
                {
                    ResetAppointments(
                        _configuration.StartTime.AddMonths(-CalendarConfig.InstanceOf().MinMonthInterval),
                        _configuration.StartTime);
                }
                else
                {
                    ResetAppointments(start.AddDays(-1), _configuration.StartTime);
                }
            }
            // Same rule forward: a small gap loads MinMonthInterval months past the window end,
            // and a gap of 120 days or more loads up to one day past the requested end.
            if (end > _configuration.EndTime)
            {
                if ((end - _configuration.EndTime).TotalDays < 120)
                {
                    ResetAppointments(_configuration.EndTime, _configuration.EndTime.AddMonths(CalendarConfig.InstanceOf().MinMonthInterval));
                }
                else
                {
                    ResetAppointments(_configuration.EndTime, end.AddDays(1));
                }
            }

            return EventArgs.Empty;
        }

        /// <summary>
        /// Fills the appointment passed as sender from the supplied CalendarLong, with storage
        /// handlers silenced, and returns it wrapped in ParameterEventArgs.
        /// </summary>
        private EventArgs LoadAppointment(string key, object sender, EventArgs e)
        {
            try
            {
                _blockChange = true;
                var result = (Appointment)sender;
                var convertCalendarToAppointmentEventArgs = (ConvertCalendarToAppointmentEventArgs)e;
                UpdateAppointmentWithLongCalendar(result, convertCalendarToAppointmentEventArgs.CalendarLong);
                return new ParameterEventArgs<Appointment>(result);
            }
            finally
            {
                _blockChange = false;
            }
        }

        /// <summary>
        /// Adds the category icon for an appointment, finding the category whose name equals the
        /// appointment label's display name; labels without a matching category get no image.
        /// </summary>
        private void m_schedulerControl1_InitAppointmentImages(object sender, AppointmentImagesEventArgs e)
        {
            var labelName = _schedulerStorage.Appointments.Labels.GetById(e.Appointment.LabelKey).DisplayName;
            var category = _calendarCategoryList.FirstOrDefault(c => c.Name == labelName);
            if (category != null)
            {
                var image = ControlIconList.GetCalendarCategoryIconsImage(category.IconIndex);
                // The icon is copied into a new Bitmap before being handed to the scheduler.
                e.ImageInfoList.Add(new AppointmentImageInfo { Image = new Bitmap(image) });
            }
        }

        /// <summary>
        /// Downloads the item's body file and records its local path in TempLoc.
        /// </summary>
        private void m_schedulerControl_OnDownloadFile(object sender, CalendarLong calendarLong)
        {
            calendarLong.TempLoc = CommonLib.InstanceOf().DownloadCalendarItem(calendarLong.Calendar.BodyBinaryFileId);
        }

        private void InsertCalendarByAppointment(Appointment appointment)
        {
            InsertCalendarByAppointment(appointment, appointment.Type);
        }

        /// <summary>
        /// Converts an appointment to a CalendarLong, saves it as a meeting or an appointment, then
        /// adds it to the upcoming list and the lookups.
        /// </summary>
        private void InsertCalendarByAppointment(Appointment appointment, AppointmentType appointmentType)
        {
            if (_isReplying)
            {
                return;
            }

            // The control's meeting-request flag is read and reset at once, so it applies to this
            // one insert only.
            var isMeetingRequest = _control.IfMeetingRequest;
            _control.IfMeetingRequest = false;

            var longCalendar = ConvertCalendarFromAppointment(appointment, appointmentType);
            // Items without a UID get a fresh GUID string, so every saved item can be found by
            // UID.
            if (longCalendar.Calendar.UID == null)
            {
                longCalendar.Calendar.UID = string.Format("{0}", Guid.NewGuid());
            }

            if (isMeetingRequest)
            {
                longCalendar.Calendar.CalendarType = CalendarType.Meeting;
                if (longCalendar.ItemRelations != null)
                {
                    longCalendar.Calendar.Participants = GetParticipants(longCalendar.ItemRelations);
                }
            }
            else
            {
                longCalendar.Calendar.CalendarType = CalendarType.Appointment;
            }

            // The insert worker runs the save; the invitation flag comes from the control.
            new InsertWorker().Run(new InsertCalEventArgs(longCalendar, _control.SendInvitation), true, true, Global.Global.FrmMain);

            // Reminders are tied to the calendar id after the worker has run, so they take
            // whatever id the calendar carries at that point.
            if (longCalendar.Reminders != null)
            {
                foreach (var reminder in longCalendar.Reminders)
                {
                    reminder.CalendarId = longCalendar.Calendar.Id;
                }
            }

            _control.InsertUpcomingList(longCalendar);
            AddToLookup(longCalendar.Calendar.Id, longCalendar.Calendar.UID, longCalendar.Calendar.OutlookUID, appointment);
        }

        /// <summary>
        /// Builds the participant list from item relations. Users are resolved through their
        /// contact records; groups are skipped; other entities are gathered once each and added
        /// only when they have a default email address.
        /// </summary>
        private Participant[] GetParticipants(IEnumerable<ItemRelation> itemRelations)
        {
            var participants = new List<Participant>();
            var entities = new List<Entity>();
            foreach (var relation in itemRelations)
            {
                if (relation.LeftType == EntityType.User)
                {
                    var contactId = ServerProvider.Server.ContactDB.ReadContactIdFromUserId(CurrentUserId, relation.LeftId);
                    var contact = ContactDB.ContactFromContactId(contactId);
                    participants.Add(new Participant(
                        contact.EmailAddress,
                        string.Format(LanguageService.GetString("COMMON_FULLNAME_FORMAT"), contact.FirstName, contact.LastName),
                        ParticipantStatus.Action));
                }
                else if (relation.LeftType != EntityType.Group)
                {
                    // Distinct entities are collected first, so an entity related more than once
                    // yields one participant.
                    var entity = new Entity(relation.LeftType, relation.LeftId);
                    if (!entities.Contains(entity))
                    {
                        entities.Add(entity);
                    }
                }
            }

            for (var i = 0; i < entities.Count; i++)
            {
                var entity = entities[i];
                var emailAddress = EmailAddressDB.ReadDefault(entity);
                if (emailAddress != null)
                {
                    var entityItem = CommonDB.GetEntityItem(entity);
                    string name = null;
                    // With no entity item the name comes from the contact record for contacts and
                    // stays null for other types.
                    if (entityItem == null)
                    {
                        if (entity.EntityType == EntityType.Contact)
                        {
                            name = ContactDB.ContactFromContactId(entity.Id).ToString();
                        }
                    }
                    else
                    {
                        name = entityItem.Name;
                    }

                    participants.Add(new Participant(emailAddress.Email, name, ParticipantStatus.Action));
                }
            }

            return participants.ToArray();
        }

        /// <summary>
        /// Converts an edited appointment and saves it through the update worker; a meeting request
        /// also refreshes participants and marks the item as a meeting.
        /// </summary>
        private void UpdateCalendarByAppointment(Appointment appointment)
        {
            var longCalendar = ConvertCalendarFromAppointment(appointment);
            if (longCalendar == null || longCalendar.Calendar == null)
            {
                return;
            }

            if (_control.IfMeetingRequest && longCalendar.ItemRelations != null)
            {
                longCalendar.Calendar.Participants = GetParticipants(longCalendar.ItemRelations);
                longCalendar.Calendar.CalendarType = CalendarType.Meeting;
            }

            var worker = new UpdateWorker();
            try
            {
                worker.Run(new UpdateCalendarEventArgs(longCalendar, _control.SendInvitation), true, true, Global.Global.FrmMain);
            }
            catch (DatabaseException dbEx)
            {
                // Database failures propagate to AppointmentChanging, which rethrows them; other
                // failures are reported here and the upcoming list and lookups are left untouched.
                _logger.LogError(dbEx, "Error updating calendar");
                throw;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error updating calendar");
                PELDEBEXMessageBox.Show(
                    LanguageService.GetString(
                        "SYAA_00052",
                        LanguageService.GetString("ITEM_CATEGORY_CALENDARITEM").ToLower()),
                    LanguageService.GetString("ERROR_ERRORUPDATING_PELDEBEX"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // Lookups are re-keyed with the saved ids, which matters when the UID or Outlook UID
            // changed.
            _control.UpdateUpcomingList(longCalendar);
            AddToLookup(longCalendar.Calendar.Id, longCalendar.Calendar.UID, longCalendar.Calendar.OutlookUID, appointment);
        }

        /// <summary>
        /// Asks for confirmation only when deleting a meeting the current user organized; any other
        /// item is confirmed without a prompt.
        /// </summary>
        private bool OnConfirm(Appointment appointment)
        {
            var longCalendar = (CalendarLong)appointment.CustomFields["LongCalendar"];
            if (longCalendar.Calendar.CalendarType == CalendarType.Meeting &&
                IsOwnAddress(longCalendar.Calendar.Organizer) &&
                PELDEBEXMessageBox.Show(
                    Global.Global.FrmMain,
                    LanguageService.GetString("CALENDAR_DELETE_MEETING_CONFIRM"),
                    LanguageService.GetString("CALENDAR_DELETE_MEETING_CAPTION"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes an appointment's server item. Plain occurrences return at once; a meeting
        /// organized by the current user is removed with a cancellation sent to attendees.
        /// </summary>
        private void DeleteAppointment(Appointment appointment)
        {
            var sendCancellation = false;
            if (appointment.Type == AppointmentType.Occurrence)
            {
                return;
            }

            var longCalendar = (CalendarLong)appointment.CustomFields["LongCalendar"];
            if (IsOwnAddress(longCalendar.Calendar.Organizer) && longCalendar.Calendar.CalendarType == CalendarType.Meeting)
            {
                sendCancellation = true;
            }

            var worker = new RemoveWorker();
            try
            {
                var args = new RemoveCalendarEventArgs(longCalendar, sendCancellation);
                // An empty guid from the worker stops the method before the upcoming list and
                // lookups are changed.
                if (worker.Run(args, true, true, Global.Global.FrmMain) == Guid.Empty)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error deleting calendar item");
                PELDEBEXMessageBox.Show(
                    LanguageService.GetString(
                        "SYAA_00101",
                        LanguageService.GetString("ITEM_CATEGORY_CALENDARITEM").ToLower()),
                    LanguageService.GetString("ERROR_ERRORDELETING_PELDEBEX"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // After a successful delete the item leaves the upcoming list and all three lookups.
            _control.DeleteUpcomingList(longCalendar);
            RemoveFromLookup(longCalendar.Calendar.Id, longCalendar.Calendar.UID, longCalendar.Calendar.OutlookUID);
        }

        /// <summary>
        /// True when the address, compared with StringUtils.EqualsInvariant, equals one of the
        /// current user's addresses; null or empty is never own.
        /// </summary>
        private static bool IsOwnAddress(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                return false;
            }

            return UserDB.CurrentUserAddressList().Any(e => StringUtils.EqualsInvariant(e.Address, address));
        }

        /// <summary>
        /// Registers the appointment under each non-empty key, trimming the UIDs first; a later
        /// call with the same key replaces the earlier entry.
        /// </summary>
        private void AddToLookup(Guid id, string uid, string outlookUid, Appointment appointment)
        {
            if (appointment == null)
            {
                return;
            }

            if (id != Guid.Empty)
            {
                _itemIdDict[id] = appointment;
            }

            if (!string.IsNullOrEmpty(uid))
            {
                uid = uid.Trim();
                if (!string.IsNullOrEmpty(uid))
                {
                    // Example: UID " abc " is stored as "abc", but only when the appointment is
                    // Normal or a Pattern; a ChangedOccurrence sharing the series UID is left out.
                    if (appointment.Type == AppointmentType.Normal || appointment.Type == AppointmentType.Pattern)
                    {
                        _uidDict[uid] = appointment;
                    }
                }
            }

            if (!string.IsNullOrEmpty(outlookUid))
            {
                outlookUid = outlookUid.Trim();
                if (!string.IsNullOrEmpty(outlookUid))
                {
                    _outlookUidDict[outlookUid] = appointment;
                }
            }
        }

        /// <summary>
        /// Removes whichever keys are present, using the same trimming as AddToLookup so both sides
        /// agree on the key.
        /// </summary>
        private void RemoveFromLookup(Guid id, string uid, string outlookUid)
        {
            if (id != Guid.Empty && _itemIdDict.ContainsKey(id))
            {
                _itemIdDict.Remove(id);
            }

            if (!string.IsNullOrEmpty(uid))
            {
                uid = uid.Trim();
                if (!string.IsNullOrEmpty(uid) && _uidDict.ContainsKey(uid))
                {
                    _uidDict.Remove(uid);
                }
            }

            if (!string.IsNullOrEmpty(outlookUid))
            {
                outlookUid = outlookUid.Trim();
                if (!string.IsNullOrEmpty(outlookUid) && _outlookUidDict.ContainsKey(outlookUid))
                {
                    _outlookUidDict.Remove(outlookUid);
                }
            }
        }

        /// <summary>
        /// Returns the appointment for an item id, or null for an empty or unknown id.
        /// </summary>
        private Appointment GetAssociatedAppointment(Guid id)
        {
            if (id == Guid.Empty)
            {
                return null;
            }

            return _itemIdDict.TryGetValue(id, out var appointment) ? appointment : null;
        }

        /// <summary>
        /// Trims the UID and returns null when it is null, empty or whitespace.
        /// </summary>
        private Appointment GetAssociatedAppointmentByUID(string uid)
        {
            if (string.IsNullOrEmpty(uid))
            {
                return null;
            }

            uid = uid.Trim();
            if (string.IsNullOrEmpty(uid))
            {
                return null;
            }

            return _uidDict.TryGetValue(uid, out var appointment) ? appointment : null;
        }

        /// <summary>
        /// Same trimming and null rules as the UID lookup, applied to Outlook UIDs.
        /// </summary>
        private Appointment GetAssociatedAppointmentByOutlookUid(string outlookUid)
        {
            if (string.IsNullOrEmpty(outlookUid))
            {
                return null;
            }

            outlookUid = outlookUid.Trim();
            if (string.IsNullOrEmpty(outlookUid))
            {
                return null;
            }

            return _outlookUidDict.TryGetValue(outlookUid, out var appointment) ? appointment : null;
        }

        /// <summary>
        /// Called before a full reload, so stale appointments cannot be found after the storage is
        /// cleared.
        /// </summary>
        private void ClearLookup()
        {
            _itemIdDict.Clear();
            _uidDict.Clear();
            _outlookUidDict.Clear();
        }

        /// <summary>
        /// Switches the calendar owner; a repeat of the current user does nothing. Reminders pop up
        /// only when the shown calendar is the logged-in user's own.
        /// </summary>
        private EventArgs SetCalendarUser(string key, object sender, EventArgs e)
        {
            var args = (ParameterEventArgs<Guid>)e;
            if (args.Value == CurrentUserId)
            {
                return null;
            }

            CurrentUserId = args.Value;
            _schedulerStorage.EnableReminders = Global.Global.LoginUserId == CurrentUserId;
            // The new user's items load on the next ShowFormCalendarUserControl, not here.
            _calendarLoaded = false;
            return null;
        }

        private EventArgs GetCurrentUserId(string key, object sender, EventArgs e)
        {
            return new ParameterEventArgs<Guid>(CurrentUserId);
        }

        private EventArgs GetCurrentUserName(string key, object sender, EventArgs e)
        {
            return new ParameterEventArgs<string>(UserDB.UserFromUserId(CurrentUserId).Name);
        }

        /// <summary>
        /// Loads the current user's calendar into the scheduler and refreshes the upcoming list,
        /// to-do list, permissions and title. On a load error it reports and returns without
        /// touching the displayed data.
        /// </summary>
        private EventArgs ShowUserCalendar(string key, object sender, EventArgs e)
        {
            _control.SchedulerControl.ResetReminderForm();

            var isNewConfiguration = false;
            var config = CalendarConfig.InstanceOf();
            // The first load sets the window from the configured months back and forward around
            // now; a user switch keeps the existing window.
            if (_configuration == null)
            {
                _configuration = new Configuration(CurrentUserId, "Calendar" + "_" + CurrentUserId.ToString(),
                    DateTime.Now.AddMonths(-config.MonthBack), DateTime.Now.AddMonths(config.MonthForward));
                isNewConfiguration = true;
            }
            else if (_configuration.UserId != CurrentUserId)
            {
                _configuration = new Configuration(CurrentUserId, "Calendar" + "_" + CurrentUserId.ToString(),
                    _configuration.StartTime, _configuration.EndTime);
            }

            var worker = new LoadWorker(ServerProvider.Server.CalendarDB, _configuration);
            IList<CalendarLong> items;
            try
            {
                using (new MeasureExecutionTime("Loading calendar for user {0}", CurrentUserId))
                {
                    items = worker.Run(true, false, false, null);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error loading calendar");
                PELDEBEXMessageBox.Show(
                    LanguageService.GetString(
                        "ERROR_LOADING_ITEMS",
                        LanguageService.GetString("ITEM_CATEGORY_CALENDARITEM").ToLower()),
                    LanguageService.GetString("ERROR_ERRORLOADING_PELDEBEX"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return null;
            }

            // Shrinks the initial window when the first load is too large. Example: MonthBack 3,
            // MonthForward 6, MinMonthInterval 4: 9 exceeds 4, so MonthBack becomes 2 and is
            // saved. Later first loads reduce MonthBack to 1, then MonthForward, until the sum
            // reaches 4.
            if (isNewConfiguration && items != null && items.Count > config.MaxResultsOnInit &&
                config.MonthBack + config.MonthForward > config.MinMonthInterval)
            {
                if (config.MonthBack > 1)
                {
                    config.MonthBack--;
                }
                else if (config.MonthForward > 1)
                {
                    config.MonthForward--;
                }

                config.SaveConfig();
                _logger.LogDebug("Calendar interval reduced to {MonthBack} months back and {MonthForward} months forward",
                    config.MonthBack, config.MonthForward);
            }

            // Permissions are set before loading, so the control knows which edits the shown
            // user's calendar allows.
            _control.SetPermission(CurrentUserId);
            LoadAppointments(items);
            _control.LoadUpcomingList();
            _control.LoadToDoList();

            // The title shows the other user's name, or the own-calendar text when the logged-in
            // user's calendar is shown.
            var calendarName = Global.Global.LoginUserId != CurrentUserId
                ? string.Format(LanguageService.GetString("CALENDAR_USER_CALENDAR"), UserDB.UserFromUserId(CurrentUserId)?.Name)
                : LanguageService.GetString("CALENDAR_MY_CALENDAR");
            _control.SetCalendarName(calendarName);
            _calendarLoaded = true;
            return null;
        }

        /// <summary>
        /// Converts server items into appointments and adds them in one batch. Without append the
        /// storage, labels, categories and lookups are rebuilt first; with append existing data
        /// stays.
        /// </summary>
        private void LoadAppointments(IEnumerable<CalendarLong> items, bool append = false)
        {
            _blockChange = true;
            try
            {
                // A full load recreates one label per server category, in list order, so label
                // positions line up with what GetCategoryIndex returns.
                if (!append)
                {
                    _schedulerStorage.BeginInit();
                    _schedulerStorage.Appointments.Items.Clear();
                    _calendarCategoryList.Clear();
                    _schedulerStorage.Appointments.Labels.Clear();
                    ClearLookup();

                    using (new MeasureExecutionTime("Loading calendar categories"))
                    {
                        _calendarCategoryList.AddRange(ServerProvider.Server.CalendarCategoryDB.ReadAll());
                        foreach (var category in _calendarCategoryList)
                        {
                            var label = _schedulerStorage.Appointments.Labels.CreateNewLabel(category.Name);
                            label.Color = category.BackgroundColour;
                            label.MenuCaption = category.Name;
                            _schedulerStorage.Appointments.Labels.Add(label);
                        }
                    }
                }

                var appointments = new List<Appointment>();
                var converted = new List<Tuple<Appointment, CalendarLong>>();
                using (new MeasureExecutionTime("Converting calendar items"))
                {
                    foreach (var item in items)
                    {
                        // Items already loaded are skipped, so appending an overlapping range adds
                        // no duplicates.
                        if (GetAssociatedAppointment(item.Calendar.Id) != null)
                        {
                            continue;
                        }

                        Appointment appointment = null;
                        // An item that fails to convert is logged and left out, and the rest still
                        // load.
                        try
                        {
                            appointment = ConvertAppointmentFromCalendarLong(item);
                        }
                        catch (Exception ex)
                        {
                            _logger.LogError(ex, "Error converting calendar item {Id}", item.Calendar.Id);
                        }

                        if (appointment != null)
                        {
                            appointments.Add(appointment);
                            converted.Add(new Tuple<Appointment, CalendarLong>(appointment, item));
                        }
                    }

                    // All appointments are added inside one BeginUpdate/EndUpdate pair so the
                    // scheduler redraws once.
                    _schedulerStorage.BeginUpdate();
                    try
                    {
                        _schedulerStorage.Appointments.Items.AddRange(appointments);
                    }
                    finally
                    {
                        _schedulerStorage.EndUpdate();
                    }

                    // Lookups are filled after the add, and exceptions of each pattern are
                    // registered too so they can be found by id.
                    foreach (var pair in converted)
                    {
                        AddToLookup(pair.Item2.Calendar.Id, pair.Item2.Calendar.UID, pair.Item2.Calendar.OutlookUID, pair.Item1);
                        if (pair.Item1.Type == AppointmentType.Pattern)
                        {
                            foreach (Appointment exception in pair.Item1.GetExceptions())
                            {
                                var exceptionCalendar = (CalendarLong)exception.CustomFields["LongCalendar"];
                                AddToLookup(exceptionCalendar.Calendar.Id, exceptionCalendar.Calendar.UID,
                                    exceptionCalendar.Calendar.OutlookUID, exception);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error loading appointments");
            }
            finally
            {
                // EndInit pairs with the BeginInit of a full load only; appending never called
                // BeginInit.
                if (!append)
                {
                    _schedulerStorage.EndInit();
                }
                _blockChange = false;
            }
        }

        /// <summary>
        /// Loads a date range for the current user, appends it and widens the loaded window to
        /// cover it. Returns at once when storage handlers are already blocked.
        /// </summary>
        private void ResetAppointments(DateTime start, DateTime end)
        {
            if (_blockChange)
            {
                return;
            }

            _blockChange = true;
            try
            {
                var configuration = new Configuration(CurrentUserId, "Calendar" + "_" + CurrentUserId.ToString(), start, end);
                var worker = new LoadWorker(ServerProvider.Server.CalendarDB, configuration);
                IList<CalendarLong> items = new List<CalendarLong>();
                using (new MeasureExecutionTime("Loading calendar from {0} to {1}", start, end))
                {
                    try
                    {
                        // A load error is reported and the list stays empty, so the append that
                        // follows adds nothing.
                        items = worker.Run(true, true, false, null);
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "Error loading calendar");
                        PELDEBEXMessageBox.Show(
                            LanguageService.GetString(
                                "ERROR_LOADING_ITEMS",
                                LanguageService.GetString("ITEM_CATEGORY_CALENDARITEM").ToLower()),
                            LanguageService.GetString("ERROR_ERRORLOADING_PELDEBEX"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }

                LoadAppointments(items, true);
                // The window becomes the union of the old one and the new range: the earlier start
                // and the later end.
                _configuration.StartTime = _configuration.StartTime < configuration.StartTime ? _configuration.StartTime : configuration.StartTime;
                _configuration.EndTime = _configuration.EndTime > configuration.EndTime ? _configuration.EndTime : configuration.EndTime;
            }
            finally
            {
                _blockChange = false;
            }
        }

        /// <summary>
        /// Reacts to an item-updated event; only an exact ItemUpdatedEventArgs of
        /// NewCalendarEventArgs type with Update kind is handled, and subclasses are rejected by
        /// the GetType comparison.
        /// </summary>
        private EventArgs OnCalendarItemsUpdated(string key, object sender, EventArgs e)
        {
            if (e.GetType() != typeof(ItemUpdatedEventArgs<NewCalendarEventArgs>))
            {
                return null;
            }

            var args = (ItemUpdatedEventArgs<NewCalendarEventArgs>)e;
            if (args.Type == ItemUpdatedType.Update)
            {
                foreach (var item in new[] { args.Item })
                {
                    // A loaded item is updated through UpdateCalendarItemLong and the event's
                    // calendar and new-item timestamp are refreshed from it; an item that is not
                    // loaded is read and updated on the server directly.
                    var longCalendar = GetCalendarItemLong(item.Calendar.Id, false);
                    if (longCalendar != null)
                    {
                        longCalendar.Calendar.CommentId = item.CommentId;
                        UpdateCalendarItemLong(longCalendar);
                        var itemNew = ServerProvider.Instance.Server.ItemNewDB.Read(longCalendar.Calendar.Id,
                            ItemType.Calendar, longCalendar.Calendar.OwnerId, ItemDirection.Incoming);
                        item.Calendar = longCalendar.Calendar;
                        item.ItemNewTimestamp = itemNew.Timestamp;
                    }
                    else
                    {
                        longCalendar = CommonLib.InstanceOf().Read(item.Calendar.Id);
                        longCalendar.Calendar.CommentId = item.CommentId;
                        CommonLib.InstanceOf().UpdateCalendarLong(longCalendar);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Merges a calendar item sent by another module into the scheduler; null values are
        /// ignored.
        /// </summary>
        private EventArgs SetCalendarDataForUser(string key, object sender, EventArgs e)
        {
            var args = (ParameterEventArgs<CalendarLong>)e;
            if (args.Value == null)
            {
                return null;
            }

            UpdateLongCalendarById(args.Value);
            return null;
        }

        /// <summary>
        /// Removes a loaded item from the control and upcoming list, deletes its shared and own
        /// item relations on the server, then raises the removed event. Unknown ids do nothing.
        /// </summary>
        private EventArgs RemoveCalendarItemById(string key, object sender, EventArgs e)
        {
            var args = (ParameterEventArgs<Guid>)e;
            _blockChange = true;
            try
            {
                var appointment = GetAssociatedAppointment(args.Value);
                if (appointment == null)
                {
                    return null;
                }

                // The stored calendar's id is checked against the requested id before anything is
                // deleted.
                if (appointment.CustomFields["LongCalendar"] is CalendarLong longCalendar && longCalendar.Calendar.Id == args.Value)
                {
                    _control.DeleteAppointment(appointment);
                    _control.DeleteUpcomingList(longCalendar);

                    var relations = ServerProvider.Server.ItemRelationDB.ListAllShared(Global.Global.LoginUserId,
                        ItemType.Calendar, longCalendar.Calendar.Id);
                    if (relations != null)
                    {
                        foreach (var relation in relations)
                        {
                            ServerProvider.Server.ItemRelationDB.Delete(relation.LeftType, relation.LeftId, relation.RightType, relation.RightId);
                        }
                    }

                    relations = ServerProvider.Server.ItemRelationDB.ListAll(Global.Global.LoginUserId,
                        ItemType.Calendar, longCalendar.Calendar.Id);
                    if (relations != null)
                    {
                        foreach (var relation in relations)
                        {
                            ServerProvider.Server.ItemRelationDB.Delete(relation.LeftType, relation.LeftId, relation.RightType, relation.RightId);
                        }
                    }

                    // Other modules learn of the removal through the raised event, which carries
                    // the removed calendar.
                    var removedArgs = new NewCalendarEventArgs
                    {
                        Calendar = longCalendar.Calendar
                    };
                    ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                        EventNames.EVENT_CALENDAR_ITEM_REMOVED,
                        this,
                        removedArgs);
                }
            }
            finally
            {
                _blockChange = false;
            }
            return null;
        }

        /// <summary>
        /// Loads the calendar on first request, or after a user switch, then returns the control
        /// for display.
        /// </summary>
        private EventArgs ShowFormCalendarUserControl(string key, object sender, EventArgs e)
        {
            if (!_calendarLoaded)
            {
                ShowUserCalendar(key, sender, e);
                _calendarLoaded = true;
            }

            return new UserControlArgs(_control);
        }

        /// <summary>
        /// Passes the new-appointment request to the control.
        /// </summary>
        private EventArgs NewCalendarReponse(string key, object sender, EventArgs e)
        {
            var args = (NewAppointmentEventArgs)e;
            _control.NewCalendarItem(args);
            return null;
        }

        /// <summary>
        /// Opens an item. Items owned by someone else, or opened from the add-appointment form, are
        /// shown read-only with a downloaded body; own items are brought into the loaded window and
        /// opened in the scheduler.
        /// </summary>
        private EventArgs UpdateAppointment(string key, object sender, EventArgs e)
        {
            var args = (OpenItemEventArgs)e;
            if (args.Item.OwnerId != Global.Global.LoginUserId)
            {
                args.MhtFile = CommonLib.InstanceOf().DownloadCalendarItem(args.Item.BodyBinaryFileId);
                using (var frm = new FrmViewAppointment(args))
                    frm.ShowDialog();
                return null;
            }

            if (sender.ToString() == ActionNames.ACTION_SHOW_FormAddAppointMent)
            {
                args.MhtFile = CommonLib.InstanceOf().DownloadCalendarItem(args.Item.BodyBinaryFileId);
                using (var frm = new FrmViewAppointment(args))
                    frm.ShowDialog();
                return null;
            }

            _logger.LogDebug($"{nameof(UpdateAppointment)}..{args.Item.StartTime}, {args.Item.EndTime}");

            // Same window extension as FetchCalendarAppointments, but with a fixed 4-month step
            // for gaps under 120 days.
            if (_configuration != null)
            {
                if (args.Item.StartTime < _configuration.StartTime)
                {
                    if ((_configuration.StartTime - args.Item.StartTime).TotalDays < 120)
                    {
                        ResetAppointments(
                            _configuration.StartTime.AddMonths(-4),
                            _configuration.StartTime);
                    }
                    else
                    {
                        ResetAppointments(args.Item.StartTime.AddDays(-1), _configuration.StartTime);
                    }
                }
                if (args.Item.EndTime > _configuration.EndTime)
                {
                    if ((args.Item.EndTime - _configuration.EndTime).TotalDays < 120)
                    {
                        ResetAppointments(_configuration.EndTime, _configuration.EndTime.AddMonths(4));
                    }
                    else
                    {
                        ResetAppointments(_configuration.EndTime, args.Item.EndTime.AddDays(1));
                    }
                }
            }

            // An item still missing after extending the window falls back to the read-only view.
            var appointment = GetAssociatedAppointment(args.Item.Id);
            if (appointment != null)
            {
                ((CalendarLong)appointment.CustomFields["LongCalendar"]).TempLoc = args.MhtFile;

                // The calendar navigation item is shown before opening, so the scheduler is
                // visible when the item opens.
                Actions.PerformAction(Shell.ACTION_SHOW_NavigationBarItemCalendar, ActionNames.ACTION_OPEN_ChildFormDisplay, this,
                    new ShowNavBarItemArgs(NavBarItemType.Calendar));
                _control.OpenCalendarItem(appointment);
            }
            else
            {
                args.MhtFile = CommonLib.InstanceOf().DownloadCalendarItem(args.Item.BodyBinaryFileId);
                using (var frm = new FrmViewAppointment(args))
                    frm.ShowDialog();
            }
            return null;
        }

        /// <summary>
        /// Reloads the to-do list when categories are reinitialized or a recurrence is deleted.
        /// </summary>
        private EventArgs ReLoadToDoList(string key, object sender, EventArgs e)
        {
            _control.LoadToDoList();
            return EventArgs.Empty;
        }

        /// <summary>
        /// Applies a server sync message for the shown user: creates and updates are applied when
        /// the item starts after the window start and at or before its end; a delete is applied
        /// when the server no longer returns the item. Errors are logged only.
        /// </summary>
        private EventArgs SyncEmailItem(object sender, object e, EventArgs eventArgs)
        {
            if (_blockChange)
            {
                return null;
            }
            _blockChange = true;
            try
            {
                var evt = (SynchronizeCalendarArgs)eventArgs;
                // Messages for other users' calendars are ignored.
                if (evt.Calendar.OwnerId != CurrentUserId)
                {
                    _blockChange = false;
                    return null;
                }

                var item = ServerProvider.Server.CalendarDB.Read(evt.Calendar.Id, false);
                if (item != null && item.Calendar != null)
                {
                    if (_configuration != null && _configuration.StartTime < item.Calendar.StartTime && item.Calendar.StartTime <= _configuration.EndTime)
                    {
                        if (evt.MessageType == CalendarMessageType.Create)
                        {
                            var appointment = ConvertAppointmentFromCalendarLong(item);
                            if (appointment != null)
                            {
                                _schedulerStorage.Appointments.Items.Add(appointment);
                                AddToLookup(item.Calendar.Id, item.Calendar.UID, item.Calendar.OutlookUID, appointment);
                            }
                        }
                        else if (evt.MessageType == CalendarMessageType.Update)
                        {
                            ReplaceAppointment(item);
                        }
                    }
                }
                else
                {
                    // With no server item, only a delete message has effect; creates and updates
                    // for missing items are dropped.
                    if (evt.MessageType == CalendarMessageType.Delete)
                    {
                        RemoveCalendarItem(evt.Calendar.Id);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error in module");
            }
            finally
            {
                _blockChange = false;
            }
            return null;
        }

        /// <summary>
        /// Replaces the Calendar object stored on a loaded appointment.
        /// </summary>
        private EventArgs UpdateCalendar(string key, object sender, EventArgs e)
        {
            var ma = (RefreshCalendarEventArgs)e;
            UpdateCalendarOfAppointment(ma.Calendar);
            return null;
        }

        /// <summary>
        /// The handler may be called on a background thread; the work is queued onto the main
        /// form's thread with BeginInvoke, or run directly when already there.
        /// </summary>
        private EventArgs OnConnectionStatusChanged(string key, object sender, EventArgs e)
        {
            if (Global.Global.FrmMain.InvokeRequired)
            {
                if (_showChildFormInvoker == null)
                {
                    _showChildFormInvoker = new EventHandlerInvokerDelegate(ShowChildFormInvoke);
                }
                Global.Global.FrmMain.BeginInvoke(_showChildFormInvoker, key, sender, e);
            }
            else
            {
                ShowChildFormInvoke(key, sender, e);
            }
            return null;
        }

        /// <summary>
        /// Advances the startup progress bar, if one is supplied, and loads the calendar for the
        /// current user.
        /// </summary>
        private EventArgs ShowChildFormInvoke(string key, object sender, EventArgs e)
        {
            var args = (ConnectionStatusEventArgs)e;
            _logger.LogDebug($"{nameof(ShowChildFormInvoke)}..");
            args.FrmProgress?.Step(
                LanguageService.GetString(
                    "MAIN_LOAD_PROGRESS_INFO_START_CLIENT",
                    LanguageService.GetString("ITEM_CATEGORY_CALENDARITEM").ToLower()));

            ShowUserCalendar(null, null, null);

            return null;
        }

        /// <summary>
        /// Creates a Pattern appointment for an in-series item that has recurrence data, and a
        /// Normal one for everything else, then fills it from the CalendarLong.
        /// </summary>
        private DevExpress.XtraScheduler.Appointment ConvertAppointmentFromCalendarLong(CalendarLong longCalendar)
        {
            Appointment appointment;
            if (longCalendar.Calendar.RecurrenceType == RecurrenceType.InSeries && longCalendar.Recurrence != null)
            {
                appointment = _schedulerStorage.CreateAppointment(AppointmentType.Pattern);
            }
            else
            {
                appointment = _schedulerStorage.CreateAppointment(AppointmentType.Normal);
            }

            if (appointment == null) return null;

            return UpdateAppointmentWithLongCalendar(appointment, longCalendar);
        }

        /// <summary>
        /// Copies the item's fields onto the appointment and stores the CalendarLong in it. For
        /// patterns, recurrence rules are applied first, then each exception is recreated at the
        /// index its original date gives.
        /// </summary>
        private Appointment UpdateAppointmentWithLongCalendar(Appointment appointment, CalendarLong longCalendar)
        {
            if (appointment.Type == AppointmentType.Pattern)
            {
                CreateRecurrenceInfo(longCalendar.Recurrence, appointment.RecurrenceInfo);
                appointment.TimeZoneId = longCalendar.Recurrence.TimeZoneInfoId;
                foreach (var exception in longCalendar.Recurrence.RecurrenceExceptions)
                {
                    if (exception.Deleted)
                    {
                        // An original date with no index in the series gives a negative index, and
                        // that exception is skipped.
                        var index = longCalendar.Recurrence.GetRecurrenceIndex(exception.OriginalDate);
                        if (index >= 0)
                        {
                            var deleteOccurrence = appointment.CreateException(AppointmentType.DeletedOccurrence, index);
                            deleteOccurrence.CustomFields["LongCalendar"] = exception.CalendarLong;
                        }
                    }
                    else
                    {
                        var index = longCalendar.Recurrence.GetRecurrenceIndex(exception.OriginalDate);
                        if (index >= 0)
                        {
                            var occurrence = appointment.CreateException(AppointmentType.ChangedOccurrence, index);
                            occurrence.Subject = exception.CalendarLong.Calendar.Subject;
                            occurrence.Location = exception.CalendarLong.Calendar.Location;
                            occurrence.AllDay = exception.CalendarLong.Calendar.AllDay;
                            // All-day times are used as stored; other times are treated as UTC and
                            // converted to local time.
                            if (exception.CalendarLong.Calendar.AllDay)
                            {
                                occurrence.Start = exception.CalendarLong.Calendar.StartTime;
                                occurrence.End = exception.CalendarLong.Calendar.EndTime;
                            }
                            else
                            {
                                occurrence.Start = exception.CalendarLong.Calendar.StartTime.ToLocalTime();
                                occurrence.End = exception.CalendarLong.Calendar.EndTime.ToLocalTime();
                            }

                            // The last popup reminder in the list sets the reminder offset in
                            // minutes; reminders of other types are ignored.
                            occurrence.HasReminder = false;
                            if (exception.CalendarLong.Reminders != null && exception.CalendarLong.Reminders.Count != 0)
                            {
                                foreach (var reminder in exception.CalendarLong.Reminders)
                                {
                                    if (reminder.ReminderType == ReminderType.Popup)
                                    {
                                        occurrence.HasReminder = true;
                                        occurrence.Reminder.TimeBeforeStart =
                                            new TimeSpan(0, reminder.TimeBeforeStart, 0);
                                    }
                                }
                            }

                            // The server keeps a category id; the scheduler needs the label
                            // position, which GetCategoryIndex looks up by name.
                            occurrence.LabelKey = GetCategoryIndex(exception.CalendarLong.Calendar.VisualLabelId);
                            occurrence.StatusKey = exception.CalendarLong.Calendar.VisualStatusId;
                            occurrence.CustomFields["LongCalendar"] = exception.CalendarLong;

                            // Private items owned by someone other than the logged-in user show a
                            // placeholder subject, no location and no reminder.
                            if (exception.CalendarLong.Calendar.IsPrivate &&
                                exception.CalendarLong.Calendar.OwnerId != Global.Global.LoginUserId)
                            {
                                occurrence.Subject = LanguageService.GetString("CALENDAR_APPLICATION_PRIVATE");
                                occurrence.Location = "";
                                occurrence.HasReminder = false;
                            }
                        }
                    }
                }
            }

            appointment.Subject = longCalendar.Calendar.Subject;
            appointment.Location = longCalendar.Calendar.Location;
            appointment.AllDay = longCalendar.Calendar.AllDay;
            // Same time rule as for exceptions: all-day values unchanged, timed values converted
            // to local time.
            if (longCalendar.Calendar.AllDay)
            {
                appointment.Start = longCalendar.Calendar.StartTime;
                appointment.End = longCalendar.Calendar.EndTime;
            }
            else
            {
                appointment.Start = longCalendar.Calendar.StartTime.ToLocalTime();
                appointment.End = longCalendar.Calendar.EndTime.ToLocalTime();
            }

            // Same popup rule as for exceptions; without a popup reminder HasReminder stays false.
            appointment.HasReminder = false;
            if (longCalendar.Reminders != null && longCalendar.Reminders.Count != 0)
            {
                foreach (var reminder in longCalendar.Reminders)
                {
                    if (reminder.ReminderType == ReminderType.Popup)
                    {
                        appointment.HasReminder = true;
                        appointment.Reminder.TimeBeforeStart = new TimeSpan(0, reminder.TimeBeforeStart, 0);
                    }
                }
            }

            appointment.LabelKey = GetCategoryIndex(longCalendar.Calendar.VisualLabelId);
            appointment.StatusKey = longCalendar.Calendar.VisualStatusId;
            appointment.CustomFields["LongCalendar"] = longCalendar;

            // Same private masking as for exceptions, applied to the main appointment.
            if (longCalendar.Calendar.IsPrivate && longCalendar.Calendar.OwnerId != Global.Global.LoginUserId)
            {
                appointment.Subject = LanguageService.GetString("CALENDAR_APPLICATION_PRIVATE");
                appointment.Location = "";
                appointment.HasReminder = false;
            }

            return appointment;
        }

        /// <summary>
        /// Returns the position of the label whose display name matches, ignoring case, the name of
        /// the category with this id; 0 when the id or name is not found or lookup fails.
        /// </summary>
        private int GetCategoryIndex(Guid id)
        {
            try
            {
                string category = string.Empty;
                foreach (var categoryItem in _calendarCategoryList)
                {
                    if (categoryItem.Id == id)
                    {
                        category = categoryItem.Name;
                        break;
                    }
                }

                if (string.IsNullOrEmpty(category))
                {
                    return 0;
                }

                // Example: labels "Work", "Home", "Travel" and category name "home" give index 1.
                int i = 0;
                foreach (var item in _schedulerStorage.Appointments.Labels)
                {
                    if (string.Compare(item.DisplayName, category, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        return i;
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error with calendar category");
            }

            return 0;
        }

        private CalendarLong ConvertCalendarFromAppointment(Appointment appointment)
        {
            return ConvertCalendarFromAppointment(appointment, appointment.Type);
        }

        /// <summary>
        /// Converts an appointment back to a server CalendarLong, taking one of three paths:
        /// deleted occurrence, changed occurrence, or normal or pattern. The result is also stored
        /// back in the appointment's custom field.
        /// </summary>
        private CalendarLong ConvertCalendarFromAppointment(Appointment appointment, AppointmentType appointmentType)
        {
            try
            {
                // Storage handlers stay blocked while custom fields are rewritten, so these writes
                // are not taken as user edits.
                _blockChange = true;

                if (appointmentType == AppointmentType.DeletedOccurrence)
                {
                    var longCalendar = (CalendarLong)appointment.CustomFields["LongCalendar"];
                    // Deleting an occurrence of a series builds a new out-of-series calendar: a
                    // clone of the pattern with an empty id and the occurrence's original date,
                    // recorded as a deleted exception in the pattern's recurrence.
                    if (longCalendar.Calendar.RecurrenceType == RecurrenceType.InSeries)
                    {
                        var recurr = (CalendarLong)appointment.RecurrencePattern.CustomFields["LongCalendar"];
                        var originalDate = recurr.Recurrence.GetOriginalDate(appointment.RecurrenceIndex);
                        // GetOriginalDate returns DateTime.MinValue for an index it cannot place,
                        // and that is treated as an error.
                        if (originalDate == DateTime.MinValue)
                        {
                            throw new ApplicationException("RecursionIndexInvalid");
                        }

                        var calendar = recurr.Calendar.Clone();
                        calendar.Id = Guid.Empty;
                        calendar.RecurrenceType = RecurrenceType.OutOfSeries;
                        calendar.OriginalDate = originalDate;
                        longCalendar = new CalendarLong
                        {
                            Calendar = calendar,
                            Recurrence = recurr.Recurrence,
                        };
                        var recurrenceException = new RecurrenceException
                        {
                            CalendarLong = longCalendar,
                            Deleted = true,
                            OriginalDate = originalDate
                        };
                        recurr.Recurrence.RecurrenceExceptions.Add(recurrenceException);
                        appointment.CustomFields["LongCalendar"] = longCalendar;
                    }
                    else if (longCalendar.Calendar.RecurrenceType == RecurrenceType.OutOfSeriesException)
                    {
                        // Deleting an item that was already an exception turns it back into a
                        // plain out-of-series item.
                        longCalendar.Calendar.RecurrenceType = RecurrenceType.OutOfSeries;
                    }

                    return longCalendar;
                }
                else if (appointmentType == AppointmentType.ChangedOccurrence)
                {
                    // A changed occurrence is matched to an existing exception by the date part of
                    // its original date; SingleOrDefault throws if two exceptions share that date.
                    var recurr =
                        (CalendarLong)appointment.RecurrencePattern.CustomFields["LongCalendar"];
                    var originalDate = recurr.Recurrence.GetOriginalDate(appointment.RecurrenceIndex);
                    _logger.LogError($"ConvertCalendarFromAppointment: {originalDate}, {appointment.RecurrenceIndex}");

                    if (originalDate == DateTime.MinValue)
                    {
                        throw new ApplicationException("RecursionIndexInvalid");
                    }

                    var occurrence = recurr.Recurrence.RecurrenceExceptions.Where(e => e.OriginalDate.Date == originalDate.Date)
                        .Select(r => r.CalendarLong).SingleOrDefault();
                    // Without a matching exception, a new one is built from the appointment's own
                    // data, or from an empty calendar, always with an empty id so it is saved as
                    // new.
                    if (occurrence == null)
                    {
                        if (appointment.CustomFields["LongCalendar"] == null)
                        {
                            occurrence = new CalendarLong
                            {
                                Calendar = new Calendar
                                {
                                    Id = Guid.Empty
                                }
                            };
                        }
                        else
                        {
                            var lcTemp = (CalendarLong)appointment.CustomFields["LongCalendar"];
                            if (lcTemp.Calendar == null)
                            {
                                occurrence = new CalendarLong
                                {
                                    Calendar = new Calendar
                                    {
                                        CalendarType = CalendarType.Appointment,
                                    }
                                };
                            }
                            else
                            {
                                occurrence = lcTemp.Clone();
                                occurrence.Calendar.Id = Guid.Empty;
                            }
                        }
                        occurrence.Recurrence = recurr.Recurrence;
                        // The pattern's item relations are cloned with RightId cleared for the new
                        // exception.
                        var itemRelationArray = new ItemRelation[recurr.ItemRelations.Count];
                        for (var i5 = 0; i5 < recurr.ItemRelations.Count; i5++)
                        {
                            itemRelationArray[i5] = recurr.ItemRelations[i5].Clone();
                            itemRelationArray[i5].RightId = Guid.Empty;
                        }

                        occurrence.ItemRelations = itemRelationArray;

                        recurr.Recurrence.RecurrenceExceptions.Add(new RecurrenceException
                        {
                            CalendarLong = occurrence,
                            Deleted = false,
                            OriginalDate = originalDate
                        });
                    }
                    else
                    {
                        // With a matching exception, the appointment's current CalendarLong is
                        // used instead.
                        if (appointment.CustomFields["LongCalendar"] != null)
                        {
                            occurrence = (CalendarLong)appointment.CustomFields["LongCalendar"];
                            if (occurrence.Calendar == null)
                            {
                                occurrence.Calendar = new Calendar
                                {
                                    CalendarType = CalendarType.Appointment
                                };
                            }
                        }
                    }

                    // TempLoc is carried over from the appointment's current CalendarLong, so a
                    // downloaded body stays attached.
                    string tempLoc = null;
                    if (appointment.CustomFields["LongCalendar"] != null)
                    {
                        tempLoc = ((CalendarLong)appointment.CustomFields["LongCalendar"]).TempLoc;
                    }
                    occurrence.TempLoc = tempLoc;

                    var calendar2 = occurrence.Calendar;
                    calendar2.AllDay = appointment.AllDay;
                    // All-day times are stored as shown; timed values go through ToUtc.
                    if (appointment.AllDay)
                    {
                        calendar2.StartTime = appointment.Start;
                        calendar2.EndTime = appointment.End;
                    }
                    else
                    {
                        calendar2.StartTime = ToUtc(appointment.Start);
                        calendar2.EndTime = ToUtc(appointment.End);
                    }
                    // A new record gets creator and owner set; ModifiedBy is always the logged-in
                    // user.
                    var isNew = occurrence.Calendar.Id == Guid.Empty;
                    calendar2.Subject = appointment.Subject;
                    var category = _schedulerStorage.Appointments.Labels.GetById(appointment.LabelKey).DisplayName;
                    calendar2.VisualLabelId = GetCategoryID(category);
                    calendar2.VisualStatusId = (int)appointment.StatusKey;
                    calendar2.Location = appointment.Location;
                    calendar2.Organizer = recurr.Calendar.Organizer;
                    calendar2.OriginalDate = originalDate;
                    calendar2.CalendarType = recurr.Calendar.CalendarType;
                    // Organizer, meeting type and recurrence id are inherited from the pattern.
                    calendar2.RecurrenceType = RecurrenceType.OutOfSeriesException;
                    calendar2.RecurrenceId = recurr.Calendar.RecurrenceId;
                    if (isNew)
                    {
                        calendar2.CreatedBy = Global.Global.LoginUserId;
                        calendar2.OwnerId = CurrentUserId;
                    }
                    calendar2.ModifiedBy = Global.Global.LoginUserId;

                    appointment.CustomFields["LongCalendar"] = occurrence;

                    return occurrence;
                }
                else
                {
                    // The description is cleared in the appointment before conversion; the body is
                    // kept as a separate file.
                    appointment.Description = string.Empty;
                    CalendarLong longCalendar2;
                    if (appointment.CustomFields["LongCalendar"] == null)
                    {
                        longCalendar2 = new CalendarLong
                        {
                            Calendar = new Calendar
                            {
                                CalendarType = CalendarType.Appointment,
                            }
                        };
                    }
                    else
                    {
                        longCalendar2 = (CalendarLong)appointment.CustomFields["LongCalendar"];
                        if (longCalendar2.Calendar == null)
                        {
                            longCalendar2.Calendar = new Calendar
                            {
                                CalendarType = CalendarType.Appointment
                            };
                        }
                    }

                    // For these appointments the original date is just the start.
                    var originalDate = appointment.Start;
                    longCalendar2.Calendar.OriginalDate = originalDate;

                    longCalendar2.Calendar.AllDay = appointment.AllDay;
                    if (appointment.AllDay)
                    {
                        longCalendar2.Calendar.StartTime = appointment.Start;
                        longCalendar2.Calendar.EndTime = appointment.End;
                    }
                    else
                    {
                        longCalendar2.Calendar.StartTime = ToUtc(appointment.Start);
                        longCalendar2.Calendar.EndTime = ToUtc(appointment.End);
                    }
                    // Same creator and owner rule as for exceptions: only a record with an empty
                    // id gets them.
                    var isNew = longCalendar2.Calendar.Id == Guid.Empty;
                    longCalendar2.Calendar.Subject = appointment.Subject;
                    var category = _schedulerStorage.Appointments.Labels.GetById(appointment.LabelKey).DisplayName;
                    longCalendar2.Calendar.VisualLabelId = GetCategoryID(category);
                    longCalendar2.Calendar.VisualStatusId = (int)appointment.StatusKey;
                    longCalendar2.Calendar.Location = appointment.Location;
                    if (isNew)
                    {
                        longCalendar2.Calendar.CreatedBy = Global.Global.LoginUserId;
                        longCalendar2.Calendar.OwnerId = CurrentUserId;
                    }
                    longCalendar2.Calendar.ModifiedBy = Global.Global.LoginUserId;
                    // Recurrence data is rebuilt from the appointment's recurrence info, or
                    // dropped when it has none.
                    longCalendar2.Recurrence = CreateRecurrenceFromInfo(longCalendar2.Recurrence, appointment.RecurrenceInfo);
                    longCalendar2.Calendar.RecurrenceType = SchedulerUtils.GetRecurrenceType(appointment.Type);

                    appointment.CustomFields["LongCalendar"] = longCalendar2;

                    return longCalendar2;
                }
            }
            finally
            {
                _blockChange = false;
            }
        }

        /// <summary>
        /// Rebuilds the value with Local kind, dropping ticks below one millisecond, then converts
        /// it to UTC. Example: 14:30:15.1234567 in UTC+2 becomes 12:30:15.123 UTC.
        /// </summary>
        private static DateTime ToUtc(DateTime localDateTime)
        {
            var dateTime = new DateTime(localDateTime.Year, localDateTime.Month, localDateTime.Day,
                localDateTime.Hour, localDateTime.Minute, localDateTime.Second, localDateTime.Millisecond,
                DateTimeKind.Local);
            return dateTime.ToUniversalTime();
        }

        /// <summary>
        /// Finds a category id by exact, case-sensitive name, reading the full list from the server
        /// on each call; Guid.Empty when no name matches or the read fails.
        /// </summary>
        private Guid GetCategoryID(string categoryName)
        {
            var guid = Guid.Empty;
            try
            {
                var categoryArray = ServerProvider.Server.CalendarCategoryDB.ReadAll();
                foreach (var calendarCategory in categoryArray)
                {
                    if (calendarCategory.Name == categoryName)
                    {
                        guid = calendarCategory.Id;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error retrieving category");
            }
            return guid;
        }

        /// <summary>
        /// Copies scheduler recurrence info into the server recurrence, creating one when needed;
        /// null info yields null.
        /// </summary>
        private static Recurrence CreateRecurrenceFromInfo(Recurrence recurrence, IRecurrenceInfo recurrenceInfo)
        {
            if (recurrenceInfo == null) return null;
            if (recurrence == null)
            {
                recurrence = new Recurrence();
            }
            recurrence.AllDay = recurrenceInfo.AllDay;
            if (recurrenceInfo.AllDay)
            {
                recurrence.StartTime = recurrenceInfo.Start;
                recurrence.EndTime = recurrenceInfo.End;
            }
            else
            {
                recurrence.StartTime = ToUtc(recurrenceInfo.Start);
                recurrence.EndTime = ToUtc(recurrenceInfo.End);
            }
            recurrence.TimeZoneInfoId = recurrenceInfo.TimeZoneId;
            // The enums are mapped by numeric value, so both libraries' enum values must stay in
            // step.
            recurrence.RecurrenceFrequency = (RecurrenceFrequency)recurrenceInfo.Type;
            recurrence.DayOfWeek = (PELDEBEX.ServerCluster.Calendar.DayOfWeek)recurrenceInfo.WeekDays;
            recurrence.DayOfMonth = recurrenceInfo.DayNumber;
            recurrence.WeekOfMonth = (PELDEBEX.ServerCluster.Calendar.WeekOfMonth)recurrenceInfo.WeekOfMonth;
            recurrence.MonthOfYear = recurrenceInfo.Month;
            recurrence.OccurrenceCount = recurrenceInfo.OccurrenceCount;
            recurrence.Periodicity = recurrenceInfo.Periodicity;
            recurrence.Range = (PELDEBEX.ServerCluster.Calendar.RecurrenceRange)recurrenceInfo.Range;

            return recurrence;
        }

        /// <summary>
        /// Applies a server recurrence to scheduler recurrence info, with the same numeric enum
        /// mapping as CreateRecurrenceFromInfo.
        /// </summary>
        private static void CreateRecurrenceInfo(Recurrence r, IRecurrenceInfo ri)
        {
            ri.Type = (DevExpress.XtraScheduler.RecurrenceType)r.RecurrenceFrequency;
            ri.Range = (DevExpress.XtraScheduler.RecurrenceRange)r.Range;
            ri.AllDay = r.AllDay;
            // DayOfMonth is converted with Convert.ToInt32.
            ri.DayNumber = Convert.ToInt32(r.DayOfMonth);
            ((IInternalRecurrenceInfo)ri).SetTimeZoneId(r.TimeZoneInfoId);
            if (ri.AllDay)
            {
                ri.Start = r.StartTime;
                ri.End = r.EndTime;
            }
            else
            {
                ri.Start = r.StartTime.ToLocalTime();
                ri.End = r.EndTime.ToLocalTime();
            }
            ri.Month = r.MonthOfYear;
            // A zero occurrence count leaves the info's existing count in place.
            if (r.OccurrenceCount != 0) ri.OccurrenceCount = r.OccurrenceCount;
            ri.Periodicity = r.Periodicity;
            ri.WeekDays = (WeekDays)r.DayOfWeek;
            ri.WeekOfMonth = (DevExpress.XtraScheduler.WeekOfMonth)r.WeekOfMonth;
            ri.Periodicity = r.Periodicity;
        }

        /// <summary>
        /// Removes a loaded item from storage, lookups and the server-side cache, with storage
        /// handlers blocked so the delete handler does not run.
        /// </summary>
        public void RemoveCalendarItem(Guid itemId)
        {
            try
            {
                _blockChange = true;
                var appointment = GetAssociatedAppointment(itemId);
                if (appointment == null) return;

                if (appointment.CustomFields["LongCalendar"] is CalendarLong longCalendar && longCalendar.Calendar.Id == itemId)
                {
                    _schedulerStorage.Appointments.Remove(appointment);
                    RemoveFromLookup(longCalendar.Calendar.Id, longCalendar.Calendar.UID, longCalendar.Calendar.OutlookUID);
                    CommonLib.InstanceOf().RemoveCalendarItem(new[] { longCalendar });
                }
            }
            finally
            {
                _blockChange = false;
            }
        }

        /// <summary>
        /// Searches all appointments and every pattern's exceptions linearly, not through the
        /// lookups, and returns a clone of the matching CalendarLong, or null.
        /// </summary>
        public CalendarLong GetCalendarItemLong(Guid itemId, bool downloadFile)
        {
            var appointmentList = new List<Appointment>();
            appointmentList.AddRange(_schedulerStorage.Appointments.Items);
            foreach (var appointment in _schedulerStorage.Appointments.Items)
            {
                if (appointment.Type == AppointmentType.Pattern)
                {
                    var appointmentBaseCollection = appointment.GetExceptions();
                    appointmentList.AddRange(appointmentBaseCollection);
                }
            }

            foreach (var item in appointmentList)
            {
                if (item.CustomFields["LongCalendar"] is CalendarLong longCalendar && longCalendar.Calendar.Id == itemId)
                {
                    if (downloadFile)
                    {
                        // When a body is requested and none exists locally, it is downloaded and
                        // moved into the temp folder, and TempLoc is updated to the new path.
                        if (longCalendar.TempLoc == null || !File.Exists(longCalendar.TempLoc))
                        {
                            if (longCalendar.Calendar.BodyBinaryFileId != Guid.Empty)
                            {
                                longCalendar.TempLoc = CommonLib.InstanceOf().DownloadCalendarItem(longCalendar.Calendar.BodyBinaryFileId);

                                var tempLoc = Path.Combine(Disk.GetTempFolder(Global.Global.TempPath), Path.GetFileName(longCalendar.TempLoc));
                                File.Move(longCalendar.TempLoc, tempLoc);
                                longCalendar.TempLoc = tempLoc;
                            }
                        }
                    }
                    // A clone is returned, so callers can change the result without altering the
                    // displayed appointment.
                    return longCalendar.Clone();
                }
            }
            return null;
        }

        /// <summary>
        /// Saves changes to a loaded item. Upload arguments are attached for the body and its
        /// exceptions' bodies, the appointment is replaced, and the server copy returned by
        /// UpdateCalendarItem is stored and returned.
        /// </summary>
        public CalendarLong UpdateCalendarItemLong(CalendarLong calendarLong)
        {
            _blockChange = true;
            try
            {
                var appointment = GetAssociatedAppointment(calendarLong.Calendar.Id);
                if (appointment != null && appointment.CustomFields["LongCalendar"] != null)
                {
                    // The upload owner entity is created once and reused.
                    if (_fileUploadEntity == null)
                    {
                        var systemContactId = ServerProvider.Server.ContactDB.GetOwnedSystemContactId();
                        _fileUploadEntity = new Entity(EntityType.Contact, systemContactId);
                    }

                    if (calendarLong.TempLoc != null)
                    {
                        var args = new FileUploadArgs(_fileUploadEntity, BinaryFileUploadType.BodyBinaryFile,
                            calendarLong.TempLoc);
                        calendarLong.FileUploadArgs = args;
                    }

                    if (calendarLong.Recurrence != null)
                    {
                        foreach (var re in calendarLong.Recurrence.RecurrenceExceptions)
                        {
                            if (re.CalendarLong != null)
                            {
                                if (re.CalendarLong.TempLoc != null)
                                {
                                    var args = new FileUploadArgs(_fileUploadEntity, BinaryFileUploadType.BodyBinaryFile,
                                        re.CalendarLong.TempLoc);
                                    re.CalendarLong.FileUploadArgs = args;
                                }
                                re.CalendarLong.Calendar.OwnerId = Global.Global.LoginUserId;
                                re.CalendarLong.Calendar.OwnerId = CurrentUserId;
                            }
                        }
                    }

                    // The old appointment is removed before conversion, and the rebuilt one is
                    // added only after the server update succeeds.
                    _control.DeleteAppointment(appointment);
                    _control.DeleteUpcomingList(calendarLong);

                    appointment = ConvertAppointmentFromCalendarLong(calendarLong);

                    // The new-item record is read so the update carries the current incoming
                    // state.
                    var itemNew = ServerProvider.Instance.Server.ItemNewDB.Read(calendarLong.Calendar.Id,
                        ItemType.Calendar, calendarLong.Calendar.OwnerId, ItemDirection.Incoming);
                    calendarLong = CommonLib.InstanceOf().UpdateCalendarItem(calendarLong, itemNew);
                    if (appointment != null)
                    {
                        // The appointment keeps a clone, so the returned object can change without
                        // altering what is displayed.
                        appointment.CustomFields["LongCalendar"] = calendarLong.Clone();
                        _control.AddAppointment(appointment);
                        _control.UpdateUpcomingList(calendarLong);
                    }
                }

                return calendarLong;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error in module");
                throw;
            }
            finally
            {
                _blockChange = false;
            }
        }

        /// <summary>
        /// Writes Outlook UIDs to the server for each id in the dictionary. Errors are logged and
        /// end the loop for the remaining ids.
        /// </summary>
        public void UpdateUID(Dictionary<Guid, string> uids)
        {
            try
            {
                foreach (var uid in uids)
                {
                    var calendarLong = CommonLib.InstanceOf().Read(uid.Key);
                    if (calendarLong != null)
                    {
                        var itemNew = ServerProvider.Instance.Server.ItemNewDB.Read(calendarLong.Calendar.Id,
                            ItemType.Calendar, calendarLong.Calendar.OwnerId, ItemDirection.Incoming);

                        calendarLong.Calendar.OutlookUID = uid.Value;
                        calendarLong = CommonLib.InstanceOf().UpdateCalendarItem(calendarLong, itemNew);

                        var appointment = ConvertAppointmentFromCalendarLong(calendarLong);
                        ((CalendarLong)appointment.CustomFields["LongCalendar"]).Calendar.OutlookUID = uid.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error in module");
            }
        }

        /// <summary>
        /// Merges an incoming item: a loaded one, found by UID first and then by id, has its
        /// appointment replaced; a new one is added when it starts inside the window and is
        /// announced to other modules as a new incoming item.
        /// </summary>
        private void UpdateLongCalendarById(CalendarLong item)
        {
            _blockChange = true;
            try
            {
                var appointmentList = new List<Appointment>();
                var addEventList = new List<NewCalendarEventArgs>();

                // UID is tried first, so an item whose server id differs but whose UID matches
                // still replaces the loaded one.
                var existing = GetCalendarLongByUid(item.Calendar.UID);
                if (existing == null)
                {
                    existing = GetCalendarLongById(item.Calendar.Id);
                }

                if (existing != null)
                {
                    var appointment = GetAssociatedAppointment(existing.Calendar.Id);
                    if (appointment != null)
                    {
                        _control.DeleteAppointment(appointment);
                        _control.DeleteUpcomingList(existing);

                        var newAppointment = ConvertAppointmentFromCalendarLong(item);
                        if (newAppointment != null) appointmentList.Add(newAppointment);
                    }
                }
                else
                {
                    var appointment = ConvertAppointmentFromCalendarLong(item);
                    if (appointment == null)
                    {
                        _logger.LogDebug("Converted appointment is null with Recurrence type: {type}",
                            item.Calendar.RecurrenceType);
                    }
                    else
                    {
                        // A new item starting after the window start and at or before its end is
                        // shown; others are only announced.
                        if (_configuration != null && _configuration.StartTime < appointment.Start &&
                            appointment.Start <= _configuration.EndTime)
                        {
                            appointmentList.Add(appointment);
                        }
                    }

                    var itemNew = ServerProvider.Instance.Server.ItemNewDB.Read(item.Calendar.Id, ItemType.Calendar, item.Calendar.OwnerId, ItemDirection.Incoming);

                    var newEvent = new NewCalendarEventArgs()
                    {
                        Calendar = item.Calendar,
                        ItemDirection = ItemDirection.Incoming,
                        ItemNewTimestamp = itemNew.Timestamp,
                        IsRead = false
                    };
                    // IsKnown is true when the item has item relations.
                    if (item.ItemRelations != null && item.ItemRelations.Count > 0)
                    {
                        newEvent.IsKnown = true;
                    }
                    else
                    {
                        newEvent.IsKnown = false;
                    }

                    addEventList.Add(newEvent);
                }

                // Every appointment is added to the lookups under the incoming item's keys.
                foreach (var appointment in appointmentList)
                {
                    _control.AddAppointment(appointment);
                    AddToLookup(item.Calendar.Id, item.Calendar.UID, item.Calendar.OutlookUID, appointment);
                }

                // The upcoming list is updated for new and existing items alike.
                _control.InsertUpcomingList(item);

                if (addEventList.Count != 0)
                {
                    var args = new NewCalendarCollection()
                    {
                        Args = addEventList.ToArray()
                    };

                    ModuleInfoCollection.DefaultModule.RaiseSupportedEvent(
                        EventNames.EVENT_NEW_CALENDARMESSAGECOLLECTION,
                        this,
                        args);
                }
            }
            finally
            {
                _blockChange = false;
            }
        }

        /// <summary>
        /// Returns the calendar owned by the given user with this UID, or null.
        /// </summary>
        public Calendar GetCalendar(Guid userId, string uid)
        {
            var calendarLong = GetCalendarItemLongValueByUidWithoutBody(userId, uid);
            if (calendarLong != null)
                return calendarLong.Calendar;
            return null;
        }

        /// <summary>
        /// Finds a Normal or Pattern appointment by UID and returns a clone of its CalendarLong
        /// when the owner matches.
        /// </summary>
        private CalendarLong GetCalendarItemLongValueByUidWithoutBody(Guid userId, string uid)
        {
            var appointment = GetAssociatedAppointmentByUID(uid);
            if (appointment == null) return null;

            var longCalendar = (CalendarLong)appointment.CustomFields["LongCalendar"];
            if (longCalendar.Calendar.OwnerId == userId)
            {
                return longCalendar.Clone();
            }
            return null;
        }

        /// <summary>
        /// Rebuilds the appointment for a loaded item from fresh server data and re-keys it in the
        /// lookups. Unknown items are ignored and errors are logged.
        /// </summary>
        private void ReplaceAppointment(CalendarLong longCalendar)
        {
            _logger.LogDebug($"{nameof(ReplaceAppointment)}..");
            try
            {
                var appointment = GetAssociatedAppointment(longCalendar.Calendar.Id);
                if (appointment == null)
                {
                    return;
                }

                _schedulerStorage.Appointments.Remove(appointment);
                RemoveFromLookup(longCalendar.Calendar.Id, longCalendar.Calendar.UID, longCalendar.Calendar.OutlookUID);

                appointment = ConvertAppointmentFromCalendarLong(longCalendar);
                if (appointment != null)
                {
                    _schedulerStorage.Appointments.Items.Add(appointment);
                    AddToLookup(longCalendar.Calendar.Id, longCalendar.Calendar.UID, longCalendar.Calendar.OutlookUID, appointment);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error replacing appointment");
            }
        }

        /// <summary>
        /// Swaps the Calendar on the stored CalendarLong without rebuilding the appointment's
        /// displayed fields.
        /// </summary>
        private void UpdateCalendarOfAppointment(Calendar calendar)
        {
            _logger.LogDebug($"{nameof(UpdateCalendarOfAppointment)}..");
            try
            {
                var appointment = GetAssociatedAppointment(calendar.Id);
                if (appointment == null)
                {
                    return;
                }

                ((CalendarLong)appointment.CustomFields["LongCalendar"]).Calendar = calendar;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error updating appointment calendar");
            }
        }

        /// <summary>
        /// Returns the CalendarLong of the appointment with this UID, or null.
        /// </summary>
        private CalendarLong GetCalendarLongByUid(string uid)
        {
            return (CalendarLong)GetAssociatedAppointmentByUID(uid)?.CustomFields["LongCalendar"];
        }

        private CalendarLong GetCalendarLongById(Guid id)
        {
            return (CalendarLong)GetAssociatedAppointment(id)?.CustomFields["LongCalendar"];
        }

        /// <summary>
        /// Returns the CalendarLong for an Outlook UID, or null; only items registered with an
        /// Outlook UID can be found.
        /// </summary>
        public CalendarLong FindCalendarByOutlookUID(string uid)
        {
            return (CalendarLong)GetAssociatedAppointmentByOutlookUid(uid)?.CustomFields["LongCalendar"];
        }

        /// <summary>
        /// Sends a reply to a meeting invitation and updates the logged-in user's calendar to
        /// match. Returns false when the reply fails or the worker returns nothing.
        /// </summary>
        public bool ReplyCalendar(Event evt, ParticipantStatus status, string htmlFile, IEnumerable<string> recipientAddressList)
        {
            _blockChange = true;
            _isReplying = true;
            try
            {
                // Replies always go to the logged-in user's calendar, so another user's shown
                // calendar is replaced with the own one first.
                if (CurrentUserId != Global.Global.LoginUserId)
                {
                    var calendar = ModuleInfoCollection.InstanceOf()[EventNames.EVENT_USER_LOGON_INFO].PrimaryModule;
                    calendar.PerformAction(ActionNames.ACTION_SET_ReminderOwnerId, this, new ParameterEventArgs<Guid>(Global.Global.LoginUserId));
                    calendar.PerformAction(ActionNames.ACTION_SHOW_CalendarForUser, this, null);
                }

                var longCalendar = GetCalendarItemLongValueByUidWithoutBody(Global.Global.LoginUserId, evt.UID);
                var isNew = longCalendar == null;
                // Declining an invitation that is not in the calendar just sends the reply, with
                // no calendar item created.
                if (isNew && status == ParticipantStatus.Decline)
                {
                    var address = FindUserPreferredEntity(recipientAddressList);
                    var evt1 = new CalendarReplyEventArgs(status, evt, address);

                    var worker = new ReplyWorker();
                    try
                    {
                        worker.Run(evt1, true, true, Global.Global.FrmMain);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, "Error in module");
                        PELDEBEXMessageBox.Show(
                            LanguageService.GetString(
                                "SYAA_00052",
                                LanguageService.GetString("ITEM_CATEGORY_CALENDARITEM").ToLower()),
                            LanguageService.GetString("ERROR_ERRORUPDATING_PELDEBEX"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return false;
                    }
                }

                Appointment appointmentItem = null;
                // A new invitation gets an appointment built from the event and a full
                // CalendarLong; an HTML body is converted to MHT and prepared for upload.
                if (isNew)
                {
                    appointmentItem = SchedulerUtils.GetCalendarAppointment(_schedulerStorage, evt);
                    longCalendar = CalculateCalendar(appointmentItem, evt, Global.Global.LoginUserId, status);
                    if (!string.IsNullOrEmpty(htmlFile) && File.Exists(htmlFile))
                    {
                        longCalendar.TempLoc = MhtUtils.ConvertHtmlFileToMhtFile(htmlFile, Path.GetDirectoryName(htmlFile));
                        if (_fileUploadEntity == null)
                        {
                            var systemContactId = ServerProvider.Server.ContactDB.GetOwnedSystemContactId();
                            _fileUploadEntity = new Entity(EntityType.Contact, systemContactId);
                        }
                        var args = new FileUploadArgs(_fileUploadEntity, BinaryFileUploadType.BodyBinaryFile,
                            longCalendar.TempLoc);
                        longCalendar.FileUploadArgs = args;
                    }
                }
                else
                {
                    // For a known item the old appointment is removed and a fresh one built from
                    // the event keeps the existing CalendarLong, with the status key set to 2 for
                    // Maybe and 1 for Accept.
                    var tempAppointment = GetAssociatedAppointment(longCalendar.Calendar.Id);
                    if (tempAppointment != null)
                    {
                        longCalendar = (CalendarLong)tempAppointment.CustomFields["LongCalendar"];
                        _schedulerStorage.Appointments.Remove(tempAppointment);
                        RemoveFromLookup(longCalendar.Calendar.Id, longCalendar.Calendar.UID, longCalendar.Calendar.OutlookUID);

                        appointmentItem = SchedulerUtils.GetCalendarAppointment(_schedulerStorage, evt);
                        appointmentItem.CustomFields["LongCalendar"] = longCalendar;
                        if (status == ParticipantStatus.Maybe)
                        {
                            appointmentItem.StatusKey = 2;
                        }
                        else if (status == ParticipantStatus.Accept)
                        {
                            appointmentItem.StatusKey = 1;
                        }
                        longCalendar = CalculateCalendar(appointmentItem, evt);

                        if (!string.IsNullOrEmpty(htmlFile) && File.Exists(htmlFile))
                        {
                            longCalendar.TempLoc = MhtUtils.ConvertHtmlFileToMhtFile(htmlFile, Path.GetDirectoryName(htmlFile));
                            var systemContactId = ServerProvider.Server.ContactDB.GetOwnedSystemContactId();
                            var entity = new Entity(EntityType.Contact, systemContactId);
                            longCalendar.FileUploadArgs = new FileUploadArgs(entity, BinaryFileUploadType.BodyBinaryFile,
                                longCalendar.TempLoc);
                        }
                    }
                }
                // The reply is sent from the user's address that was a recipient, or from the
                // default address.
                var address2 = FindUserPreferredEntity(recipientAddressList);
                var evt2 = new CalendarReplyEventArgs(status, evt, address2)
                {
                    ItemLong = longCalendar
                };

                var worker2 = new ReplyWorker();
                try
                {
                    longCalendar = worker2.Run(evt2, true, true, Global.Global.FrmMain);
                    if (longCalendar == null) return false;
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Error in module");
                    PELDEBEXMessageBox.Show(
                        LanguageService.GetString(
                            "SYAA_00052",
                            LanguageService.GetString("ITEM_CATEGORY_CALENDARITEM").ToLower()),
                        LanguageService.GetString("ERROR_ERRORUPDATING_PELDEBEX"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }

                // The new appointment, or the one that replaced the removed existing one, is keyed
                // in the lookups.
                if (appointmentItem != null)
                {
                    AddToLookup(longCalendar.Calendar.Id, longCalendar.Calendar.UID, longCalendar.Calendar.OutlookUID, appointmentItem);
                }

                // Accepting or tentatively accepting puts the item in the upcoming list; declining
                // a saved item removes its appointment, lookups and upcoming entry.
                if (status == ParticipantStatus.Maybe ||
                    status == ParticipantStatus.Accept)
                {
                    if (isNew)
                    {
                        _control.InsertUpcomingList(longCalendar);
                    }
                    else
                    {
                        _control.UpdateUpcomingList(longCalendar);
                    }
                }
                else if (status == ParticipantStatus.Decline &&
                        longCalendar.Calendar != null &&
                        longCalendar.Calendar.Id != Guid.Empty)
                {
                    var tempAppointment = GetAssociatedAppointment(longCalendar.Calendar.Id);
                    if (tempAppointment != null)
                    {
                        _schedulerStorage.Appointments.Remove(tempAppointment);
                        RemoveFromLookup(longCalendar.Calendar.Id, longCalendar.Calendar.UID, longCalendar.Calendar.OutlookUID);
                        _control.DeleteUpcomingList(longCalendar);
                    }
                }
                return true;
            }
            finally
            {
                _blockChange = false;
                _isReplying = false;
            }
        }

        /// <summary>
        /// Builds a new received meeting from an invitation and the appointment made for it, owned
        /// by the given user, with the given reply status set on the user's own participant entry.
        /// </summary>
        private CalendarLong CalculateCalendar(Appointment appointment, Event evt, Guid userId, ParticipantStatus status)
        {
            if (appointment == null || evt == null) return null;
            var longCalendar = new CalendarLong
            {
                Calendar = new Calendar()
            };
            try
            {
                _blockChange = true;

                longCalendar.Calendar.CalendarType = CalendarType.Meeting;
                longCalendar.Calendar.MeetingStatus = MeetingStatus.Received;
                // All-day times keep only the date; timed values are converted to UTC.
                if (appointment.AllDay)
                {
                    longCalendar.Calendar.StartTime = appointment.Start.Date;
                    longCalendar.Calendar.EndTime = appointment.End.Date;
                }
                else
                {
                    longCalendar.Calendar.StartTime = appointment.Start.ToUniversalTime();
                    longCalendar.Calendar.EndTime = appointment.End.ToUniversalTime();
                }
                longCalendar.Calendar.Subject = appointment.Subject;
                longCalendar.Calendar.AllDay = appointment.AllDay;
                var category = _schedulerStorage.Appointments.Labels.GetById(appointment.LabelKey).DisplayName;
                longCalendar.Calendar.VisualLabelId = GetCategoryID(category);
                longCalendar.Calendar.VisualStatusId = (int)appointment.StatusKey;
                longCalendar.Calendar.Location = appointment.Location;
                longCalendar.Calendar.OwnerId = Global.Global.LoginUserId;
                longCalendar.Calendar.OwnerId = userId;
                // The creation time comes from the event when present, otherwise the current UTC
                // time.
                var createDate = evt.Created != null
                    ? ToUtc(evt.Created.LocalSystemDateTime)
                    : DateTime.UtcNow;
                longCalendar.Calendar.CreatedOn = createDate.ToUniversalTime();
                longCalendar.Calendar.UID = evt.UID;

                longCalendar.Calendar.Organizer = evt.Organizer.Email;
                var myEmailList = UserDB.CurrentUserAddressList();
                IList<Participant> pList = new List<Participant>();
                // Each entity known for the organizer's address is related to the new item.
                var entList = CommonDB.GetEntitiesFromEmailAddress(Global.Global.LoginUserId, evt.Organizer.Email);
                foreach (var entity in entList)
                {
                    var itemRelation = new ItemRelation()
                    {
                        LeftType = entity.EntityType,
                        LeftId = entity.Id,
                        RightType = ItemType.Calendar
                    };
                    longCalendar.ItemRelations.Add(itemRelation);
                }
                // The organizer is left out of the participants; attendees matching one of the
                // user's addresses get the reply status, all others get Action.
                foreach (var attend in evt.Attendees)
                {
                    if (StringUtils.EqualsInvariant(attend.Email, evt.Organizer.Email)) continue;

                    var participant = new Participant
                    {
                        Name = attend.Name,
                        Email = attend.Email,
                        Status = myEmailList.Any(e => StringUtils.EqualsInvariant(e.Address, attend.Email)) ? status : ParticipantStatus.Action
                    };
                    pList.Add(participant);
                }
                longCalendar.Calendar.Participants = pList.ToArray();

                longCalendar.Recurrence = CreateRecurrenceFromInfo(longCalendar.Recurrence, appointment.RecurrenceInfo);
                longCalendar.Calendar.RecurrenceType = SchedulerUtils.GetRecurrenceType(appointment.Type);
                longCalendar.BodyText = evt.Description;
                // Without a local body file, one is made by formatting the resource template with
                // the description and converting it to MHT.
                if (longCalendar.TempLoc == null || !File.Exists(longCalendar.TempLoc))
                {
                    var text = string.Format(Encoding.UTF8.GetString(Resources.Template), longCalendar.BodyText);
                    longCalendar.TempLoc = MhtUtils.ConvertHtmlBodyToMhtFile(text, Global.Global.TempPath);
                }

                var systemContactId = ServerProvider.Server.ContactDB.GetOwnedSystemContactId();
                var entity2 = new Entity(EntityType.Contact, systemContactId);
                longCalendar.FileUploadArgs = new FileUploadArgs(entity2, BinaryFileUploadType.BodyBinaryFile, longCalendar.TempLoc);
                if (longCalendar.Recurrence != null)
                {
                    foreach (var re in longCalendar.Recurrence.RecurrenceExceptions)
                    {
                        if (re.CalendarLong.TempLoc != null)
                        {
                            var args = new FileUploadArgs(entity2, BinaryFileUploadType.BodyBinaryFile,
                                re.CalendarLong.TempLoc);
                            re.CalendarLong.FileUploadArgs = args;
                        }
                    }
                }

                // Every reply-created item gets one popup reminder 15 minutes before start.
                var list = new List<Reminder>();
                var reminder = new Reminder
                {
                    CalendarId = longCalendar.Calendar.Id,
                    ReminderType = ReminderType.Popup,
                    TimeBeforeStart = 15
                };
                list.Add(reminder);
                longCalendar.Reminders = list.ToArray();

                // Visual status and category are reset after being copied from the appointment.
                longCalendar.Calendar.VisualStatusId = 0;
                longCalendar.Calendar.VisualLabelId = Guid.Empty;
                appointment.CustomFields["LongCalendar"] = longCalendar;

                // Status key 2 for Maybe and 1 for Accept, the same values as in ReplyCalendar.
                if (status == ParticipantStatus.Maybe)
                {
                    appointment.StatusKey = 2;
                }
                else if (status == ParticipantStatus.Accept)
                {
                    appointment.StatusKey = 1;
                }

                return longCalendar;
            }
            finally
            {
                _blockChange = false;
            }
        }

        /// <summary>
        /// Refreshes an existing item's CalendarLong from the rebuilt appointment and event; null
        /// when the appointment has no CalendarLong.
        /// </summary>
        private CalendarLong CalculateCalendar(Appointment appointment, Event evt)
        {
            if (appointment == null || appointment.CustomFields["LongCalendar"] == null) return null;

            var longCalendar = (CalendarLong)appointment.CustomFields["LongCalendar"];
            try
            {
                _blockChange = true;

                longCalendar.Calendar.StartTime = appointment.AllDay ? appointment.Start : ToUtc(appointment.Start);
                longCalendar.Calendar.EndTime = appointment.AllDay ? appointment.End : ToUtc(appointment.End);
                longCalendar.Calendar.Subject = appointment.Subject;
                longCalendar.Calendar.AllDay = appointment.AllDay;
                var category = _schedulerStorage.Appointments.Labels.GetById(appointment.LabelKey).DisplayName;
                longCalendar.Calendar.VisualLabelId = GetCategoryID(category);
                longCalendar.Calendar.VisualStatusId = (int)appointment.StatusKey;
                longCalendar.Calendar.Location = appointment.Location;
                var createDate = evt.Created != null
                    ? ToUtc(evt.Created.LocalSystemDateTime)
                    : DateTime.UtcNow;
                // CreatedOn only moves forward, to the invitation's creation time when that is
                // later.
                if (createDate > longCalendar.Calendar.CreatedOn)
                {
                    longCalendar.Calendar.CreatedOn = createDate;
                }
                longCalendar.Recurrence = CreateRecurrenceFromInfo(longCalendar.Recurrence, appointment.RecurrenceInfo);
                longCalendar.Calendar.RecurrenceType = SchedulerUtils.GetRecurrenceType(appointment.Type);
                // The body text comes from the appointment's description, and the reminder is
                // reset to one 15-minute popup.
                longCalendar.BodyText = appointment.Description;

                var list = new List<Reminder>();
                var reminder = new Reminder
                {
                    CalendarId = longCalendar.Calendar.Id,
                    ReminderType = ReminderType.Popup,
                    TimeBeforeStart = 15
                };
                list.Add(reminder);
                longCalendar.Reminders = list.ToArray();

                longCalendar.Calendar.VisualStatusId = 0;
                longCalendar.Calendar.VisualLabelId = Guid.Empty;
                appointment.CustomFields["LongCalendar"] = longCalendar;
                return longCalendar;
            }
            finally
            {
                _blockChange = false;
            }
        }

        /// <summary>
        /// Picks the user's address to reply from: the first recipient address, in recipient order,
        /// that is one of the user's own, then the default address; throws when neither exists.
        /// </summary>
        private static NameAddress FindUserPreferredEntity(IEnumerable<string> emailAddresses)
        {
            var myEmailList = UserDB.CurrentUserAddressList();

            foreach (var emailAddress in emailAddresses)
            {
                foreach (var myEmail in myEmailList)
                {
                    if (StringUtils.EqualsInvariant(myEmail.Address, emailAddress))
                    {
                        return new NameAddress(myEmail.Name, myEmail.Address);
                    }
                }
            }
            foreach (var myEmail in myEmailList)
            {
                if (myEmail.IsDefault)
                {
                    return new NameAddress(myEmail.Name, myEmail.Address);
                }
            }
            throw new ApplicationException(LanguageService.GetString("FAILED_NO_ACCOUNT_ADDRESS"));
        }

        /// <summary>
        /// Opens the logged-in user's item for this invitation's UID, when it is loaded.
        /// </summary>
        public void ShowCalendar(Event evt)
        {
            var calendar = GetCalendar(Global.Global.LoginUserId, evt.UID);
            if (calendar != null)
            {
                _control.OpenCalendarItem(calendar.Id);
            }
        }

        /// <summary>
        /// Removes the logged-in user's item for this invitation's UID from the control and the
        /// server. Returns true whether or not an item was found, and false only on an exception.
        /// </summary>
        public bool RemoveFromCalendar(Event evt)
        {
            try
            {
                var longCalendar = GetCalendarItemLongValueByUidWithoutBody(Global.Global.LoginUserId, evt.UID);
                if (longCalendar != null)
                {
                    _blockChange = true;
                    try
                    {
                        var appointment = GetAssociatedAppointment(longCalendar.Calendar.Id);
                        if (appointment != null)
                        {
                            _control.DeleteAppointment(appointment);

                            CommonLib.InstanceOf().RemoveCalendarItem(longCalendar, false);
                        }
                    }
                    finally
                    {
                        _blockChange = false;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error in module");
                return false;
            }
        }

        /// <summary>
        /// Signature used to queue connection handling onto the UI thread through BeginInvoke.
        /// </summary>
        private delegate EventArgs EventHandlerInvokerDelegate(string key, object sender, EventArgs e);
    }
}
