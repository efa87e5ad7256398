// The calendar's module layer that the first commit names and does not hold: the names of its modules, actions and
// events, the action and event arguments, its settings, and the namespaces the calendar's files import.
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using DevExpress.XtraScheduler;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.Client.Calendar.Main
{
    /// <summary>The modules that the calendar talks to.</summary>
    public static class ModuleConstant
    {
        public const string CALENDAR = Framework.ModuleInfo.CalendarModule;
        public const string STORAGE = "Calendar.Main.Modules.Storage";
        public const string TASK = "Task.Modules.Editor";
        public const string PHONE_MANAGER = "Phone.Modules.LineManager";
    }

    /// <summary>Actions of the calendar modules (Calendar, Calendar.Modules.Main/Editor/Note).</summary>
    public static class ActionConstant
    {
        public const string FIND_CALENDARS = nameof(FIND_CALENDARS);
        public const string LIST_CALENDARS_SHARED_BY_OTHERS = "ListCalendarSharedByOthers";
    }

    /// <summary>Actions of the calendar storage module.</summary>
    public static class ActionNames
    {
        public const string ACTION_SET_ReminderOwnerId = nameof(ACTION_SET_ReminderOwnerId);
        public const string ACTION_GET_CurrentUserId = nameof(ACTION_GET_CurrentUserId);
        public const string ACTION_GET_CurrentUserName = nameof(ACTION_GET_CurrentUserName);
        public const string ACTION_SHOW_CalendarForUser = nameof(ACTION_SHOW_CalendarForUser);
        public const string ACTION_SHOW_FormCalendarUserControl = nameof(ACTION_SHOW_FormCalendarUserControl);
        public const string ACTION_RESPONSE_NewCalendar = nameof(ACTION_RESPONSE_NewCalendar);
        public const string ACTION_UPDATE_CalendarItem = nameof(ACTION_UPDATE_CalendarItem);
        public const string ACTION_SET_UserCalendarData = nameof(ACTION_SET_UserCalendarData);
        public const string ACTION_REMOVE_CalendarItem = nameof(ACTION_REMOVE_CalendarItem);
        public const string ACTION_SHOW_FetchCalendarAppointments = nameof(ACTION_SHOW_FetchCalendarAppointments);
        public const string ACTION_SHOW_FormAddAppointMent = nameof(ACTION_SHOW_FormAddAppointMent);
        public const string ACTION_OPEN_ChildFormDisplay = nameof(ACTION_OPEN_ChildFormDisplay);
    }

    /// <summary>Events of the default module that the calendar handles or raises.</summary>
    public static class EventNames
    {
        public const string EVENT_SHOW_ChildFormDisplayLists = nameof(EVENT_SHOW_ChildFormDisplayLists);
        public const string EVENT_CONNECTION_STATUS_CHANGED = nameof(EVENT_CONNECTION_STATUS_CHANGED);
        public const string EVENT_REINITIALIZE_CATEGORY = nameof(EVENT_REINITIALIZE_CATEGORY);
        public const string EVENT_RECURRENCE_DELETED = nameof(EVENT_RECURRENCE_DELETED);
        public const string EVENT_SYNC_CALENDARMESSAGECOLLECTION = nameof(EVENT_SYNC_CALENDARMESSAGECOLLECTION);
        public const string EVENT_NEW_CALENDARMESSAGECOLLECTION = nameof(EVENT_NEW_CALENDARMESSAGECOLLECTION);
        public const string EVENT_CALENDAR_ITEM_REMOVED = nameof(EVENT_CALENDAR_ITEM_REMOVED);
        /// <summary>The module that keeps the signed-in user's calendar (whose reminders it shows).</summary>
        public const string EVENT_USER_LOGON_INFO = ModuleConstant.STORAGE;
    }
}

namespace PELDEBEX.Client.Calendar.Main
{
    /// <summary>The calendar's resources (the calendar's files import them as the Properties namespace, which is declared empty below).</summary>
    public static class Resources
    {
        /// <summary>The HTML page that an appointment's body text ({0}) is saved in.</summary>
        public static byte[] Template => Encoding.UTF8.GetBytes("<html><head><meta charset=\"utf-8\"></head><body>{0}</body></html>");
    }
}

namespace PELDEBEX.Client.Framework.Main.Shell
{
    /// <summary>The shell's module names.</summary>
    public static class Shell
    {
        /// <summary>The shell (the default module), which opens the navigator's tabs.</summary>
        public const string ACTION_SHOW_NavigationBarItemCalendar = "Shell";
    }
}

