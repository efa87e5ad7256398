/*
 * Hosts a DevExpress scheduler bound to m_storage, with a date navigator, an upcoming-appointments
 * list and a to-do list in docked panels to its right. The constructor builds the designer layout,
 * adds a refresh button and a view selector, applies the saved view type and then wires the event
 * handlers. Each change of the visible interval asks the calendar module to fetch appointments for
 * it, while a 200 ms timer updates the date label on the UI thread. Public methods that other
 * threads call add or remove appointments and upcoming entries through Invoke or BeginInvoke.
 * Selecting appointments recomputes what the user may drag, delete or open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Menu;

using PELDEBEX.Library.BaseSchedulerControl;
using PELDEBEX.Library.FormLibrary;

using PELDEBEX.Client.Config;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Calendar.Main.EventArgs;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.SMS;
using PELDEBEX.Client.Framework.Phone.LineManager.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Relation;

using RecurrenceType = PELDEBEX.ServerCluster.Calendar.RecurrenceType;
using RecurrenceRange = PELDEBEX.ServerCluster.Calendar.RecurrenceRange;
using Action = System.Action;

namespace PELDEBEX.Client.Calendar.Main
{
    /// <summary>
    /// Each appointment in m_storage is expected to carry a CalendarLong under the custom field
    /// "LongCalendar". Selection handling, the upcoming list and item lookup all cast that field
    /// directly, so an appointment without it would throw.
    /// </summary>
    public class CtrlCalendar : XtraUserControl
    {
        #region Control components
        /// <summary>
        /// Built by InitializeProperty. Its click handler, RefreshCalendar, opens the view settings
        /// dialog and reapplies the calendar configuration rather than reloading data.
        /// </summary>
        private SimpleButton m_btnRefresh;
        /// <summary>
        /// Stands in for the four hidden view buttons. OnChangeCalendar keeps its ViewType in step
        /// with the scheduler, and m_selector_OnViewChanged pushes its choice to the scheduler and
        /// the config.
        /// </summary>
        private CtrlViewSelector m_selector;
        /// <summary>
        /// Delays the date-label update by 200 ms after the visible interval changes. Each change
        /// restarts it and ProcessChangeTimeEvent disables it when it fires, so a burst of changes
        /// gives a single label update.
        /// </summary>
        private System.Timers.Timer m_timerCalendar;
        private delegate void DlgPersistCalendar();
        /// <summary>
        /// Wraps CalendarDateChanged so that the timer thread can marshal it onto the UI thread
        /// with Invoke.
        /// </summary>
        private DlgPersistCalendar m_dlgPersist;

        /// <summary>
        /// Interval currently shown in m_lbDay, written only by CalendarDateChanged.
        /// OnCalendarTimeChanged compares the new interval with it to decide whether the label
        /// timer must run.
        /// </summary>
        private System.DateTime m_oldStart;
        private System.DateTime m_oldEnd;

        private delegate void DlgAppointment(Appointment appointment);
        /// <summary>
        /// Created on the first cross-thread call of DeleteAppointment or AddAppointment and reused
        /// afterwards.
        /// </summary>
        private DlgAppointment m_dlgDeleteAppointment;
        private DlgAppointment m_dlgAddAppointment;

        #endregion

        #region Calendar List
        /// <summary>
        /// Bound to OpenCalendarItem(ListViewItem, bool) and invoked with m_item and m_ifOpen when
        /// the search timer fires.
        /// </summary>
        private DlgListViewItem m_dlgSearch;
        private delegate void DlgListViewItem(ListViewItem item, bool ifOpen);
        /// <summary>
        /// Orders CalendarLong values by Calendar.StartTime, ascending. The full load and the
        /// sorted single-item insert both use it, so the two keep the same order.
        /// </summary>
        private CalendarLongComparer m_comparer;
        /// <summary>
        /// Pending request for the search timer: the list item to select, and whether to open its
        /// edit form. A later selection or double-click overwrites both before the timer fires, so
        /// only the last request is acted on.
        /// </summary>
        private bool m_ifOpen = false;
        private ListViewItem m_item = null;
        /// <summary>
        /// 200 ms wait between a list selection or double-click and the jump in the scheduler. The
        /// handlers disable and re-enable it, which restarts the wait.
        /// </summary>
        private System.Timers.Timer m_searchTimer;
        #endregion

        #region Upcoming & ToDo list
        // delegates for show update and delete calendar item in upcoming list
        private delegate void DlgCalendarLong(CalendarLong itemLong);
        /// <summary>
        /// Created on the first cross-thread call. Update and insert both bind to
        /// InsertUpcomingItem, which removes any entry with the same calendar Id before adding it
        /// again, so an update becomes a reinsert at the new sorted position.
        /// </summary>
        private DlgCalendarLong m_dlgUpdateUpcomingList = null;
        private DlgCalendarLong m_dlgInsertUpcomingList = null;
        /// <summary>
        /// Bound to RemoveUpcomingItem on first use by DeleteUpcomingList.
        /// </summary>
        private DlgCalendarLong m_dlgDeleteUpcomingList = null;
        #endregion

        /// <summary>
        /// The order of these calls matters. InitializeProperty adds controls to m_pnlView, which
        /// InitializeComponent creates. InitializeCalendar sets m_selector, and InitializeLanguage
        /// subscribes handlers to m_btnRefresh and m_selector. Handlers are attached last, so
        /// GoToToday inside InitializeCalendar raises no fetch through OnCalendarTimeChanged.
        /// </summary>
        public CtrlCalendar()
        {
            // Localizer.Active is static, so this replaces the DevExpress editor localizer for the
            // whole process. EditorLocalizer changes only the Today button text.
            DevExpress.XtraEditors.Controls.Localizer.Active = new EditorLocalizer();

            InitializeComponent();
            InitializeProperty();

            CreateControl();
            InitializeCalendar();
            InitializeLanguage();
        }

        /// <summary>
        /// Create the refresh button and the view selector in the upper right corner,
        /// and hide the four view buttons.
        /// </summary>
        private void InitializeProperty()
        {
            m_btnRefresh = new SimpleButton();
            this.m_pnlView.Controls.Add(m_btnRefresh);
            m_btnRefresh.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            m_btnRefresh.Appearance.BackColor = Color.Transparent;
            m_btnRefresh.Appearance.Options.UseBackColor = true;
            // The X offsets put the refresh button 230 px and the selector 130 px from the panel's
            // right edge. The top-right anchor keeps that distance when the panel resizes.
            m_btnRefresh.Location = new System.Drawing.Point(m_pnlView.Width - 230, 3);
            m_btnRefresh.Name = "m_btnRefresh";
            m_btnRefresh.Size = new System.Drawing.Size(85, 35);
            m_btnRefresh.TabIndex = 20;
            m_btnRefresh.Text = "&Refresh";
            m_btnRefresh.AllowFocus = false;
            m_btnRefresh.BringToFront();

            // These designer buttons stay wired to OnChangeClick by InitializeLanguage but are
            // hidden, so the selector is the visible way to switch views.
            this.m_btnShowDay.Visible = false;
            this.m_btnShowMonth.Visible = false;
            this.m_btnShowWeek.Visible = false;
            this.m_btnWorkWeek.Visible = false;

            this.m_selector = new CtrlViewSelector();
            this.m_pnlView.Controls.Add(m_selector);
            this.m_selector.Anchor = (AnchorStyles.Top | AnchorStyles.Right);

            this.m_selector.Location = new System.Drawing.Point(m_pnlView.Width - 130, 3);
            this.m_selector.Name = "m_selector";
            this.m_selector.Size = new Size(130, 35);
            this.m_selector.TabIndex = 21;
            this.m_selector.Visible = true;
            this.m_selector.BringToFront();

            // Overrides the designer's AutoSizeMode.None so the label widens to fit the interval
            // text that CalendarDateChanged writes.
            this.m_lbDay.AutoSizeMode = LabelAutoSizeMode.Horizontal;
        }

        /// <summary>
        /// Applies the saved view type to both the scheduler and the selector, creates the timers
        /// and the comparer, then moves to today. Layout is suspended around these steps and
        /// resumed before the texts are loaded.
        /// </summary>
        private void InitializeCalendar()
        {
            this.SuspendLayout();
            this.m_scheduler.ActiveViewType = CalendarConfig.InstanceOf().ViewType;
            this.m_scheduler.OptionsBehavior.RemindersFormDefaultAction = RemindersFormDefaultAction.Custom;
            this.m_selector.ViewType = this.m_scheduler.ActiveViewType;
            this.m_scheduler.Start = DateTime.UtcNow;

            InitializeTimer();
            InitializeSearch();

            this.m_calendar.BorderStyle = BorderStyles.NoBorder;
            // Runs after the view type is applied, so m_oldStart, m_oldEnd and the label reflect
            // that view's interval. The timer is not involved here.
            CalendarDateChanged();
            this.m_lvCalendarList.MultiSelect = false;
            this.m_scheduler.GoToToday();

            this.ResumeLayout(false);

            // Loads the localized texts after layout resumes. OnChangeCalendarName calls it again
            // on every language change.
            InitializeCalendarView();
        }

        /// <summary>
        /// Attaches every event handler of the control, not only the language one. LanguageService
        /// is a static source, so Dispose detaches that handler; the others sit on child controls.
        /// </summary>
        private void InitializeLanguage()
        {
            LanguageService.LanguageChanged += new LanguageChangedDlg(OnChangeCalendarName);
            this.m_scheduler.VisibleIntervalChanged += new EventHandler(OnCalendarTimeChanged);
            this.m_scheduler.SelectionChanged += new EventHandler(OnAppointmentSelected);
            this.m_scheduler.PopupMenuShowing += new PopupMenuShowingEventHandler(OnPopupMenuShow);
            this.m_scheduler.ActiveViewChanged += new EventHandler(OnChangeCalendar);
            this.m_btnShowDay.Click += new EventHandler(OnChangeClick);
            this.m_btnShowMonth.Click += new EventHandler(OnChangeClick);
            this.m_btnShowWeek.Click += new EventHandler(OnChangeClick);
            this.m_btnWorkWeek.Click += new EventHandler(OnChangeClick);
            this.m_lvCalendarList.SelectedIndexChanged += new EventHandler(OnSelectedValueChanged);
            this.m_lvCalendarList.DoubleClick += new EventHandler(OnDoubleClick);
            this.m_lvToDoList.DoubleClick += new EventHandler(ToDoDoubleClick);
            this.m_btnRefresh.Click += new EventHandler(RefreshCalendar);
            this.m_selector.OnViewChanged += new EventHandler(m_selector_OnViewChanged);
        }

        /// <summary>
        /// Saves the chosen view type to the calendar config before switching the scheduler. The
        /// switch raises ActiveViewChanged, where OnChangeCalendar finds the selector already
        /// matching and does nothing.
        /// </summary>
        private void m_selector_OnViewChanged(object c, EventArgs e)
        {
            CalendarConfig.InstanceOf().ViewType = m_selector.ViewType;
            CalendarConfig.InstanceOf().SaveConfig();
            m_scheduler.ActiveViewType = m_selector.ViewType;
        }

        /// <summary>
        /// Shows the settings dialog. Only on OK does it read CalendarConfig back into the day view
        /// work time, the work days and the month view options. Cancel leaves the scheduler
        /// unchanged.
        /// </summary>
        private void RefreshCalendar(object c, EventArgs e)
        {
            using (var frmConfig = new FrmViewSettings())
            {
                if (frmConfig.ShowDialog() != DialogResult.OK)
                    return;
            }

            // Calendar property have been changed.
            var config = CalendarConfig.InstanceOf();
           
            m_scheduler.DayView.ShowWorkTimeOnly = config.DayShowWorkTimeOnly;
            m_scheduler.DayView.WorkTime = new TimeOfDayInterval(config.DayStartTime, config.DayEndTime);
            var workDays = m_scheduler.WorkDays;
            // BeginUpdate and EndUpdate batch the clear and the add, so the scheduler takes them
            // as one change instead of passing through an empty work-day set.
            workDays.BeginUpdate();
            workDays.Clear();
            workDays.Add(config.WorkWeekDays.GetWeekDays());
            workDays.EndUpdate();
            
            this.m_scheduler.MonthView.ShowWeekend = config.MonthShowWeekend;
            this.m_scheduler.MonthView.CompressWeekend = config.MonthCompressWeekend;
            this.m_scheduler.MonthView.AppointmentDisplayOptions.StatusDisplayType = config.MonthStatusDisplayType;
            // true maps to Always and false to Never, for both the start time and the end time.
            this.m_scheduler.MonthView.AppointmentDisplayOptions.StartTimeVisibility =
                config.MonthShowStartTime ? AppointmentTimeVisibility.Always : AppointmentTimeVisibility.Never;
            this.m_scheduler.MonthView.AppointmentDisplayOptions.EndTimeVisibility =
                config.MonthShowEndTime ? AppointmentTimeVisibility.Always : AppointmentTimeVisibility.Never;

        }

        public void SetPermission(Guid userId)
        {
            // Appointment creation is switched on for all types only when the user may Write to
            // the calendar owned by userId; otherwise it is switched off entirely.
            m_scheduler.OptionsCustomization.AllowAppointmentCreate =
                PermissionDB.IsAuthorized(new OwnerItem(ItemType.Calendar, userId), AccessRight.Write) ?
                UsedAppointmentType.All : UsedAppointmentType.None;
        }

        /// <summary>
        /// Apply the rights of the selected appointments to dragging, resizing,
        /// deleting and opening them.
        /// </summary>
        private void OnAppointmentSelected(object c, EventArgs e)
        {
            // With nothing selected, the customization options keep their previous values.
            if (m_scheduler.SelectedAppointments.Count == 0)
                return;

            // hasOwn and hasShared split the selection by owner. hasPrivate flags any appointment
            // that belongs to someone else and is marked private.
            var hasOwn = m_scheduler.SelectedAppointments.Any(a =>
                ((CalendarLong)a.CustomFields["LongCalendar"]).Calendar.OwnerId == Global.Global.LoginUserId);
            var hasShared = m_scheduler.SelectedAppointments.Any(a =>
                ((CalendarLong)a.CustomFields["LongCalendar"]).Calendar.OwnerId != Global.Global.LoginUserId);
            var hasPrivate = m_scheduler.SelectedAppointments.Any(a =>
                ((CalendarLong)a.CustomFields["LongCalendar"]).Calendar.OwnerId != Global.Global.LoginUserId
                && ((CalendarLong)a.CustomFields["LongCalendar"]).Calendar.IsPrivate);

            // All three rights start false, so a selection holding another owner's private
            // appointment can't be read, changed or deleted. In a mixed selection each right needs
            // both the login user's check and the Guid.Empty check. For example, Modify allowed on
            // the own calendar but not for Guid.Empty leaves canModify false.
            bool canModify = false;
            bool canDelete = false;
            bool canRead = false;
            if (!hasPrivate)
            {
                if (hasShared && hasOwn)
                {
                    canRead = IsCalendarAuthorized(Global.Global.LoginUserId, AccessRight.Read)
                        && IsCalendarAuthorized(Guid.Empty, AccessRight.Read);
                    canModify = IsCalendarAuthorized(Global.Global.LoginUserId, AccessRight.Modify)
                        && IsCalendarAuthorized(Guid.Empty, AccessRight.Modify);
                    canDelete = IsCalendarAuthorized(Global.Global.LoginUserId, AccessRight.Delete)
                        && IsCalendarAuthorized(Guid.Empty, AccessRight.Delete);
                }
                else if (hasShared)
                {
                    canRead = IsCalendarAuthorized(Guid.Empty, AccessRight.Read);
                    canModify = IsCalendarAuthorized(Guid.Empty, AccessRight.Modify);
                    canDelete = IsCalendarAuthorized(Guid.Empty, AccessRight.Delete);
                }
                else if (hasOwn)
                {
                    canRead = IsCalendarAuthorized(Global.Global.LoginUserId, AccessRight.Read);
                    canModify = IsCalendarAuthorized(Global.Global.LoginUserId, AccessRight.Modify);
                    canDelete = IsCalendarAuthorized(Global.Global.LoginUserId, AccessRight.Delete);
                }
            }

            // The modify right controls dragging, dragging between resources, resizing and
            // in-place editing together. Deleting and opening the appointment form follow their
            // own rights.
            var options = m_scheduler.OptionsCustomization;
            var modifyType = canModify ? UsedAppointmentType.All : UsedAppointmentType.None;
            options.AllowAppointmentDrag = modifyType;
            options.AllowAppointmentDragBetweenResources = modifyType;
            options.AllowAppointmentResize = modifyType;
            options.AllowInplaceEditor = modifyType;
            options.AllowAppointmentDelete = canDelete ? UsedAppointmentType.All : UsedAppointmentType.None;
            options.AllowDisplayAppointmentForm = canRead ?
                AllowDisplayAppointmentForm.Always : AllowDisplayAppointmentForm.Never;
        }

        private static bool IsCalendarAuthorized(Guid ownerId, AccessRight right)
        {
            // Looks up the right for the calendar owned by ownerId.
            return PermissionDB.IsAuthorized(new OwnerItem(ItemType.Calendar, ownerId), right);
        }

        /// <summary>
        /// Get the begin time of curreent view interval.
        /// </summary>
        private DateTime StartTime
        {
            get
            {
                // A view type other than these four gives the current UTC time here and in
                // EndTime, so start and end then come from the clock rather than from the view.
                if (m_scheduler.ActiveViewType == SchedulerViewType.Day)
                    return m_scheduler.DayView.GetVisibleIntervals().Start;
                else if (m_scheduler.ActiveViewType == SchedulerViewType.WorkWeek)
                    return m_scheduler.WorkWeekView.GetVisibleIntervals().Start;
                else if (m_scheduler.ActiveViewType == SchedulerViewType.Week)
                    return m_scheduler.WeekView.GetVisibleIntervals().Start;
                else if (m_scheduler.ActiveViewType == SchedulerViewType.Month)
                    return m_scheduler.MonthView.GetVisibleIntervals().Start;
                else
                    return System.DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Get the end time of curreent view interval.
        /// </summary>
        private DateTime EndTime
        {
            get
            {
                if (m_scheduler.ActiveViewType == SchedulerViewType.Day)
                    return m_scheduler.DayView.GetVisibleIntervals().End;
                else if (m_scheduler.ActiveViewType == SchedulerViewType.WorkWeek)
                    return m_scheduler.WorkWeekView.GetVisibleIntervals().End;
                else if (m_scheduler.ActiveViewType == SchedulerViewType.Week)
                    return m_scheduler.WeekView.GetVisibleIntervals().End;
                else if (m_scheduler.ActiveViewType == SchedulerViewType.Month)
                    return m_scheduler.MonthView.GetVisibleIntervals().End;
                else
                    return System.DateTime.UtcNow;
            }
        }

        #region Property
        public SchedulerStorage SchedulerStorage
        {
            // Exposes the storage the scheduler is bound to, so callers can fill or read
            // appointments directly.
            get { return m_storage; }
        }

        public CtrlBaseScheduler SchedulerControl
        {
            get { return m_scheduler; }
        }

        public bool IfMeetingRequest
        {
            get { 
                 // Pass-through to the scheduler's flag. SendInvitation below has a getter only.
                 return m_scheduler.IfMeetingRequest; 
            }
            set { 
                 m_scheduler.IfMeetingRequest = value; 
            }
        }
        public bool SendInvitation
        {
            get
            {
                 return m_scheduler.SendInvitation;
            }
        }

        public void SetCalendarName(string name)
        {
            // Sets the bold title that sits left of the date label in m_tblTitle.
            m_lbCalendarName.Text = name;
        }
        #endregion

        #region CalendarTime
        private void InitializeTimer()
        {
            // Builds the 200 ms date-label timer. It is not started here, only by
            // OnCalendarTimeChanged.
            m_dlgPersist = new DlgPersistCalendar(CalendarDateChanged);
            m_timerCalendar = new System.Timers.Timer(200);
            m_timerCalendar.Elapsed += new System.Timers.ElapsedEventHandler(ProcessChangeTimeEvent);
        }

        private void ProcessChangeTimeEvent(object c, System.Timers.ElapsedEventArgs e)
        {
            // With no SynchronizingObject set, Elapsed runs on a thread-pool thread. So the timer
            // first stops itself, then sends the label update to the UI thread with a blocking
            // Invoke.
            m_timerCalendar.Enabled = false;
            this.Invoke(m_dlgPersist);
        }

        private void CalendarDateChanged()
        {
            // Records the interval being shown and writes the label. Within a single month the
            // label shows the month name and year. An interval spanning two months shows both
            // bounds in the culture's default DateTime format, so a week running from the 28th
            // into the next month shows two full date-times.
            m_oldStart = this.StartTime;
            m_oldEnd = this.EndTime;
            if (m_oldStart.Year == m_oldEnd.Year && m_oldStart.Month == m_oldEnd.Month)
                m_lbDay.Text = m_oldStart.ToString("MMMM, yyyy");
            else
                m_lbDay.Text = string.Format("{0} - {1}", m_oldStart, m_oldEnd);
        }
        #endregion

        #region Search
        private void InitializeSearch()
        {
            // Creates the search timer, which only the list handlers start, and the comparer that
            // LoadUpcomingList and InsertUpcomingItem need.
            m_dlgSearch = new DlgListViewItem(OpenCalendarItem);
            m_searchTimer = new System.Timers.Timer(200);
            m_searchTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnSearchTimeout);
            m_comparer = new CalendarLongComparer();
        }
        #endregion

        #region Calendar Change
        private void OnChangeCalendar(object c, EventArgs e)
        {
            // Keeps the selector in step when the scheduler's view changes by some means other
            // than the selector. The check skips the assignment when both already agree.
            if (this.m_selector.ViewType != m_scheduler.ActiveViewType)
            {
                m_selector.ViewType = m_scheduler.ActiveViewType;
            }
        }
        private void OnChangeClick(object c, EventArgs e)
        {
            // A sender that is none of the four buttons leaves the view unchanged, but the current
            // view is still saved to the config.
            if (c == m_btnShowDay) m_scheduler.ActiveViewType = SchedulerViewType.Day;
            else if (c == m_btnWorkWeek) m_scheduler.ActiveViewType = SchedulerViewType.WorkWeek;
            else if (c == m_btnShowWeek) m_scheduler.ActiveViewType = SchedulerViewType.Week;
            else if (c == m_btnShowMonth) m_scheduler.ActiveViewType = SchedulerViewType.Month;
            CalendarConfig.InstanceOf().ViewType = m_scheduler.ActiveViewType;
            CalendarConfig.InstanceOf().SaveConfig();
        }
        #endregion

        #region Upcoming ToDo List
        private void OnSelectedValueChanged(object c, EventArgs e)
        {
            // Queues a select-only request. m_ifOpen is reset so the edit form won't open, and the
            // timer restart means that a quick run of selection changes acts only on the last one.
            m_searchTimer.Enabled = false;
            m_ifOpen = false;
            m_item = m_lvCalendarList.SelectedItems.Count == 0 ? null :
                m_lvCalendarList.SelectedItems[0];
            m_searchTimer.Enabled = true;
        }
        private void OnDoubleClick(object c, EventArgs e)
        {
            m_searchTimer.Enabled = false;
            // Uses the item at the cursor position, found by Common.FindListViewItem, rather than
            // the selection.
            ListViewItem item = Common.FindListViewItem(
                m_lvCalendarList, Cursor.Position.X, Cursor.Position.Y, true);
            PELDEBEX.ServerCluster.Calendar.Calendar calendar = (item?.Tag as CalendarLong)?.Calendar;
            // The edit form is requested only for the login user's own items or for items that
            // aren't private. Another owner's private item is still selected and shown, but not
            // opened.
            m_ifOpen = calendar != null
                && (calendar.OwnerId == Global.Global.LoginUserId || !calendar.IsPrivate);
            m_item = item;
            m_searchTimer.Enabled = true;
        }
        #endregion

        public void LoadUpcomingList()
        {
            // Rebuilds the list from every appointment in the scheduler's storage. It keeps those
            // that IsActivityComing accepts and adds them sorted by start time. InsertUpcomingItem
            // relies on this ascending order when it places single items later.
            this.m_lvCalendarList.Items.Clear();
            var oinfl = new List<CalendarLong>();
            foreach (var a in m_scheduler.Storage.Appointments.Items)
            {
                var c = (CalendarLong)a.CustomFields["LongCalendar"];
                if (IsActivityComing(c))
                    oinfl.Add(c);
            }
            oinfl.Sort(m_comparer);
            foreach (var c in oinfl)
            {
                ListViewItem item = new ListViewItem()
                {
                    Text = CalendarItemText(c.Calendar),
                    Tag = c,
                };
                this.m_lvCalendarList.Items.Add(item);
            }
        }

        private bool IsActivityComing(CalendarLong c)
        {
            // The window runs from now to 90 days ahead, both in UTC. Now is passed as
            // IsValidUpcoming's endDate and now plus 90 days as its afterNow.
            TimeSpan ago = TimeSpan.FromDays(90);
            DateTime toTime = DateTime.UtcNow;
            DateTime endDate = toTime + ago;
            return IsValidUpcoming(c, toTime, endDate);
        }
        /// <summary>
        /// endDate is the window's start and afterNow its end. Yearly regeneration items are never
        /// listed. A yearly item with no end date qualifies if its recurrence starts before the
        /// window end; a bounded one must also end after the window start. Every other type,
        /// recurring or not, needs Calendar.StartTime strictly inside the window. An item starting
        /// 10 days from now is listed; one that started an hour ago, or starts in 91 days, is not.
        /// </summary>
        private bool IsValidUpcoming(CalendarLong c, DateTime endDate, DateTime afterNow)
        {
            if (c == null) return false;
            if (c.Calendar == null) return false;
            if (c.Calendar.RecurrenceType == RecurrenceType.YearlyRegeneration)
                return false;
            else if (c.Calendar.RecurrenceType == RecurrenceType.Yearly)
            {
                var recurrence = c.Recurrence;
                if (recurrence == null) return false;
                    if (recurrence.Range == RecurrenceRange.NoEndDate)
                    {
                        if (recurrence.StartTime < afterNow)
                            return true;
                    }
                    else
                    {
                        if (recurrence.StartTime < afterNow && recurrence.EndTime > endDate)
                            return true;
                    }
            }
            else
            {
                if (c.Calendar.StartTime > endDate && c.Calendar.StartTime < afterNow)
                    return true;
            }
            return false;
        }

        public void LoadToDoList()
        {
            // Return if view a shared calendar
            if (!Global.Global.IsViewingSharedCalendar)
            {
                // The list is loaded only when Global.IsViewingSharedCalendar is false. Then
                // m_dockUpcoming, the panel that hosts m_lvToDoList, is made visible, on the UI
                // thread when called from another one.
                if (this.InvokeRequired)
                    this.Invoke(new Action(delegate { m_dockUpcoming.Visibility = DockVisibility.Visible; }));
                else
                    m_dockUpcoming.Visibility = DockVisibility.Visible;
            }
            else
                return;

            // Runs the server call on the calling thread with a count of 50, then hands the result
            // to UpdateToDoList on the UI thread through a blocking Invoke.
            var results = ServerProvider.Server.TaskDB.LoadAllTopLatestNotCompletedTasks(50);
            if (this.InvokeRequired)
                this.Invoke(new Action<IList<TaskListView>>(UpdateToDoList), results);
            else
                UpdateToDoList(results);
        }

        private void UpdateToDoList(IList<TaskListView> results)
        {
            m_lvToDoList.Items.Clear();
            foreach (var result in results)
            {
                var item = new ListViewItem() { Text = result.Subject, Tag = result };
                if (result.EndDate < DateTime.UtcNow)
                    item.ForeColor = Color.Red;
                m_lvToDoList.Items.Add(item);
            }
        }

        public void InsertUpcomingList(CalendarLong itemLong)
        {
            // BeginInvoke returns at once, so the caller does not wait for the list to change.
            // Queued inserts run on the UI thread in the order they were posted.
            if (this.InvokeRequired)
            {
                if (m_dlgInsertUpcomingList == null)
                    m_dlgInsertUpcomingList =
                        new DlgCalendarLong(InsertUpcomingItem);
                this.BeginInvoke(m_dlgInsertUpcomingList, new object[] { itemLong });
            }
            else
            {
                InsertUpcomingItem(itemLong);
            }
        }

        public void UpdateUpcomingList(CalendarLong itemLong)
        {
            // Uses the same InsertUpcomingItem path as an insert. The old entry is dropped and the
            // new data is placed by start time, or only dropped if it has left the 90-day window.
            if (this.InvokeRequired)
            {
                if (m_dlgUpdateUpcomingList == null)
                    m_dlgUpdateUpcomingList =
                        new DlgCalendarLong(InsertUpcomingItem);
                this.BeginInvoke(m_dlgUpdateUpcomingList, new object[] { itemLong });
            }
            else
            {
                InsertUpcomingItem(itemLong);
            }
        }

        private void InsertUpcomingItem(CalendarLong c)
        {
            // An item outside the 90-day window only has any existing entry with the same
            // calendar Id removed.
            if (!IsActivityComing(c))
            {
                RemoveUpcomingItem(c);
                return;
            }

            // find the original item in list view.
            ListViewItem item = null;
            // Entries are matched by Calendar.Id, not by object identity, so a new CalendarLong
            // for the same calendar replaces the old entry.
            foreach (ListViewItem i in m_lvCalendarList.Items)
            {
                if (((CalendarLong)i.Tag).Calendar.Id == c.Calendar.Id)
                {
                    item = i;
                    break;
                }
            }
            if (item != null) m_lvCalendarList.Items.Remove(item);

            item = new ListViewItem()
            {
                Text = CalendarItemText(c.Calendar),
                Tag = c,
            };
            // insert into suitable location
            var ifAdd = false;
            // The list is kept ascending by start time, so the item goes before the first entry
            // that starts strictly later, and ties go after existing entries. With entries at
            // 9:00, 10:00 and 11:00, a new 10:00 item is inserted just before 11:00.
            foreach (ListViewItem i in m_lvCalendarList.Items)
            {
                var itmp = (CalendarLong)i.Tag;
                if (m_comparer.Compare(c, itmp) < 0)
                {
                    m_lvCalendarList.Items.Insert(i.Index, item);
                    ifAdd = true;
                    break;
                }
            }
            // Nothing starts later, or the list is empty, so the item goes at the end.
            if (!ifAdd)
            {
                m_lvCalendarList.Items.Add(item);
            }
        }

        /// <summary>
        /// Delete a upcoming item form upcoming list.
        /// </summary>
        public void DeleteUpcomingList(CalendarLong itemLong)
        {
            // Works like InsertUpcomingList: from another thread the removal is posted and runs
            // later on the UI thread.
            if (this.InvokeRequired)
            {
                if (m_dlgDeleteUpcomingList == null)
                    m_dlgDeleteUpcomingList =
                        new DlgCalendarLong(RemoveUpcomingItem);
                this.BeginInvoke(m_dlgDeleteUpcomingList, new object[] { itemLong });
            }
            else
            {
                RemoveUpcomingItem(itemLong);
            }
        }
        private void RemoveUpcomingItem(CalendarLong c)
        {
            // Removes at most one entry, the first with the same Calendar.Id. With no match, the
            // list is unchanged.
            ListViewItem item = null;
            foreach (ListViewItem i in m_lvCalendarList.Items)
            {
                if (((CalendarLong)i.Tag).Calendar.Id == c.Calendar.Id)
                {
                    item = i;
                    break;
                }
            }
            if (item != null) m_lvCalendarList.Items.Remove(item);
        }

        // Delete or add a appointment to calendar panel.
        public void DeleteAppointment(Appointment appointment)
        {
            // Unlike the upcoming-list methods, this waits. DoEvents processes the calling
            // thread's messages, then EndInvoke blocks until the UI thread has removed the
            // appointment.
            if (this.InvokeRequired)
            {
                if (m_dlgDeleteAppointment == null)
                    m_dlgDeleteAppointment = new DlgAppointment(RemoveAppointment);
                IAsyncResult ar = this.BeginInvoke(m_dlgDeleteAppointment, new object[] { appointment });
                System.Windows.Forms.Application.DoEvents();
                this.EndInvoke(ar);
            }
            else
                RemoveAppointment(appointment);
        }
        private void RemoveAppointment(Appointment c)
        {
            // Changes the storage directly; the scheduler bound to m_storage shows the result.
            m_storage.Appointments.Items.Remove(c);
        }

        public void AddAppointment(Appointment appointment)
        {
            // Same blocking pattern as DeleteAppointment, adding instead of removing.
            if (this.InvokeRequired)
            {
                if (m_dlgAddAppointment == null)
                    m_dlgAddAppointment = new DlgAppointment(InsertAppointment);

                IAsyncResult ar = this.BeginInvoke(m_dlgAddAppointment, new object[] { appointment });
                System.Windows.Forms.Application.DoEvents();
                this.EndInvoke(ar);
            }
            else
                InsertAppointment(appointment);
        }
        private void InsertAppointment(Appointment c)
        {
            m_storage.Appointments.Items.Add(c);
        }

        private static string CalendarItemText(PELDEBEX.ServerCluster.Calendar.Calendar c)
        {
            // The caption is the start time converted to local time in the "g" short date and time
            // pattern, then " - ", then the subject. Another owner's private item shows a
            // localized placeholder instead, so its subject never reaches the list.
            var start = c.StartTime.ToLocalTime();
            var startTime = start.ToString("g");
            String caption;
            if (c.OwnerId != Global.Global.LoginUserId && c.IsPrivate)
                caption = LanguageService.GetString("TX_CALENDAR_LBL_PRIVATE_CALENDAR");
            else
                caption = c.Subject;
            return startTime + " - " + caption;
        }

        private void OpenCalendarItem(ListViewItem item, bool ifOpen)
        {
            // Clearing the selection first means a null item leaves nothing selected. The matching
            // appointment is found by Calendar.Id, the scheduler moves to its start in the current
            // view type and selects it, and ifOpen then opens the edit form.
            m_scheduler.SelectedAppointments.Clear();
            if (item == null)
                return;
            Appointment tmpcal = null;
            foreach (var a in m_scheduler.Storage.Appointments.Items)
                if (((CalendarLong)item.Tag).Calendar.Id ==
                    ((CalendarLong)a.CustomFields["LongCalendar"]).Calendar.Id)
                {
                    tmpcal = a;
                    break;
                }
            if (tmpcal != null)
            {
                this.m_scheduler.GoToDate(tmpcal.Start, m_scheduler.ActiveViewType);
                m_scheduler.SelectedAppointments.Add(tmpcal);
            }
            if (ifOpen)
                m_scheduler.ShowEditAppointmentForm(tmpcal);
        }

        private void OnSearchTimeout(object c, System.Timers.ElapsedEventArgs e)
        {
            // Stops the timer and runs the pending request on the UI thread with the m_item and
            // m_ifOpen values current at this moment.
            m_searchTimer.Enabled = false;
            this.Invoke(m_dlgSearch, new object[] { m_item, m_ifOpen });
        }
        
        private void ToDoDoubleClick(object c, EventArgs e)
        {
            // Opens the selected task through the task module's view action, passing only its Id.
            if (m_lvToDoList.SelectedItems.Count == 0)
                return;
            var result = (TaskListView)m_lvToDoList.SelectedItems[0].Tag;
            var module = ModuleInfoCollection.InstanceOf()[ModuleConstant.TASK].PrimaryModule;
            var args = new IdEventArgs(result.Id);
            module.PerformAction("EntityList_Action_View", null, args);
        }

        /// <summary>
        /// Open appointment window for calendar items.
        /// </summary>
        /// <param name="itemId">Calendar item id.</param>
        public void OpenCalendarItem(Guid itemId)
        {
            // Same lookup as the list version, but the edit form opens whenever a matching
            // appointment exists. An unknown Id only clears the selection.
            m_scheduler.SelectedAppointments.Clear();
            Appointment tmpcal = null;
            foreach (var a in m_scheduler.Storage.Appointments.Items)
            {
                if (itemId == ((CalendarLong)a.CustomFields["LongCalendar"]).Calendar.Id)
                {
                    tmpcal = a;
                    break;
                }
            }
            if (tmpcal != null)
            {
                m_scheduler.GoToDate(tmpcal.Start, m_scheduler.ActiveViewType);
                m_scheduler.SelectedAppointments.Add(tmpcal);
                m_scheduler.ShowEditAppointmentForm(tmpcal);
            }
        }

        /// <summary>
        /// Open appointment window for calendar items.
        /// </summary>
        /// <param name="appointment">Calendar appointment.</param>
        public void OpenCalendarItem(Appointment appointment)
        {
            // Needs no lookup. A null appointment leaves the current selection untouched, unlike
            // the Guid overload, which always clears it.
            if (appointment != null)
            {
                m_scheduler.SelectedAppointments.Clear();
                m_scheduler.GoToDate(appointment.Start, m_scheduler.ActiveViewType);
                m_scheduler.SelectedAppointments.Add(appointment);
                m_scheduler.ShowEditAppointmentForm(appointment);
            }
        }

        /// <summary>
        /// Create empty calendar appointment.
        /// </summary>
        public void NewCalendarItem(NewAppointmentEventArgs args)
        {
            // Hands the arguments to the scheduler's own creation routine.
            m_scheduler.CreateAppointment(args);
        }
        
        #region calendar popup Apply SMS
        /// <summary>
        /// Popup menu for choosing apply sms content
        /// </summary>
        private void OnPopupMenuShow(object c, PopupMenuShowingEventArgs e)
        {
            // Only the scheduler's default context menu is extended, and only when the first
            // selected appointment is related to a contact. The SMS item needs the SMS feature and
            // a usable number. The line item needs a non-blank line account with lines enabled.
            // Each item's Tag carries what its click handler reads: the SMS arguments or the phone
            // list.
            if (e.Menu.Id != DevExpress.XtraScheduler.SchedulerMenuItemId.DefaultMenu) return;
            var contact = GetAssociatedContactItem();
            if (contact == null)return;
            // Phone numbers are read from the server each time this menu opens, even when neither
            // item is added afterwards.
            var phones = LoadPhoneNumbers(contact.Id);
            if (Global.Global.IsEnabled(ClientFeatureType.SMS) && GetSendSMSDefaultPhoneNumber(phones) != null)
            {
                SchedulerMenuItem menu = new SchedulerMenuItem();
                menu.Caption = LanguageService.GetString("MN_CALENDAR_SMS_POPUP_MENU_SENDSMSTO", contact);
                var applyArgs = new NewSMSFromEntityItemEventArgs(contact, phones);
                menu.Tag = applyArgs;
                menu.Click += ApplySMS;
                e.Menu.Items.Add(menu);
            }

            if (!string.IsNullOrWhiteSpace(Global.Global.LineAccount) && Global.Global.IfLineEnabled)
            {
                SchedulerMenuItem menu = new SchedulerMenuItem();
                menu.Caption = LanguageService.GetString("MN_CALENDAR_LINE_POPUP_MENU_TALKTO", contact);
                menu.Tag = phones;
                menu.Click +=ApplyLine;
                e.Menu.Items.Add(menu);
            }
        }

        #region Event for calendar popup menu
        /// <summary>
        /// Refresh the texts of the control when the language changes.
        /// </summary>
        private  void OnChangeCalendarName(object sender,  string e)
        {
            // The text reload is posted with BeginInvoke when the event arrives off the UI thread,
            // and runs directly otherwise.
            if (this.InvokeRequired)
                this.BeginInvoke(new Action(InitializeCalendarView));
            else
                InitializeCalendarView();
        }

        /// <summary>
        /// Initializes the calendar view.
        /// </summary>
        private void InitializeCalendarView()
        {
            // Reads every caption from LanguageService, so it serves both the first setup and each
            // language change. The selector and the hidden buttons get the same day, week, work
            // week and month texts.
            this.Text = LanguageService.GetString("MN_CALENDAR");
            m_btnRefresh.Text = LanguageService.GetString("TX_CALENDAR_BTN_REFRESH");
            m_btnShowDay.Text = LanguageService.GetString("TX_CALENDAR_BTN_DAY");
            m_btnShowMonth.Text = LanguageService.GetString("TX_CALENDAR_BTN_MONTH");
            m_btnShowWeek.Text = LanguageService.GetString("TX_CALENDAR_BTN_WEEK");
            m_btnWorkWeek.Text = LanguageService.GetString("TX_CALENDAR_BTN_WORKWEEK");
            m_selector.DayText = LanguageService.GetString("TX_CALENDAR_BTN_DAY");
            m_selector.MonthText = LanguageService.GetString("TX_CALENDAR_BTN_MONTH");
            m_selector.WeekText = LanguageService.GetString("TX_CALENDAR_BTN_WEEK");
            m_selector.WorkWeekText = LanguageService.GetString("TX_CALENDAR_BTN_WORKWEEK");
            m_dockCalendarList.Text = LanguageService.GetString("TX_CALENDAR_LBL_CALENDAR_LIST");
            m_dockPanelTodo.Text = LanguageService.GetString("TX_CALENDAR_LBL_TO_DO_LIST");
            // The upcoming panel's caption takes the plural task item name as a format argument.
            m_dockUpcoming.Text = LanguageService.GetString("TX_CALENDAR_LBL_UP_COMING", Config.ItemName.TaskPlural);
            m_calendar.Refresh();
        }

        /// <summary>
        /// User call line phone from calendar popup menu
        /// </summary>
        /// <param name="sender">scheduler calendar control</param>
        /// <param name="e">scheduler calendar popup menu</param>
        private void ApplyLine(object sender, EventArgs e)
        {
            // Calls the contact's default number. When no number is marked default nothing
            // happens, since LineCallFromPhoneNumber returns on null.
            LineCallFromPhoneNumber(GetLineCallDefaultPhoneNumber((IList<PhoneNumber>)((SchedulerMenuItem)sender).Tag));
        }

        /// <summary>
        /// User apply sms from calendar popup menu
        /// </summary>
        private static void ApplySMS(object sender, EventArgs e)
        {
            // Everything it needs travels in the menu item's Tag. The SMS editor action is
            // performed with the main form passed along.
            var applySMSArgs = (NewSMSFromEntityItemEventArgs)((SchedulerMenuItem)sender).Tag;
            Actions.PerformAction("SMS.Modules.Editor", Framework.SMS.Constants.NewSMS, Global.Global.FrmMain, applySMSArgs);
        }

        #endregion

        #region help functions
        /// <summary>
        /// get associated contact item from currently selected appointment
        /// </summary>
        private ContactItem GetAssociatedContactItem()
        {
            // Only the first selected appointment is considered. Its custom field at index 0 is
            // read as a CalendarLong, and the first relation whose left side is a contact gives
            // the contact Id. Any missing step returns null.
            Appointment appointment = m_scheduler.SelectedAppointments.FirstOrDefault();
            if (appointment == null) return null;
            if (appointment.CustomFields.Count <= 0) return null;
            var item = appointment.CustomFields[0] as CalendarLong;
            if (item == null) return null;
            var right = item.ItemRelations.Where(w => w.LeftType == EntityType.Contact).Cast<ItemRelation>().ToList();
            if (!right.Any())return null;
            return ContactDB.ContactFromContactId(right.First().LeftId);
        }
        /// <summary>
        /// load phone numbers by item id
        /// </summary>
        /// <param name="itemId">item id</param>
        /// <returns>list of phone number</returns>
        private static IList<PhoneNumber> LoadPhoneNumbers(Guid itemId)
        {
            Entity entity = new Entity(EntityType.Contact, itemId);
            // Reads every phone number stored for the contact entity with this Id.
            return ServerProvider.Instance.Server.PhoneNumberDB.ReadAll(entity);
        }
        /// <summary>
        /// get sms default phone number
        /// </summary>
        /// <param name="pNumbers">phone number list</param>
        /// <returns>sms phone number</returns>
        private static PhoneNumber GetSendSMSDefaultPhoneNumber(IList<PhoneNumber> pNumbers)
        {
            // Prefers the default number when it may receive SMS, or when every number may.
            // Otherwise it takes the first non-default number that qualifies. Take a default
            // number without SMS support, a second SMS-capable number, and sending to all numbers
            // off: the result is the second number. With no qualifying number the result is null,
            // which hides the SMS menu item.
            var phoneNumber = GetLineCallDefaultPhoneNumber(pNumbers);
            if (phoneNumber != null)
            {
                if (Global.Global.AllowSendSMSToAllPhoneNumbers || phoneNumber.IsSupportSMS)
                    return phoneNumber;
            }
            return pNumbers.FirstOrDefault(p => (Global.Global.AllowSendSMSToAllPhoneNumbers || p.IsSupportSMS) && !p.IsDefault);
        }
        /// <summary>
        /// Get default phone number.
        /// </summary>
        /// <param name="pNumbers">phone number list</param>
        /// <returns>Default phone number.</returns>
        private static PhoneNumber GetLineCallDefaultPhoneNumber(IList<PhoneNumber> pNumbers)
        {
            // Returns the first number flagged as default, or null when none is.
            return pNumbers.FirstOrDefault(e => e.IsDefault);
        }
        /// <summary>
        /// Line call from a set of phone number
        /// </summary>
        /// <param name="phoneNumber">phone number</param>
        private static void LineCallFromPhoneNumber(PhoneNumber phoneNumber)
        {
            // Builds the number text from its parts: the international prefix and country code
            // only when the country code differs from the softphone's current one, then the area
            // code in parentheses, then the local number. Area code 212 with local number 5550123
            // and the home country code gives "(212)555-0123". The text goes to the phone
            // manager's view action.
            if (phoneNumber == null) return;
            var sb = new StringBuilder();
            if (!string.IsNullOrWhiteSpace(phoneNumber.CountryCode))
            {
                String countryCode = phoneNumber.CountryCode.Trim();
                // The code is trimmed before comparing, so surrounding spaces don't force the
                // international prefix.
                if (countryCode != SoftPhoneConfig.InstanceOf().CurrentCountryCode)
                {
                    sb.Append(SoftPhoneConfig.InstanceOf().InternationalCallPrefix);
                    sb.Append(countryCode);
                    sb.Append(" ");
                }
            }
            if (!string.IsNullOrWhiteSpace(phoneNumber.AreaCode))
            {
                sb.Append("(");
                sb.Append(phoneNumber.AreaCode);
                sb.Append(")");
            }

            if (!string.IsNullOrWhiteSpace(phoneNumber.LocalNumber))
            {
                // Only a local number of exactly seven characters gets the 3-4 dash; other lengths
                // are appended unchanged.
                if (phoneNumber.LocalNumber.Length == 7)
                {
                    sb.Append(phoneNumber.LocalNumber.Substring(0, 3));
                    sb.Append("-");
                    sb.Append(phoneNumber.LocalNumber.Substring(3, 4));
                }
                else
                    sb.Append(phoneNumber.LocalNumber);
            }

            var args = new PhoneNumberLoadArgs(sb.ToString());
            Actions.PerformAction(ModuleConstant.PHONE_MANAGER,
                                  "Phone_Manager_Action_View",
                                  Global.Global.FrmMain, args);
        }
        #endregion
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same target and method compares equal, so this detaches
                // the handler added in InitializeLanguage. Without it, the static LanguageService
                // would keep a reference to this control.
                LanguageService.LanguageChanged -= new LanguageChangedDlg(OnChangeCalendarName);
                if (m_timerCalendar != null)
                    m_timerCalendar.Dispose();
                if (m_searchTimer != null)
                    m_searchTimer.Dispose();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required designer 
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        /// <summary>
        /// Upcoming appointments list. The designer places it in controlContainer3 of
        /// m_dockPanelTodo.
        /// </summary>
        private System.Windows.Forms.ListView m_lvCalendarList;
        /// <summary>
        /// To-do list. It sits in controlContainer1 of m_dockUpcoming, the panel that LoadToDoList
        /// makes visible.
        /// </summary>
        private System.Windows.Forms.ListView m_lvToDoList;
        private SimpleButton m_btnShowDay;
        private SimpleButton m_btnShowMonth;
        private SimpleButton m_btnWorkWeek;
        private SimpleButton m_btnShowWeek;
        /// <summary>
        /// Date navigator linked to m_scheduler, placed in m_dockCalendarList.
        /// </summary>
        private DateNavigator m_calendar;
        private SchedulerStorage m_storage;
        /// <summary>
        /// Bound to m_storage. Its active view, visible interval and selection drive most of the
        /// handlers in this control.
        /// </summary>
        private CtrlBaseScheduler m_scheduler;
        private PanelControl m_pnlView;
        private System.Windows.Forms.TableLayoutPanel m_tblTitle;
        private LabelControl m_lbDay;
        private LabelControl m_lbCalendarName;
        private DockManager m_dockManager;
        private DockPanel dockPanel1;
        private DockPanel m_dockCalendarList;
        private ControlContainer controlContainer2;
        private DockPanel m_dockPanelTodo;
        private ControlContainer controlContainer3;
        private DockPanel m_dockUpcoming;
        private ControlContainer controlContainer1;
        private PanelControl m_pnlLeft;
        private SplitterControl dockLine;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TimeRuler timeRuler1 = new TimeRuler();
            TimeRuler timeRuler2 = new TimeRuler();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.m_lvToDoList = new System.Windows.Forms.ListView();
            this.m_lvCalendarList = new System.Windows.Forms.ListView();            
            this.m_storage = new DevExpress.XtraScheduler.SchedulerStorage(this.components);
            this.m_calendar = new DevExpress.XtraScheduler.DateNavigator();
            this.m_scheduler = new PELDEBEX.Library.BaseSchedulerControl.CtrlBaseScheduler();
            this.m_pnlView = new DevExpress.XtraEditors.PanelControl();
            this.m_tblTitle = new System.Windows.Forms.TableLayoutPanel();
            this.m_lbCalendarName = new DevExpress.XtraEditors.LabelControl();
            this.m_lbDay = new DevExpress.XtraEditors.LabelControl();
            this.m_btnShowDay = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnWorkWeek = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnShowWeek = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnShowMonth = new DevExpress.XtraEditors.SimpleButton();
            this.m_dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.m_dockCalendarList = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer2 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.m_dockPanelTodo = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer3 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.m_dockUpcoming = new DevExpress.XtraBars.Docking.DockPanel();
            this.controlContainer1 = new DevExpress.XtraBars.Docking.ControlContainer();
            this.m_pnlLeft = new DevExpress.XtraEditors.PanelControl();
            this.dockLine = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_storage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_calendar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_scheduler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlView)).BeginInit();
            this.m_pnlView.SuspendLayout();
            this.m_tblTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dockManager)).BeginInit();
            this.dockPanel1.SuspendLayout();
            this.m_dockCalendarList.SuspendLayout();
            this.controlContainer2.SuspendLayout();
            this.m_dockPanelTodo.SuspendLayout();
            this.controlContainer3.SuspendLayout();
            this.m_dockUpcoming.SuspendLayout();
            this.controlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLeft)).BeginInit();
            this.m_pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 193;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 193;
            // 
            // m_lvCalendarList
            // 
            this.m_lvCalendarList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvCalendarList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_lvCalendarList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lvCalendarList.Location = new System.Drawing.Point(0, 0);
            this.m_lvCalendarList.Name = "m_lvCalendarList";
            this.m_lvCalendarList.Size = new System.Drawing.Size(194, 229);
            this.m_lvCalendarList.TabIndex = 0;
            this.m_lvCalendarList.UseCompatibleStateImageBehavior = false;
            this.m_lvCalendarList.View = System.Windows.Forms.View.Details;
            this.m_lvCalendarList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            // 
            // m_lvToDoList
            // 
            this.m_lvToDoList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_lvToDoList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.m_lvToDoList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lvToDoList.Location = new System.Drawing.Point(0, 0);
            this.m_lvToDoList.Name = "m_lvToDoList";
            this.m_lvToDoList.Size = new System.Drawing.Size(192, 201);
            this.m_lvToDoList.TabIndex = 0;
            this.m_lvToDoList.UseCompatibleStateImageBehavior = false;
            this.m_lvToDoList.View = System.Windows.Forms.View.Details;
            this.m_lvToDoList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;            
            // 
            // m_calendar
            // 
            this.m_calendar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_calendar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_calendar.Location = new System.Drawing.Point(0, 0);
            this.m_calendar.Name = "m_calendar";
            this.m_calendar.CellPadding = new System.Windows.Forms.Padding(2);
            this.m_calendar.SchedulerControl = this.m_scheduler;
            this.m_calendar.Size = new System.Drawing.Size(194, 191);
            this.m_calendar.TabIndex = 0;
            // 
            // m_scheduler
            // 
            this.m_scheduler.ActiveViewType = DevExpress.XtraScheduler.SchedulerViewType.Month;
            this.m_scheduler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_scheduler.IfMeetingRequest = false;
            this.m_scheduler.Location = new System.Drawing.Point(2, 42);
            this.m_scheduler.Name = "m_scheduler";
            this.m_scheduler.SendInvitation = false;
            this.m_scheduler.Size = new System.Drawing.Size(710, 660);
            this.m_scheduler.Start = new System.DateTime(2008, 3, 31, 0, 0, 0, 0);
            this.m_scheduler.Storage = this.m_storage;
            this.m_scheduler.TabIndex = 8;
            this.m_scheduler.Views.DayView.TimeRulers.Add(timeRuler1);
            this.m_scheduler.Views.WorkWeekView.TimeRulers.Add(timeRuler2);
            // 
            // m_pnlView
            // 
            this.m_pnlView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlView.Controls.Add(this.m_tblTitle);
            this.m_pnlView.Controls.Add(this.m_btnShowMonth);
            this.m_pnlView.Controls.Add(this.m_btnShowWeek);
            this.m_pnlView.Controls.Add(this.m_btnWorkWeek);
            this.m_pnlView.Controls.Add(this.m_btnShowDay);
            this.m_pnlView.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_pnlView.Location = new System.Drawing.Point(2, 2);
            this.m_pnlView.Name = "m_pnlView";
            this.m_pnlView.Size = new System.Drawing.Size(710, 40);
            this.m_pnlView.TabIndex = 7;
            // 
            // m_tblTitle
            // 
            this.m_tblTitle.AutoSize = true;
            this.m_tblTitle.ColumnCount = 2;
            this.m_tblTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblTitle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblTitle.Controls.Add(this.m_lbCalendarName, 0, 0);
            this.m_tblTitle.Controls.Add(this.m_lbDay, 1, 0);
            this.m_tblTitle.Location = new System.Drawing.Point(3, 3);
            this.m_tblTitle.Name = "m_tblTitle";
            this.m_tblTitle.RowCount = 1;
            this.m_tblTitle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblTitle.Size = new System.Drawing.Size(216, 24);
            this.m_tblTitle.TabIndex = 1;
            // 
            // m_lbCalendarName
            // 
            this.m_lbCalendarName.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.m_lbCalendarName.Location = new System.Drawing.Point(3, 3);
            this.m_lbCalendarName.Name = "m_lbCalendarName";
            this.m_lbCalendarName.Size = new System.Drawing.Size(60, 13);
            this.m_lbCalendarName.TabIndex = 0;
            this.m_lbCalendarName.Text = "calendar";
            // 
            // m_lbDay
            // 
            this.m_lbDay.Appearance.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.m_lbDay.Appearance.Options.UseFont = true;
            this.m_lbDay.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lbDay.Location = new System.Drawing.Point(3, 3);
            this.m_lbDay.Margin = new System.Windows.Forms.Padding(20, 5, 3, 3);
            this.m_lbDay.Name = "m_lbDay";
            this.m_lbDay.Size = new System.Drawing.Size(310, 19);
            this.m_lbDay.TabIndex = 0;
            this.m_lbDay.Text = "This Day";
            // 
            // m_btnShowDay
            // 
            this.m_btnShowDay.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.m_btnShowDay.Appearance.BackColor = Color.Transparent;
            this.m_btnShowDay.Appearance.Options.UseBackColor = true;
            this.m_btnShowDay.ButtonStyle = BorderStyles.HotFlat;
            this.m_btnShowDay.Location = new System.Drawing.Point(341, 8);
            this.m_btnShowDay.Name = "m_btnShowDay";
            this.m_btnShowDay.Size = new System.Drawing.Size(86, 28);
            this.m_btnShowDay.TabIndex = 1;
            this.m_btnShowDay.Text = "&Day";
            // 
            // m_btnWorkWeek
            // 
            this.m_btnWorkWeek.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.m_btnWorkWeek.Appearance.BackColor = Color.Transparent;
            this.m_btnWorkWeek.Appearance.Options.UseBackColor = true;
            this.m_btnWorkWeek.ButtonStyle = BorderStyles.HotFlat;
            this.m_btnWorkWeek.Location = new System.Drawing.Point(433, 8);
            this.m_btnWorkWeek.Name = "m_btnWorkWeek";
            this.m_btnWorkWeek.Size = new System.Drawing.Size(86, 28);
            this.m_btnWorkWeek.TabIndex = 2;
            this.m_btnWorkWeek.Text = "Work &Week";
            // 
            // m_btnShowWeek
            // 
            this.m_btnShowWeek.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.m_btnShowWeek.Appearance.BackColor = Color.Transparent;
            this.m_btnShowWeek.Appearance.Options.UseBackColor = true;
            this.m_btnShowWeek.ButtonStyle = BorderStyles.HotFlat;
            this.m_btnShowWeek.Location = new System.Drawing.Point(525, 8);
            this.m_btnShowWeek.Name = "m_btnShowWeek";
            this.m_btnShowWeek.Size = new System.Drawing.Size(86, 28);
            this.m_btnShowWeek.TabIndex = 3;
            this.m_btnShowWeek.Text = "&Week";
            // 
            // m_btnShowMonth
            // 
            this.m_btnShowMonth.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.m_btnShowMonth.Appearance.BackColor = Color.Transparent;
            this.m_btnShowMonth.Appearance.Options.UseBackColor = true;
            this.m_btnShowMonth.ButtonStyle = BorderStyles.HotFlat;
            this.m_btnShowMonth.Location = new System.Drawing.Point(617, 8);
            this.m_btnShowMonth.Name = "m_btnShowMonth";
            this.m_btnShowMonth.Size = new System.Drawing.Size(86, 28);
            this.m_btnShowMonth.TabIndex = 4;
            this.m_btnShowMonth.Text = "&Month";
            // 
            // m_dockManager
            // 
            this.m_dockManager.Form = this;
            this.m_dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel1});
            this.m_dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar"});
            // 
            // dockPanel1
            // 
            this.dockPanel1.Controls.Add(this.m_dockCalendarList);
            this.dockPanel1.Controls.Add(this.m_dockPanelTodo);
            this.dockPanel1.Controls.Add(this.m_dockUpcoming);
            this.dockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel1.ID = new System.Guid("9d471d55-69b0-457e-bd62-c0d5134028b1");
            this.dockPanel1.Location = new System.Drawing.Point(720, 0);
            this.dockPanel1.Name = "dockPanel1";
            this.dockPanel1.OriginalSize = new System.Drawing.Size(200, 200);
            this.dockPanel1.Size = new System.Drawing.Size(200, 704);
            this.dockPanel1.Text = "Upcoming";
            // 
            // m_dockCalendarList
            // 
            this.m_dockCalendarList.Controls.Add(this.controlContainer2);
            this.m_dockCalendarList.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.m_dockCalendarList.ID = new System.Guid("7a2ec1d8-464e-4a5a-b36c-ab6348b54264");
            this.m_dockCalendarList.Location = new System.Drawing.Point(0, 0);
            this.m_dockCalendarList.Name = "dockPanel3";
            this.m_dockCalendarList.Options.AllowDockBottom = false;
            this.m_dockCalendarList.Options.AllowDockLeft = false;
            this.m_dockCalendarList.Options.AllowDockRight = false;
            this.m_dockCalendarList.Options.AllowDockTop = false;
            this.m_dockCalendarList.Options.AllowFloating = false;
            this.m_dockCalendarList.Options.FloatOnDblClick = false;
            this.m_dockCalendarList.Options.ShowCloseButton = false;
            this.m_dockCalendarList.Options.ShowMaximizeButton = false;
            this.m_dockCalendarList.OriginalSize = new System.Drawing.Size(200, 234);
            this.m_dockCalendarList.Size = new System.Drawing.Size(200, 219);
            this.m_dockCalendarList.Text = "Show Calendar List";
            // 
            // controlContainer2
            // 
            this.controlContainer2.Controls.Add(this.m_calendar);
            this.controlContainer2.Location = new System.Drawing.Point(3, 25);
            this.controlContainer2.Name = "controlContainer2";
            this.controlContainer2.Size = new System.Drawing.Size(194, 191);
            this.controlContainer2.TabIndex = 0;
            // 
            // m_dockPanelTodo
            // 
            this.m_dockPanelTodo.Controls.Add(this.controlContainer3);
            this.m_dockPanelTodo.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.m_dockPanelTodo.ID = new System.Guid("7e605cd5-c503-4b42-a9a6-4819068feb45");
            this.m_dockPanelTodo.Location = new System.Drawing.Point(0, 447);
            this.m_dockPanelTodo.Name = "m_dockPanelTodo";
            this.m_dockPanelTodo.Options.AllowDockBottom = false;
            this.m_dockPanelTodo.Options.AllowDockLeft = false;
            this.m_dockPanelTodo.Options.AllowDockRight = false;
            this.m_dockPanelTodo.Options.AllowDockTop = false;
            this.m_dockPanelTodo.Options.AllowFloating = false;
            this.m_dockPanelTodo.Options.FloatOnDblClick = false;
            this.m_dockPanelTodo.Options.ShowCloseButton = false;
            this.m_dockPanelTodo.Options.ShowMaximizeButton = false;
            this.m_dockPanelTodo.OriginalSize = new System.Drawing.Size(200, 236);
            this.m_dockPanelTodo.Size = new System.Drawing.Size(200, 257);
            this.m_dockPanelTodo.Text = "To Do List";
            // 
            // controlContainer3
            // 
            this.controlContainer3.Controls.Add(this.m_lvCalendarList);
            this.controlContainer3.Location = new System.Drawing.Point(3, 25);
            this.controlContainer3.Name = "controlContainer3";
            this.controlContainer3.Size = new System.Drawing.Size(194, 229);
            this.controlContainer3.TabIndex = 0;
            // 
            // m_dockUpcoming
            // 
            this.m_dockUpcoming.Controls.Add(this.controlContainer1);
            this.m_dockUpcoming.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.m_dockUpcoming.ID = new System.Guid("2a0e5cba-a8aa-4936-8a6b-11aab9ea1793");
            this.m_dockUpcoming.Location = new System.Drawing.Point(0, 476);
            this.m_dockUpcoming.Name = "m_dockUpcoming";
            this.m_dockUpcoming.Options.AllowDockBottom = false;
            this.m_dockUpcoming.Options.AllowDockLeft = false;
            this.m_dockUpcoming.Options.AllowDockRight = false;
            this.m_dockUpcoming.Options.AllowDockTop = false;
            this.m_dockUpcoming.Options.AllowFloating = false;
            this.m_dockUpcoming.Options.FloatOnDblClick = false;
            this.m_dockUpcoming.Options.ShowCloseButton = false;
            this.m_dockUpcoming.Options.ShowMaximizeButton = false;
            this.m_dockUpcoming.OriginalSize = new System.Drawing.Size(200, 228);
            this.m_dockUpcoming.Size = new System.Drawing.Size(200, 228);
            this.m_dockUpcoming.Text = "Up Coming";
            // 
            // controlContainer1
            // 
            this.controlContainer1.Controls.Add(this.m_lvToDoList);
            this.controlContainer1.Location = new System.Drawing.Point(4, 23);
            this.controlContainer1.Name = "controlContainer1";
            this.controlContainer1.Size = new System.Drawing.Size(192, 201);
            this.controlContainer1.TabIndex = 0;
            // 
            // m_pnlLeft
            // 
            this.m_pnlLeft.Controls.Add(this.m_scheduler);
            this.m_pnlLeft.Controls.Add(this.m_pnlView);
            this.m_pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.m_pnlLeft.Name = "m_calendarPanel";
            this.m_pnlLeft.Size = new System.Drawing.Size(714, 704);
            this.m_pnlLeft.TabIndex = 11;
            // 
            // dockLine
            // 
            this.dockLine.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockLine.Location = new System.Drawing.Point(714, 0);
            this.dockLine.Name = "dockLine";
            this.dockLine.Size = new System.Drawing.Size(6, 704);
            this.dockLine.TabIndex = 12;
            this.dockLine.TabStop = false;
            // 
            // CtrlCalendar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlLeft);
            this.Controls.Add(this.dockLine);
            this.Controls.Add(this.dockPanel1);
            this.Name = "CtrlCalendar";
            this.Size = new System.Drawing.Size(920, 704);
            ((System.ComponentModel.ISupportInitialize)(this.m_storage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_calendar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_scheduler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlView)).EndInit();
            this.m_pnlView.ResumeLayout(false);
            this.m_tblTitle.ResumeLayout(false);
            this.m_tblTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dockManager)).EndInit();
            this.dockPanel1.ResumeLayout(false);
            this.m_dockCalendarList.ResumeLayout(false);
            this.controlContainer2.ResumeLayout(false);
            this.m_dockPanelTodo.ResumeLayout(false);
            this.controlContainer3.ResumeLayout(false);
            this.m_dockUpcoming.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLeft)).EndInit();
            this.m_pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Compares by Calendar.StartTime only, so two items with the same start compare equal.
        /// Their relative order after List.Sort is not fixed.
        /// </summary>
        private class CalendarLongComparer : IComparer<CalendarLong>
        {
            public int Compare(CalendarLong x, CalendarLong y)
            {
                var ax = x as CalendarLong;
                var ay = y as CalendarLong;
                return ax.Calendar.StartTime.CompareTo(ay.Calendar.StartTime);
            }
        }

        private void OnCalendarTimeChanged(object c, EventArgs e)
        {
            // Runs on every change of the visible interval. The label timer restarts only when the
            // interval differs from the one last shown. The fetch below goes out every time, at
            // once, for the new interval.
            m_timerCalendar.Enabled = false;

            var fromTime = StartTime;
            var toTime = EndTime;

            if (m_oldStart != fromTime
                || m_oldEnd != toTime)
            {
                m_timerCalendar.Enabled = true;
            }

            var module = ModuleInfoCollection.InstanceOf()[ModuleConstant.CALENDAR].PrimaryModule;
            // When the calendar module has no primary module, no fetch is requested.
            if (module == null)
                return;

            // The fetch uses fromTime and toTime, the interval that is visible now.
            var args = new FetchAppointmentsEventArgs(fromTime, toTime);
            // FIND_CALENDARS is performed with this control as the sender and the interval that is
            // visible now.
            module.PerformAction(ActionConstant.FIND_CALENDARS, this, args);
        }

        #region Calendar easy tools
        /// <summary>
        /// Set as the active editor localizer in the constructor. Every string other than the date
        /// editor's Today text falls back to the DevExpress default.
        /// </summary>
        public class EditorLocalizer : DevExpress.XtraEditors.Controls.Localizer
        {
            public override string GetLocalizedString(DevExpress.XtraEditors.Controls.StringId id)
            {
                if (id == DevExpress.XtraEditors.Controls.StringId.DateEditToday)
                    return LanguageService.GetString("TX_CALENDAR_BTN_TODAY");
                return base.GetLocalizedString(id);
            }
        }
        #endregion
    }
}
