using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Calendar.Editor.EventArgs;
using PELDEBEX.Client.Framework.Calendar.Main.EventArgs;
using PELDEBEX.Client.Framework.Default;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Library.BaseSchedulerControl;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Calendar.Main
{
    /// <summary>
    /// The calendar as the other modules reach it by name: its screen (the storage's CtrlCalendar, shown for the
    /// signed-in user unless another user's calendar was chosen), the users whose calendars are shared, the user shown,
    /// appointments added or removed by a sync, intervals to fetch, and new appointments that follow up a call, task or
    /// note. Everything is handed to the calendar storage module.
    /// </summary>
    public abstract class CalendarModuleBase : BaseClass
    {
        protected static IModule Storage
        {
            get
            {
                var info = ModuleInfoCollection.InstanceOf()[ModuleConstant.STORAGE];
                return info.PrimaryModule ?? info.CreateModule(true);
            }
        }

        public override void Initialize()
        {
            RegisterHandlers();
            base.Initialize();
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            AddSupportedAction(ListSharedCalendarsArgs.ACTIONNAME, ListSharedCalendars);
            AddSupportedAction(ActionConstant.LIST_CALENDARS_SHARED_BY_OTHERS, ListSharedCalendars);
            AddSupportedAction(ModuleConstants.GET_USER_ID, (k, s, e) => Storage.PerformAction(ActionNames.ACTION_GET_CurrentUserId, s, e), true);
            AddSupportedAction(ModuleConstants.ADD_CALENDAR, (k, s, e) => Storage.PerformAction(ActionNames.ACTION_SET_UserCalendarData, s, e), true);
            AddSupportedAction(ModuleConstants.DELETE_CALENDAR, (k, s, e) => Storage.PerformAction(ActionNames.ACTION_REMOVE_CalendarItem, s, e), true);
            AddSupportedAction(ActionConstant.FIND_CALENDARS, (k, s, e) => Storage.PerformAction(ActionNames.ACTION_SHOW_FetchCalendarAppointments, s, e), true);
            AddSupportedAction(ActionNames.ACTION_SET_ReminderOwnerId, (k, s, e) => Storage.PerformAction(k, s, e), true);
            AddSupportedAction(ActionNames.ACTION_SHOW_CalendarForUser, (k, s, e) => Storage.PerformAction(k, s, e), true);
            AddSupportedAction(Framework.Phone.ApplicationActionName.CreateLocal, NewAppointment, true);
            AddSupportedAction(Panel.ActionName.COMPOSE_NEW_TASK_APPOINTMENT, NewAppointment, true);
            AddSupportedAction(Framework.CalendarModule.ComposeNewNoteAppointment, NewAppointment, true);
        }

        /// <summary>The user whose calendar the storage holds; empty until a calendar is shown.</summary>
        private static Guid ShownUserId => ((ParameterEventArgs<Guid>)Storage.PerformAction(ActionNames.ACTION_GET_CurrentUserId, null, EventArgs.Empty)).Value;

        /// <summary>Shows the calendar of the user chosen last (the signed-in user's at first).</summary>
        public override DialogResult ShowUI(bool ifShowDlg, Control owner, bool disposeOnClose = true)
        {
            if (ShownUserId == Guid.Empty)
                Storage.PerformAction(ActionNames.ACTION_SET_ReminderOwnerId, this, new ParameterEventArgs<Guid>(Global.Global.LoginUserId));
            var control = ((UserControlArgs)Storage.PerformAction(ActionNames.ACTION_SHOW_FormCalendarUserControl, this, EventArgs.Empty)).Control;
            if (control.Parent != owner)
            {
                control.Dock = DockStyle.Fill;
                owner.Controls.Add(control);
            }
            control.BringToFront();
            return DialogResult.None;
        }

        /// <summary>The users other than the signed-in one whose calendars the signed-in user may read.</summary>
        private static EventArgs ListSharedCalendars(string key, object sender, EventArgs e) =>
            new ListSharedCalendarsArgs(UserDB.ReadAll()
                .Where(u => u.Id != Global.Global.LoginUserId
                            && PermissionDB.IsAuthorized(new OwnerItem(ItemType.Calendar, u.Id), ServerCluster.Permission.AccessRight.Read))
                .Select(u => new UserShort { Id = u.Id, FirstName = u.Name }).ToList());

        /// <summary>A new appointment linked to the entities of a call, task or note, in the calendar of the user the
        /// request names (the one shown when it names none, the signed-in user's when none is shown yet: the appointment
        /// is saved as that user's and shown in that calendar).</summary>
        private static EventArgs NewAppointment(string key, object sender, EventArgs e)
        {
            string title;
            IList<Entity> entities;
            Guid userId;
            switch (e)
            {
                case ComposeNewPhoneAppointmentArgs phone: (title, entities, userId) = (phone.Title, phone.Entities, phone.UserId); break;
                case ComposeNewTaskAppointmentArgs task: (title, entities, userId) = (task.Title, task.Entities, task.UserId); break;
                case ComposeNewNoteAppointmentArgs note: (title, entities, userId) = (note.Title, note.Entities, note.UserId); break;
                default: return EventArgs.Empty;
            }
            if (userId == Guid.Empty && ShownUserId == Guid.Empty)
                userId = Global.Global.LoginUserId;
            if (userId != Guid.Empty)
            {
                Storage.PerformAction(ActionNames.ACTION_SET_ReminderOwnerId, sender, new ParameterEventArgs<Guid>(userId));
                Storage.PerformAction(ActionNames.ACTION_SHOW_FormCalendarUserControl, sender, EventArgs.Empty);
            }
            Storage.PerformAction(ActionNames.ACTION_RESPONSE_NewCalendar, sender, new NewAppointmentEventArgs(title, entities));
            return EventArgs.Empty;
        }
    }

    [Module("Calendar")]
    public sealed class CalendarModule : CalendarModuleBase
    {
    }

    [Module(ModuleConstant.CALENDAR)]
    public sealed class CalendarMainModule : CalendarModuleBase
    {
    }

    [Module("Calendar.Modules.Editor")]
    public sealed class CalendarEditorModule : CalendarModuleBase
    {
    }

    [Module("Calendar.Modules.Note")]
    public sealed class CalendarNoteModule : CalendarModuleBase
    {
    }
}