namespace PELDEBEX.Client.Framework.Main.Calendar
{
    /// <summary>Actions of the calendar storage that other modules ask for.</summary>
    public static class ActionNames
    {
        public const string ACTION_CONVERT_From_CalendarToAppointment = nameof(ACTION_CONVERT_From_CalendarToAppointment);
        public const string ACTION_OPEN_Appointment = nameof(ACTION_OPEN_Appointment);
    }
}

namespace PELDEBEX.Client.Framework.Operation
{
    /// <summary>Events of the default module on a changed or removed appointment.</summary>
    public static class Operations
    {
        public const string UpdateCalendar = nameof(UpdateCalendar);
        public const string RemoveCalendar = nameof(RemoveCalendar);
    }
}

namespace PELDEBEX.Client.Framework.Calendar.Main.EventArgs
{
    using PELDEBEX.Client.Framework.Calendar.Action.EventArgs;
    using PELDEBEX.Utils.Common;
    using PELDEBEX.Utils.Mail;

    /// <summary>The scheduler shows another interval: the appointments between Start and End are needed.</summary>
    public class FetchAppointmentsEventArgs : System.EventArgs
    {
        public FetchAppointmentsEventArgs(DateTime start, DateTime end) { Start = start; End = end; }
        public DateTime Start { get; }
        public DateTime End { get; }
    }

    public class InsertCalEventArgs : System.EventArgs
    {
        public InsertCalEventArgs(CalendarLong calendarLong, bool sendInvitation) { CalendarLong = calendarLong; SendInvitation = sendInvitation; }
        public CalendarLong CalendarLong { get; }
        public bool SendInvitation { get; }
    }

    public class UpdateCalendarEventArgs : System.EventArgs
    {
        public UpdateCalendarEventArgs(CalendarLong calendarLong, bool sendInvitation) { CalendarLong = calendarLong; SendInvitation = sendInvitation; }
        public CalendarLong CalendarLong { get; }
        public bool SendInvitation { get; }
    }

    public class RemoveCalendarEventArgs : System.EventArgs
    {
        public RemoveCalendarEventArgs(CalendarLong itemLong, bool ifSendCancellation) { ItemLong = itemLong; IfSendCancellation = ifSendCancellation; }
        public CalendarLong ItemLong { get; }
        public bool IfSendCancellation { get; }
    }

    /// <summary>An answer to an invitation: the answer, the invitation, the address it is sent from, and the appointment.</summary>
    public class CalendarReplyEventArgs : System.EventArgs
    {
        public CalendarReplyEventArgs(ParticipantStatus method, Event calendarEvent, NameAddress sender) { Method = method; CalendarEvent = calendarEvent; Sender = sender; }
        public ParticipantStatus Method { get; }
        public Event CalendarEvent { get; }
        public NameAddress Sender { get; }
        public CalendarLong ItemLong { get; set; }
    }

    public class ConvertCalendarToAppointmentEventArgs : System.EventArgs
    {
        public ConvertCalendarToAppointmentEventArgs(CalendarLong calendarLong) { CalendarLong = calendarLong; }
        public CalendarLong CalendarLong { get; }
    }

    /// <summary>An appointment to open, with the local copy of its body.</summary>
    public class OpenItemEventArgs : System.EventArgs
    {
        public OpenItemEventArgs(PELDEBEX.ServerCluster.Calendar.Calendar item) { Item = item; }
        public PELDEBEX.ServerCluster.Calendar.Calendar Item { get; }
        public string MhtFile { get; set; }
    }

    public class RefreshCalendarEventArgs : System.EventArgs
    {
        public RefreshCalendarEventArgs(PELDEBEX.ServerCluster.Calendar.Calendar calendar) { Calendar = calendar; }
        public PELDEBEX.ServerCluster.Calendar.Calendar Calendar { get; }
    }

    public enum CalendarMessageType { Create, Update, Delete }

    /// <summary>An appointment that a sync created, changed or deleted.</summary>
    public class SynchronizeCalendarArgs : System.EventArgs
    {
        public SynchronizeCalendarArgs(PELDEBEX.ServerCluster.Calendar.Calendar calendar, CalendarMessageType messageType) { Calendar = calendar; MessageType = messageType; }
        public PELDEBEX.ServerCluster.Calendar.Calendar Calendar { get; }
        public CalendarMessageType MessageType { get; }
    }

    public class NewCalendarCollection : System.EventArgs
    {
        public NewCalendarEventArgs[] Args { get; set; }
    }

    /// <summary>A changed appointment as the other modules are told: its list entry, the record and its new-item record.</summary>
    public class UpdateCalendarArgs : System.EventArgs
    {
        public UpdateCalendarArgs(NewCalendarEventArgs args, CalendarLong calendarLong, ItemNew itemNew) { Args = args; CalendarLong = calendarLong; ItemNew = itemNew; }
        public NewCalendarEventArgs Args { get; }
        public CalendarLong CalendarLong { get; }
        public ItemNew ItemNew { get; }
    }

    /// <summary>The connection to the server changed; the progress window of the start, if any.</summary>
    public class ConnectionStatusEventArgs : System.EventArgs
    {
        public PELDEBEX.Library.FormLibrary.FrmProgressDialog FrmProgress { get; set; }
    }

    /// <summary>A module's window content.</summary>
    public class UserControlArgs : System.EventArgs
    {
        public UserControlArgs(System.Windows.Forms.Control control) { Control = control; }
        public System.Windows.Forms.Control Control { get; }
    }
}

namespace PELDEBEX.Client.Framework.Phone.LineManager.EventArgs
{
    /// <summary>Asks the phone line manager to dial a number.</summary>
    public class PhoneNumberLoadArgs : System.EventArgs
    {
        public PhoneNumberLoadArgs(string phoneNumber) { PhoneNumber = phoneNumber; }
        public string PhoneNumber { get; }
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>The week days of the work week.</summary>
    public class WorkWeekDays
    {
        public WeekDays Days { get; set; } = WeekDays.WorkDays;
        public WeekDays GetWeekDays() => Days;
    }

    /// <summary>The calendar's settings (CalendarConfig.xml): its view, the day and month views' options, and the
    /// months around today that it loads.</summary>
    public class CalendarConfig : ConfigFile<CalendarConfig>
    {
        public SchedulerViewType ViewType { get; set; } = SchedulerViewType.Month;
        public bool DayShowWorkTimeOnly { get; set; }
        [XmlIgnore] public TimeSpan DayStartTime { get; set; } = TimeSpan.FromHours(8);
        [XmlIgnore] public TimeSpan DayEndTime { get; set; } = TimeSpan.FromHours(17);
        /// <summary>DayStartTime and DayEndTime as the file keeps them (minutes from midnight).</summary>
        public int DayStartMinutes { get => (int)DayStartTime.TotalMinutes; set => DayStartTime = TimeSpan.FromMinutes(value); }
        public int DayEndMinutes { get => (int)DayEndTime.TotalMinutes; set => DayEndTime = TimeSpan.FromMinutes(value); }
        public WorkWeekDays WorkWeekDays { get; set; } = new WorkWeekDays();
        public bool MonthShowWeekend { get; set; } = true;
        public bool MonthCompressWeekend { get; set; }
        public AppointmentStatusDisplayType MonthStatusDisplayType { get; set; } = AppointmentStatusDisplayType.Time;
        public bool MonthShowStartTime { get; set; } = true;
        public bool MonthShowEndTime { get; set; }
        public int MonthBack { get; set; } = 3;
        public int MonthForward { get; set; } = 6;
        public int MinMonthInterval { get; set; } = 4;
        public int MaxResultsOnInit { get; set; } = 1000;
    }

    /// <summary>The phone line's dialling settings (SoftPhoneConfig.xml).</summary>
    public class SoftPhoneConfig : ConfigFile<SoftPhoneConfig>
    {
        public string CurrentCountryCode { get; set; } = "1";
        public string InternationalCallPrefix { get; set; } = "011";
    }
}

// Namespaces that the calendar's files import and whose types are in no file of the first commit (and that they use none of).
namespace PELDEBEX.Client.Framework.Default.Module { }
namespace PELDEBEX.Client.Framework.Library { }
namespace PELDEBEX.Client.Library { }
namespace PELDEBEX.Client.Library.EventArgs { }
namespace PELDEBEX.Client.Library.FormLibrary { }
namespace PELDEBEX.Client.Library.ObjectLibrary { }
namespace PELDEBEX.Client.Library.UserControlLibrary { }
namespace PELDEBEX.Client.Library.UserControls { }
namespace PELDEBEX.Client.Calendar.Main.Properties { }
