/*
 * Shows and edits one task in two columns: a top-down list of field panels on the left and the
 * link and assignee sub-controls on the right. The constructor builds the designer controls, hides
 * panels the field config turns off, binds each editor to the inherited m_bdsEntity with
 * converters for UTC dates and reminder minutes, and attaches the event handlers. Bind then fills
 * the priority, status and type lists from the view model, passes it to the base class and the two
 * sub-controls, and subscribes to the task's PropertyChanged. From then on, moving the start date
 * shifts the due date by the remembered length in m_duration, and each due-date change refreshes
 * that length and marks the due time when it lies before the start. m_bLoaded keeps the status and
 * reminder handlers quiet until Load, and Dispose and the next Bind unhook the task they held.
 */
using System;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{

    /// <summary>
    /// Control that has the controls for details of an task object
    /// </summary>
    public class CtrlTaskDetails : CtrlTaskDetailsBase
    {
        /// <summary>
        /// Remembered task length, used to move the due date along with the start. It is one hour
        /// until a bound task gives a positive span.
        /// </summary>
        TimeSpan m_duration;
        /// <summary>
        /// False until Load. Guards the status and reminder handlers, so values pushed in while
        /// binding do not overwrite percent complete or raise a reminder change.
        /// </summary>
        bool m_bLoaded = false;

        /// <summary>
        /// Owns the components created with it in InitializeComponent, including the error
        /// provider, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label m_lblCreatedBy;
        /// <summary>
        /// The left side holds the field panels and the right side the link and assignee panels,
        /// with the designer splitter at 380 pixels.
        /// </summary>
        private DevExpress.XtraEditors.SplitContainerControl m_splMain;
        private System.Windows.Forms.FlowLayoutPanel m_flowAvatarPanel;
        private System.Windows.Forms.FlowLayoutPanel m_flowDetailsPanel;
        private DevExpress.XtraEditors.PanelControl m_pnlSubject;
        private DevExpress.XtraEditors.PanelControl m_pnlStartDate;
        private DevExpress.XtraEditors.PanelControl m_pnlEndDate;
        private DevExpress.XtraEditors.PanelControl m_pnlType;
        private DevExpress.XtraEditors.PanelControl m_pnlPriority;
        private DevExpress.XtraEditors.PanelControl m_pnlCreatedInfo;
        private DevExpress.XtraEditors.TextEdit m_txtCreatedBy;
        private DevExpress.XtraEditors.PanelControl m_pnlLinkedTo;
        private DevExpress.XtraEditors.PanelControl m_pnlAssignTo;
        private System.Windows.Forms.Label m_lblSubject;
        private DevExpress.XtraEditors.TextEdit m_txtSubject;
        private DevExpress.XtraEditors.DateEdit m_deStartDate;
        private System.Windows.Forms.Label m_lblStartDate;
        private DevExpress.XtraEditors.DateEdit m_deEndDate;
        private System.Windows.Forms.Label m_lblEndDate;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_cboTypes;
        private System.Windows.Forms.Label m_lblType;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_cboPriority;
        private System.Windows.Forms.Label m_lblPriority;
        private System.Windows.Forms.Label m_lblStatus;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_cboStatus;
        private DevExpress.XtraEditors.SpinEdit m_spnComplete;
        private System.Windows.Forms.Label m_labelPercent;
        private DevExpress.XtraEditors.CheckEdit m_chkEmailReminder;
        private DevExpress.XtraEditors.ComboBoxEdit m_cboEmailReminder;
        private DevExpress.XtraEditors.ComboBoxEdit m_cboPopupReminder;
        private DevExpress.XtraEditors.CheckEdit m_chkPopupReminder;
        private DevExpress.XtraEditors.PanelControl m_pnlStatus;
        private DevExpress.XtraEditors.PanelControl m_pnlComplete;
        private DevExpress.XtraEditors.PanelControl m_pnlEmailReminder;
        private DevExpress.XtraEditors.PanelControl m_pnlPopupReminder;
        private DevExpress.XtraEditors.TimeEdit m_ceStartTime;
        private DevExpress.XtraEditors.TimeEdit m_ceEndTime;
        private DevExpress.XtraEditors.TextEdit m_txtCreatedOn;
        private System.Windows.Forms.Label m_lblCreateOn;
        /// <summary>
        /// Bound in Bind to the same m_bdsEntity as the editors, so it follows the current task
        /// together with them.
        /// </summary>
        private CtrlTaskLinkTo m_ctrlLinkedTo;
        /// <summary>
        /// Bound like the links control. Bind makes it read-only when the view model does not allow
        /// assigning.
        /// </summary>
        private CtrlTaskAssignTo m_ctrlAssigned;
        /// <summary>
        /// Shows its mark only on m_ceEndTime, set and cleared from the END_DATE case of
        /// OnTaskPropertyChanged.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider m_dxErrorProvider;
        private DevExpress.XtraEditors.PanelControl m_pnlCustomField1;
        private DevExpress.XtraEditors.TextEdit m_txtCustomField1;
        private System.Windows.Forms.Label m_lblCustomField1;
        private DevExpress.XtraEditors.PanelControl m_pnlCustomField2;
        private DevExpress.XtraEditors.TextEdit m_txtCustomField2;
        private System.Windows.Forms.Label m_lblCustomField2;
        private DevExpress.XtraEditors.PanelControl m_pnlCustomField3;
        private DevExpress.XtraEditors.TextEdit m_txtCustomField3;
        private System.Windows.Forms.Label m_lblCustomField3;

        /// <summary>
        /// Builds and wires the control only; it shows no task until Bind supplies a view model.
        /// </summary>
        public CtrlTaskDetails()
        {

            m_duration = TimeSpan.FromHours(1);
            // Creates every child control. InitializeControls, AddDataBinding and
            // AssignEventHandlers all use these fields, so they cannot run before this call.
            InitializeComponent();

            // Controls are set up before bindings are added, and handlers are attached last.
            InitializeControls();
            AddDataBinding();
            AssignEventHandlers();

        }//CtrlTaskDetails

        /// <summary>
        /// Set up the controls
        /// </summary>
        private void InitializeControls()
        {
            // Layout is held while panels are hidden and labels change, then run once at the end.
            SuspendLayout();

            //Set task status and priority to be used as small images
            m_cboStatus.Properties.SmallImages = ControlIconList.TaskStatusIcons;
            // The icon indexes that Bind gives to each priority and status item point into these
            // two lists. The type box gets no image list, and its items carry no index.
            m_cboPriority.Properties.SmallImages = ControlIconList.TaskPriorityIcons;

            // A hidden panel is skipped by the top-down flow panel, so the panels below it move up
            // and leave no gap.
            ConfigFields();

            //Reminder
            InitializeReminder();

           ((RepositoryItemTimeEdit)this.m_ceStartTime.Properties).Mask.EditMask = Format.GetShortTimeFormat();
           ((RepositoryItemTimeEdit)this.m_ceEndTime.Properties).Mask.EditMask = Format.GetShortTimeFormat();
            //Change the label for all the controls
            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        /// <summary>
        /// Sets each panel's visibility from its IsVisible flag in the task field config. The
        /// created-info panel has no flag here and always keeps its designer visibility.
        /// </summary>
        private void ConfigFields()
        {
            // Visibility is read from the field config only here, at construction.
            m_pnlSubject.Visible = TaskFieldsConfig.InstanceOf().NameField.IsVisible;
            m_pnlStartDate.Visible = TaskFieldsConfig.InstanceOf().StartDateField.IsVisible;
            m_pnlEndDate.Visible = TaskFieldsConfig.InstanceOf().EndDateField.IsVisible;
            m_pnlType.Visible = TaskFieldsConfig.InstanceOf().TypeField.IsVisible;
            m_pnlPriority.Visible = TaskFieldsConfig.InstanceOf().PriorityField.IsVisible;
            m_pnlStatus.Visible = TaskFieldsConfig.InstanceOf().StatusField.IsVisible;
            m_pnlComplete.Visible = TaskFieldsConfig.InstanceOf().CompleteField.IsVisible;
            m_pnlEmailReminder.Visible = TaskFieldsConfig.InstanceOf().EmailReminderField.IsVisible;
            m_pnlPopupReminder.Visible = TaskFieldsConfig.InstanceOf().PopupReminderField.IsVisible;

            // These two flags also decide which branch OnAvatarPanelSizeChanged takes when sizing
            // the right-hand column.
            m_pnlLinkedTo.Visible = TaskFieldsConfig.InstanceOf().LinksField.IsVisible;
            m_pnlAssignTo.Visible = TaskFieldsConfig.InstanceOf().AssignToField.IsVisible;

            m_pnlCustomField1.Visible = TaskFieldsConfig.InstanceOf().CustomField1Field.IsVisible;
            m_pnlCustomField2.Visible = TaskFieldsConfig.InstanceOf().CustomField2Field.IsVisible;
            m_pnlCustomField3.Visible = TaskFieldsConfig.InstanceOf().CustomField3Field.IsVisible;
        }

        /// <summary>
        /// Initialize the settings for reminder
        /// </summary>
        private void InitializeReminder()
        {
            //PopupReminder
            m_cboPopupReminder.Properties.Items.AddRange(ReminderUtils.ReminderTimes);
            // Reminders start off with their boxes disabled until a bound task sets the check
            // state.
            m_chkPopupReminder.Checked = false;
            m_cboPopupReminder.Enabled = false;

            //EmailReminder
            m_cboEmailReminder.Properties.Items.AddRange(ReminderUtils.ReminderTimes);
            // This and the popup setting run before AssignEventHandlers, so neither check handler
            // fires for these initial values.
            m_chkEmailReminder.Checked = false;
            m_cboEmailReminder.Enabled = false;
        }

        /// <summary>
        /// Create the data bindings for the controls on the page
        /// </summary>
        private void AddDataBinding()
        {
            // All bindings here enable formatting and use OnPropertyChanged, so an edit reaches
            // the entity as soon as the editor value changes, not only when focus leaves the
            // editor.
            m_txtSubject.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.NAME,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            m_deStartDate.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.START_DATE,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            // Start date and start time are bound to the same START_DATE field. Each converts UTC
            // to local for display and back to UTC on parse, so editing either one writes the
            // whole value.
            m_deStartDate.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            m_deStartDate.DataBindings[0].Parse += BindingUtils.SwitchToUTCTime;
            m_ceStartTime.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.START_DATE,
                                            true, DataSourceUpdateMode.OnPropertyChanged);
            m_ceStartTime.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            m_ceStartTime.DataBindings[0].Parse += BindingUtils.SwitchToUTCTime;
            // Same pairing as the start: both end editors write END_DATE in UTC.
            m_deEndDate.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.END_DATE,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            m_deEndDate.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            m_deEndDate.DataBindings[0].Parse += BindingUtils.SwitchToUTCTime;
            m_ceEndTime.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.END_DATE,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            m_ceEndTime.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            m_ceEndTime.DataBindings[0].Parse += BindingUtils.SwitchToUTCTime;
            // The items that Bind adds hold the TaskPriority objects themselves as values, so a
            // bound priority shows only when it equals one of those objects.
            m_cboPriority.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.PRIORITY,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            // The status values are TaskStatus objects in the same way, and choosing one also runs
            // OnStatusChanged.
            m_cboStatus.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.STATUS,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboTypes.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.TYPE,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            // The designer limits the spin editor to whole numbers up to 100. OnStatusChanged can
            // overwrite the value entered here.
            m_spnComplete.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.PERCENT_COMPLETE,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboEmailReminder.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.EMAIL_REMINDER,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            // The bound value is in minutes, and the box shows the matching ReminderTimes text.
            m_cboEmailReminder.DataBindings[0].Format += BindingUtils.SwitchToReminderString;
            m_cboEmailReminder.DataBindings[0].Parse += BindingUtils.SwitchToReminderMinutes;
            m_chkEmailReminder.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.IS_EMAIL_REMINDER,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            // The check boxes use their own converters for the IS_EMAIL_REMINDER and
            // IS_POPUP_REMINDER values.
            m_chkEmailReminder.DataBindings[0].Format += BindingUtils.SwitchReminderCheck;
            m_chkEmailReminder.DataBindings[0].Parse += BindingUtils.SwitchTaskEmailReminder;
            m_cboPopupReminder.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.POPUP_REMINDER,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboPopupReminder.DataBindings[0].Format += BindingUtils.SwitchToReminderString;
            m_cboPopupReminder.DataBindings[0].Parse += BindingUtils.SwitchToReminderMinutes;
            m_chkPopupReminder.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.IS_POPUP_REMINDER,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            m_chkPopupReminder.DataBindings[0].Format += BindingUtils.SwitchReminderCheck;
            m_chkPopupReminder.DataBindings[0].Parse += BindingUtils.SwitchTaskPopupReminder;
            m_txtCreatedBy.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.INSERT_USER,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            // Format only, with no Parse: the created-by and created-on boxes are read-only and
            // never write back.
            m_txtCreatedBy.DataBindings[0].Format += EntityBindingUtils.SwitchToUserName;
            m_txtCreatedOn.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.INSERT_DATE,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtCreatedOn.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            // The three custom fields bind as plain text with no converters.
            m_txtCustomField1.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.CUSTOM_FIELD1,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtCustomField2.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.CUSTOM_FIELD2,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtCustomField3.DataBindings.Add(BindingPropertyName.EDITVALUE, m_bdsEntity, TaskFields.CUSTOM_FIELD3,
                                           true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Assign the event handlers for this control
        /// </summary>
        private void AssignEventHandlers()
        {
            // Load runs once, before the control is first shown, and sets m_bLoaded there.
            Load += OnLoad;
            m_chkPopupReminder.CheckedChanged += OnPopupCheckChanged;
            m_chkEmailReminder.CheckedChanged += OnEmailCheckChanged;
            m_cboEmailReminder.SelectedIndexChanged += OnReminderComboChanged;
            m_cboPopupReminder.SelectedIndexChanged += OnReminderComboChanged;
            m_deEndDate.EditValueChanging += OnDateChanging;
            // The status handler listens to SelectedValueChanged and not to the entity, so it
            // reacts only to changes made through the combo.
            m_cboStatus.SelectedValueChanged += OnStatusChanged;
        }

        public void SetDefaultFocus() {
            m_txtSubject.Focus();
        }

        /// <summary>
        /// Marks the control as loaded and then applies both column widths once.
        /// </summary>
        void OnLoad(object sender, EventArgs e)
        {
            m_bLoaded = true;

            // Run both size handlers once on load so the widths are set even when no resize
            // follows.
            OnPanelSizeChanged(this, System.EventArgs.Empty);

            //Work around the flowlayout control issue
            OnAvatarPanelSizeChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Wired in the designer to the details flow panel's SizeChanged. Example: a client width
        /// of 380 gives a subject panel 351 wide. Only the subject panel has no right anchor. In a
        /// top-down flow, the panels anchored left and right stretch to the widest control in the
        /// column, so this one width sets the width of the whole column.
        /// </summary>
        void OnPanelSizeChanged(object sender, System.EventArgs e)
        {
            //Force subject panel control's width to be flow layout panel's width
            m_pnlSubject.Width = m_flowDetailsPanel.ClientSize.Width - 29;
        }

        void OnStatusChanged(object sender, System.EventArgs e)
        {
            // Picking a status copies its Complete value into PercentComplete, replacing any value
            // typed before.
            if (m_bLoaded)
            {
                // The status is read back from the entity and not from the combo. This relies on
                // the OnPropertyChanged binding having already stored the new choice.
                TaskStatus status = ViewModel.Entity.Status;
                // Example: a status whose Complete is 100 sets the spin editor to 100 through the
                // bound PERCENT_COMPLETE value.
                ViewModel.Entity.PercentComplete = (decimal)status.Complete;
            }
        }

        /// <summary>
        /// Wired in the designer to the right-hand flow panel's SizeChanged and called once from
        /// OnLoad. Example: a client width of 333 gives 324, the designer width of both panels.
        /// When neither panel is visible, nothing changes.
        /// </summary>
        void OnAvatarPanelSizeChanged(object sender, System.EventArgs e)
        {
            // When the links panel shows, both panels stretch with the column. Otherwise the
            // assignee panel alone is sized by hand.
            if (m_pnlLinkedTo.Visible) {
                // With the right anchor, the assignee panel stretches to the width of the links
                // panel set on the next line.
                m_pnlAssignTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                m_pnlLinkedTo.Width = m_flowAvatarPanel.ClientSize.Width - 9;
            }
            else if (m_pnlAssignTo.Visible)
            {
                // With no right anchor, the width set on the next line is kept as it stands and
                // not stretched to the column.
                m_pnlAssignTo.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                m_pnlAssignTo.Width = m_flowAvatarPanel.ClientSize.Width - 9;
            }
        }

        /// <summary>
        /// Event handler for property change event on popup and email 
        /// reminder combo box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnReminderComboChanged(object sender, System.EventArgs e)
        {
            if (m_bLoaded)
            {
                // Both reminder boxes raise the single REMINDER change, whichever of them moved.
                OnPropertyChanged(TaskFields.REMINDER);
            }
        }

        /// <summary>
        /// Wired to EditValueChanging of the due-date editor. Example: with a start of 10 March at
        /// 14:00, a new due date of 9 March is refused, and 10 March at 09:00 passes.
        /// </summary>
        void OnDateChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // A cleared due date becomes DateTime.MinValue, which lies before any real start date,
            // so clearing the field is refused.
            System.DateTime newValue = e.NewValue != null ? (System.DateTime)e.NewValue : System.DateTime.MinValue;
            // Only the date parts are compared. A due time earlier on the start day passes here
            // and is flagged by the END_DATE case in OnTaskPropertyChanged. Only the date editor
            // is guarded this way; the time editor is not.
            if (newValue.Date < ViewModel.Entity.StartDate.Date)
            {
                // Cancelling keeps the editor's previous value, so the refused date never reaches
                // the binding or the entity.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Subscribed in Bind to the current task only. It reacts to start and due date changes and
        /// ignores all other properties.
        /// </summary>
        void OnTaskPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case TaskFields.START_DATE:
                    // Moving the start shifts the due date by the stored length. Example: start
                    // 9:00 and due 11:00 give 2 hours; moving the start to 13:00 sets the due date
                    // to 15:00.
                    ViewModel.Entity.EndDate = ViewModel.Entity.StartDate + m_duration;
                    break;
                case TaskFields.END_DATE:

                    // The length is refreshed before the check, so a due date before the start
                    // keeps the previous positive length for the next start move.
                    ValidateDuration();

                    // Start equal to the due date counts as valid. A non-null message marks the
                    // time editor, and null clears the mark.
                    string errMsg = ViewModel.Entity.StartDate <= ViewModel.Entity.EndDate ? null
                    : LanguageService.GetString(LangResBizPanelTask.DUE_TIME_LATER_THAN_START_TIME);
                    m_dxErrorProvider.SetError(m_ceEndTime, errMsg);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Stores the task's current length for the START_DATE case. It is called once in Bind and
        /// on every due-date change. Example: start 9:00 and due 10:30 store 1.5 hours.
        /// </summary>
        private void ValidateDuration()
        {
           
            // SqlDateTime.MinValue is 1 January 1753. An unset date such as DateTime.MinValue
            // falls below it and leaves the stored length unchanged.
            if (ViewModel.Entity.StartDate >= SqlDateTime.MinValue.Value && ViewModel.Entity.EndDate >= SqlDateTime.MinValue.Value)
            {
                // A zero or negative span never replaces the length, so m_duration stays positive.
                if (ViewModel.Entity.EndDate > ViewModel.Entity.StartDate) m_duration = ViewModel.Entity.EndDate - ViewModel.Entity.StartDate;
            }
        }

        /// <summary>
        /// Runs on every change of the check, including one that binding pushes from a task, so the
        /// combo's enabled state follows the loaded task.
        /// </summary>
        void OnPopupCheckChanged(object sender, System.EventArgs e)
        {
            m_cboPopupReminder.Enabled = m_chkPopupReminder.Checked;
            if (string.IsNullOrEmpty(m_cboPopupReminder.Text))
            {
                // An empty box gets the third ReminderTimes entry as its default. This relies on
                // that list holding at least three items, and it also runs when the box is
                // unchecked.
                m_cboPopupReminder.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// The email twin of OnPopupCheckChanged, with the same default index of 2 for an empty
        /// box.
        /// </summary>
        void OnEmailCheckChanged(object sender, System.EventArgs e)
        {
            m_cboEmailReminder.Enabled = m_chkEmailReminder.Checked;
            if (string.IsNullOrEmpty(m_cboEmailReminder.Text))
            {
                // Setting the index raises SelectedIndexChanged. Once the control has loaded, that
                // reaches OnReminderComboChanged, and the binding writes the chosen minutes to
                // EMAIL_REMINDER.
                m_cboEmailReminder.SelectedIndex = 2;
            }
        }

        /// <summary>
        /// Bind the details controls to the entity
        /// </summary>
        /// <param name="viewModel"></param>
        public override void Bind(PELDEBEX.ServerCluster.Module.TaskViewModel viewModel)
        {
            // The lists are cleared so repeated Bind calls do not duplicate entries. They are
            // filled before base.Bind so the bound Priority, Status and Type values can match an
            // item.
            m_cboPriority.Properties.Items.Clear();
            // Each item pairs the display name with the TaskPriority object. Its icon index points
            // into TaskPriorityIcons.
            foreach (TaskPriority p in viewModel.TaskPriorities)
            {
                ImageComboBoxItem item = new ImageComboBoxItem(
                    p.Name, //description
                    p,      //value
                    p.IconIndex); //image index
                m_cboPriority.Properties.Items.Add(item);
            }

            m_cboStatus.Properties.Items.Clear();
            foreach (TaskStatus p in viewModel.TaskStatuses)
            {
                // The icon index points into TaskStatusIcons, set in InitializeControls.
                ImageComboBoxItem item = new ImageComboBoxItem(
                                           p.Name, //description
                                           p,      //value
                                           p.IconIndex); //image index
                m_cboStatus.Properties.Items.Add(item);
            }

            m_cboTypes.Properties.Items.Clear();
            foreach (TaskType p in viewModel.TaskTypes)
            {
                // Types use the two-argument item with no image, which matches the type box having
                // no image list.
                ImageComboBoxItem item = new ImageComboBoxItem(
                                            p.Name, //description
                                            p);      //value
                m_cboTypes.Properties.Items.Add(item);
            }

            // Unhook the task bound before, while ViewModel still holds it. After base.Bind the
            // old task can no longer be reached, and a later rebind would leave it calling this
            // control.
            Task task = ViewModel?.Entity;
            // Null on the first Bind, or whenever no view model or task was set before, so nothing
            // is unhooked then.
            if (task != null) {
                task.PropertyChanged -= OnTaskPropertyChanged;
            }

            base.Bind(viewModel);

            //Linked To
            m_ctrlLinkedTo.Bind(m_bdsEntity);
            // The caption comes from the field config entry's string form and is set again on each
            // Bind.
            m_ctrlLinkedTo.Caption = TaskFieldsConfig.InstanceOf().LinksField.ToString();

            //Assign To
            m_ctrlAssigned.Bind(m_bdsEntity);
            m_ctrlAssigned.Caption = TaskFieldsConfig.InstanceOf().AssignToField.ToString();
            if (!viewModel.EnableAssign)
            {
                // The assignee list stays read-only once set; nothing in Bind turns it back on.
                m_ctrlAssigned.SetReadOnly();
            }

            // Take the length from the new task before subscribing, so the first start move keeps
            // that task's own span and not the previous one or the one-hour default.
            ValidateDuration();
            // Subscribed last, so changes made during binding do not shift the due date.
            viewModel.Entity.PropertyChanged += OnTaskPropertyChanged;
        }

        /// <summary>
        /// The event handler that occurs when the language is changed.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            // The base handler runs first, so the label texts set below are applied after anything
            // it sets.
            base.OnLanguageChanged();

            // Field labels come from the field config; the created-by and created-on labels come
            // from language resources.
            m_lblSubject.Text = TaskFieldsConfig.InstanceOf().NameField.GetLabelText();
            m_lblStartDate.Text = TaskFieldsConfig.InstanceOf().StartDateField.GetLabelText();
            m_lblEndDate.Text = TaskFieldsConfig.InstanceOf().EndDateField.GetLabelText();
            m_lblType.Text = TaskFieldsConfig.InstanceOf().TypeField.GetLabelText();
            m_lblPriority.Text = TaskFieldsConfig.InstanceOf().PriorityField.GetLabelText();
            m_lblStatus.Text = TaskFieldsConfig.InstanceOf().StatusField.GetLabelText();
            m_labelPercent.Text = TaskFieldsConfig.InstanceOf().CompleteField.GetLabelText();
            // The reminder checks have no separate label; the label text goes into each check's
            // own Text.
            m_chkEmailReminder.Text = TaskFieldsConfig.InstanceOf().EmailReminderField.GetLabelText();
            m_chkPopupReminder.Text = TaskFieldsConfig.InstanceOf().PopupReminderField.GetLabelText();

            m_lblCustomField1.Text = TaskFieldsConfig.InstanceOf().CustomField1Field.GetLabelText();
            m_lblCustomField2.Text = TaskFieldsConfig.InstanceOf().CustomField2Field.GetLabelText();
            m_lblCustomField3.Text = TaskFieldsConfig.InstanceOf().CustomField3Field.GetLabelText();

            // These two labels are not in the field config, so they come straight from the task
            // panel language resources.
            m_lblCreatedBy.Text = LanguageService.GetString(LangResBizPanelTask.CREATED_BY);
            m_lblCreateOn.Text = LanguageService.GetString(LangResBizPanelTask.CREATED_ON);
        }

        /// <summary>
        /// When disposing, this unhooks the bound task so the task no longer calls this control. It
        /// then disposes the component container, which holds the error provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                Task task = ViewModel?.Entity;
                if (task != null) {
                    task.PropertyChanged -= OnTaskPropertyChanged;
                }
                if(components != null)
                {
                    components.Dispose();
                }
            }

            // The base class is disposed in both cases. When disposing is false, only the base
            // cleanup runs.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The split container holds the details flow of thirteen panels on the
        /// left and the links and assignee panels on the right. Both flow panels get their
        /// SizeChanged handlers here, so those handlers can run during layout before Load. The
        /// label texts set here are replaced by OnLanguageChanged, and the binding sources of the
        /// base class are wrapped in BeginInit and EndInit together with the editors.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_lblCreatedBy = new System.Windows.Forms.Label();
            this.m_splMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.m_flowDetailsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_pnlSubject = new DevExpress.XtraEditors.PanelControl();
            this.m_txtSubject = new DevExpress.XtraEditors.TextEdit();
            this.m_lblSubject = new System.Windows.Forms.Label();
            this.m_pnlStartDate = new DevExpress.XtraEditors.PanelControl();
            this.m_ceStartTime = new DevExpress.XtraEditors.TimeEdit();
            this.m_deStartDate = new DevExpress.XtraEditors.DateEdit();
            this.m_lblStartDate = new System.Windows.Forms.Label();
            this.m_pnlEndDate = new DevExpress.XtraEditors.PanelControl();
            this.m_ceEndTime = new DevExpress.XtraEditors.TimeEdit();
            this.m_deEndDate = new DevExpress.XtraEditors.DateEdit();
            this.m_lblEndDate = new System.Windows.Forms.Label();
            this.m_pnlType = new DevExpress.XtraEditors.PanelControl();
            this.m_cboTypes = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_lblType = new System.Windows.Forms.Label();
            this.m_pnlPriority = new DevExpress.XtraEditors.PanelControl();
            this.m_cboPriority = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_lblPriority = new System.Windows.Forms.Label();
            this.m_pnlStatus = new DevExpress.XtraEditors.PanelControl();
            this.m_cboStatus = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_lblStatus = new System.Windows.Forms.Label();
            this.m_pnlComplete = new DevExpress.XtraEditors.PanelControl();
            this.m_spnComplete = new DevExpress.XtraEditors.SpinEdit();
            this.m_labelPercent = new System.Windows.Forms.Label();
            this.m_pnlPopupReminder = new DevExpress.XtraEditors.PanelControl();
            this.m_cboPopupReminder = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_chkPopupReminder = new DevExpress.XtraEditors.CheckEdit();
            this.m_pnlEmailReminder = new DevExpress.XtraEditors.PanelControl();
            this.m_chkEmailReminder = new DevExpress.XtraEditors.CheckEdit();
            this.m_cboEmailReminder = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_pnlCustomField1 = new DevExpress.XtraEditors.PanelControl();
            this.m_txtCustomField1 = new DevExpress.XtraEditors.TextEdit();
            this.m_lblCustomField1 = new System.Windows.Forms.Label();
            this.m_pnlCustomField2 = new DevExpress.XtraEditors.PanelControl();
            this.m_txtCustomField2 = new DevExpress.XtraEditors.TextEdit();
            this.m_lblCustomField2 = new System.Windows.Forms.Label();
            this.m_pnlCustomField3 = new DevExpress.XtraEditors.PanelControl();
            this.m_txtCustomField3 = new DevExpress.XtraEditors.TextEdit();
            this.m_lblCustomField3 = new System.Windows.Forms.Label();
            this.m_pnlCreatedInfo = new DevExpress.XtraEditors.PanelControl();
            this.m_txtCreatedOn = new DevExpress.XtraEditors.TextEdit();
            this.m_lblCreateOn = new System.Windows.Forms.Label();
            this.m_txtCreatedBy = new DevExpress.XtraEditors.TextEdit();
            this.m_flowAvatarPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.m_pnlLinkedTo = new DevExpress.XtraEditors.PanelControl();
            this.m_ctrlLinkedTo = new CtrlTaskLinkTo();
            this.m_pnlAssignTo = new DevExpress.XtraEditors.PanelControl();
            this.m_ctrlAssigned = new CtrlTaskAssignTo();
            this.m_dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain)).BeginInit();
            this.m_splMain.SuspendLayout();
            this.m_flowDetailsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlSubject)).BeginInit();
            this.m_pnlSubject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtSubject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlStartDate)).BeginInit();
            this.m_pnlStartDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ceStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_deStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_deStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlEndDate)).BeginInit();
            this.m_pnlEndDate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ceEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_deEndDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_deEndDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlType)).BeginInit();
            this.m_pnlType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cboTypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlPriority)).BeginInit();
            this.m_pnlPriority.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cboPriority.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlStatus)).BeginInit();
            this.m_pnlStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlComplete)).BeginInit();
            this.m_pnlComplete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_spnComplete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlPopupReminder)).BeginInit();
            this.m_pnlPopupReminder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cboPopupReminder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkPopupReminder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlEmailReminder)).BeginInit();
            this.m_pnlEmailReminder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkEmailReminder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cboEmailReminder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCustomField1)).BeginInit();
            this.m_pnlCustomField1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCustomField1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCustomField2)).BeginInit();
            this.m_pnlCustomField2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCustomField2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCustomField3)).BeginInit();
            this.m_pnlCustomField3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCustomField3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCreatedInfo)).BeginInit();
            this.m_pnlCreatedInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCreatedOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCreatedBy.Properties)).BeginInit();
            this.m_flowAvatarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLinkedTo)).BeginInit();
            this.m_pnlLinkedTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlAssignTo)).BeginInit();
            this.m_pnlAssignTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dxErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblCreatedBy
            // 
            this.m_lblCreatedBy.AutoSize = true;
            this.m_lblCreatedBy.Location = new System.Drawing.Point(9, 7);
            this.m_lblCreatedBy.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblCreatedBy.Name = "m_lblCreatedBy";
            this.m_lblCreatedBy.Size = new System.Drawing.Size(65, 13);
            this.m_lblCreatedBy.TabIndex = 0;
            this.m_lblCreatedBy.Text = "Created by:";
            this.m_lblCreatedBy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_splMain
            // 
            this.m_splMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.m_splMain.Location = new System.Drawing.Point(0, 0);
            this.m_splMain.Name = "m_splMain";
            this.m_splMain.Panel1.Controls.Add(this.m_flowDetailsPanel);
            this.m_splMain.Panel1.Text = "Panel1";
            this.m_splMain.Panel2.Controls.Add(this.m_flowAvatarPanel);
            this.m_splMain.Panel2.Text = "Panel2";
            this.m_splMain.Size = new System.Drawing.Size(718, 462);
            this.m_splMain.SplitterPosition = 380;
            this.m_splMain.TabIndex = 92;
            this.m_splMain.Text = "m_splMain";
            // 
            // m_flowDetailsPanel
            // 
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlSubject);
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlStartDate);
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlEndDate);
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlType);
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlPriority);
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlStatus);
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlComplete);
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlPopupReminder);
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlEmailReminder);
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlCustomField1);
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlCustomField2);
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlCustomField3);
            this.m_flowDetailsPanel.Controls.Add(this.m_pnlCreatedInfo);
            this.m_flowDetailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flowDetailsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_flowDetailsPanel.Location = new System.Drawing.Point(0, 0);
            this.m_flowDetailsPanel.Name = "m_flowDetailsPanel";
            this.m_flowDetailsPanel.Padding = new System.Windows.Forms.Padding(20, 20, 0, 0);
            this.m_flowDetailsPanel.Size = new System.Drawing.Size(380, 462);
            this.m_flowDetailsPanel.TabIndex = 0;
            this.m_flowDetailsPanel.SizeChanged += new System.EventHandler(this.OnPanelSizeChanged);
            // 
            // m_pnlSubject
            // 
            this.m_pnlSubject.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlSubject.Controls.Add(this.m_txtSubject);
            this.m_pnlSubject.Controls.Add(this.m_lblSubject);
            this.m_pnlSubject.Location = new System.Drawing.Point(21, 21);
            this.m_pnlSubject.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlSubject.Name = "m_pnlSubject";
            this.m_pnlSubject.Size = new System.Drawing.Size(352, 28);
            this.m_pnlSubject.TabIndex = 0;
            // 
            // m_txtSubject
            // 
            this.m_txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtSubject.Location = new System.Drawing.Point(80, 3);
            this.m_txtSubject.Margin = new System.Windows.Forms.Padding(20);
            this.m_txtSubject.Name = "m_txtSubject";
            this.m_txtSubject.Size = new System.Drawing.Size(267, 20);
            this.m_txtSubject.TabIndex = 1;
            // 
            // m_lblSubject
            // 
            this.m_lblSubject.AutoSize = true;
            this.m_lblSubject.Location = new System.Drawing.Point(9, 6);
            this.m_lblSubject.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblSubject.Name = "m_lblSubject";
            this.m_lblSubject.Size = new System.Drawing.Size(31, 13);
            this.m_lblSubject.TabIndex = 0;
            this.m_lblSubject.Text = "Subject:";
            this.m_lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlStartDate
            // 
            this.m_pnlStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlStartDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlStartDate.Controls.Add(this.m_ceStartTime);
            this.m_pnlStartDate.Controls.Add(this.m_deStartDate);
            this.m_pnlStartDate.Controls.Add(this.m_lblStartDate);
            this.m_pnlStartDate.Location = new System.Drawing.Point(21, 51);
            this.m_pnlStartDate.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlStartDate.Name = "m_pnlStartDate";
            this.m_pnlStartDate.Size = new System.Drawing.Size(352, 28);
            this.m_pnlStartDate.TabIndex = 1;
            // 
            // m_ceStartTime
            // 
            this.m_ceStartTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ceStartTime.EditValue = new System.DateTime(2017, 2, 17, 0, 0, 0, 0);
            this.m_ceStartTime.Location = new System.Drawing.Point(247, 4);
            this.m_ceStartTime.Name = "m_ceStartTime";
            this.m_ceStartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_ceStartTime.Properties.Mask.EditMask = "T";
            this.m_ceStartTime.Size = new System.Drawing.Size(100, 20);
            this.m_ceStartTime.TabIndex = 2;
            // 
            // m_deStartDate
            // 
            this.m_deStartDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_deStartDate.EditValue = null;
            this.m_deStartDate.Location = new System.Drawing.Point(80, 4);
            this.m_deStartDate.Name = "m_deStartDate";
            this.m_deStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_deStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_deStartDate.Size = new System.Drawing.Size(158, 20);
            this.m_deStartDate.TabIndex = 1;
            // 
            // m_lblStartDate
            // 
            this.m_lblStartDate.AutoSize = true;
            this.m_lblStartDate.Location = new System.Drawing.Point(9, 7);
            this.m_lblStartDate.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblStartDate.Name = "m_lblStartDate";
            this.m_lblStartDate.Size = new System.Drawing.Size(61, 13);
            this.m_lblStartDate.TabIndex = 0;
            this.m_lblStartDate.Text = "Start date:";
            this.m_lblStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlEndDate
            // 
            this.m_pnlEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlEndDate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlEndDate.Controls.Add(this.m_ceEndTime);
            this.m_pnlEndDate.Controls.Add(this.m_deEndDate);
            this.m_pnlEndDate.Controls.Add(this.m_lblEndDate);
            this.m_pnlEndDate.Location = new System.Drawing.Point(21, 81);
            this.m_pnlEndDate.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlEndDate.Name = "m_pnlEndDate";
            this.m_pnlEndDate.Size = new System.Drawing.Size(352, 28);
            this.m_pnlEndDate.TabIndex = 2;
            // 
            // m_ceEndTime
            // 
            this.m_ceEndTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ceEndTime.EditValue = new System.DateTime(2017, 2, 17, 0, 0, 0, 0);
            this.m_ceEndTime.Location = new System.Drawing.Point(247, 4);
            this.m_ceEndTime.Name = "m_ceEndTime";
            this.m_ceEndTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_ceEndTime.Properties.Mask.EditMask = "T";
            this.m_ceEndTime.Size = new System.Drawing.Size(100, 20);
            this.m_ceEndTime.TabIndex = 2;
            // 
            // m_deEndDate
            // 
            this.m_deEndDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_deEndDate.EditValue = null;
            this.m_deEndDate.Location = new System.Drawing.Point(80, 4);
            this.m_deEndDate.Name = "m_deEndDate";
            this.m_deEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_deEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_deEndDate.Size = new System.Drawing.Size(158, 20);
            this.m_deEndDate.TabIndex = 1;
            // 
            // m_lblEndDate
            // 
            this.m_lblEndDate.AutoSize = true;
            this.m_lblEndDate.Location = new System.Drawing.Point(9, 7);
            this.m_lblEndDate.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblEndDate.Name = "m_lblEndDate";
            this.m_lblEndDate.Size = new System.Drawing.Size(55, 13);
            this.m_lblEndDate.TabIndex = 0;
            this.m_lblEndDate.Text = "Due date:";
            this.m_lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlType
            // 
            this.m_pnlType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlType.Controls.Add(this.m_cboTypes);
            this.m_pnlType.Controls.Add(this.m_lblType);
            this.m_pnlType.Location = new System.Drawing.Point(21, 111);
            this.m_pnlType.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlType.Name = "m_pnlType";
            this.m_pnlType.Size = new System.Drawing.Size(352, 28);
            this.m_pnlType.TabIndex = 3;
            // 
            // m_cboTypes
            // 
            this.m_cboTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cboTypes.Location = new System.Drawing.Point(80, 4);
            this.m_cboTypes.Name = "m_cboTypes";
            this.m_cboTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cboTypes.Size = new System.Drawing.Size(267, 20);
            this.m_cboTypes.TabIndex = 1;
            // 
            // m_lblType
            // 
            this.m_lblType.AutoSize = true;
            this.m_lblType.Location = new System.Drawing.Point(9, 7);
            this.m_lblType.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblType.Name = "m_lblType";
            this.m_lblType.Size = new System.Drawing.Size(35, 13);
            this.m_lblType.TabIndex = 0;
            this.m_lblType.Text = "Type:";
            this.m_lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlPriority
            // 
            this.m_pnlPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlPriority.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlPriority.Controls.Add(this.m_cboPriority);
            this.m_pnlPriority.Controls.Add(this.m_lblPriority);
            this.m_pnlPriority.Location = new System.Drawing.Point(21, 141);
            this.m_pnlPriority.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlPriority.Name = "m_pnlPriority";
            this.m_pnlPriority.Size = new System.Drawing.Size(352, 28);
            this.m_pnlPriority.TabIndex = 4;
            // 
            // m_cboPriority
            // 
            this.m_cboPriority.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cboPriority.Location = new System.Drawing.Point(80, 4);
            this.m_cboPriority.Name = "m_cboPriority";
            this.m_cboPriority.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cboPriority.Size = new System.Drawing.Size(267, 20);
            this.m_cboPriority.TabIndex = 1;
            // 
            // m_lblPriority
            // 
            this.m_lblPriority.AutoSize = true;
            this.m_lblPriority.Location = new System.Drawing.Point(9, 7);
            this.m_lblPriority.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblPriority.Name = "m_lblPriority";
            this.m_lblPriority.Size = new System.Drawing.Size(45, 13);
            this.m_lblPriority.TabIndex = 0;
            this.m_lblPriority.Text = "Priority:";
            this.m_lblPriority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlStatus
            // 
            this.m_pnlStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlStatus.Controls.Add(this.m_cboStatus);
            this.m_pnlStatus.Controls.Add(this.m_lblStatus);
            this.m_pnlStatus.Location = new System.Drawing.Point(21, 171);
            this.m_pnlStatus.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlStatus.Name = "m_pnlStatus";
            this.m_pnlStatus.Size = new System.Drawing.Size(352, 28);
            this.m_pnlStatus.TabIndex = 5;
            // 
            // m_cboStatus
            // 
            this.m_cboStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cboStatus.Location = new System.Drawing.Point(80, 4);
            this.m_cboStatus.Name = "m_cboStatus";
            this.m_cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cboStatus.Size = new System.Drawing.Size(267, 20);
            this.m_cboStatus.TabIndex = 1;
            // 
            // m_lblStatus
            // 
            this.m_lblStatus.AutoSize = true;
            this.m_lblStatus.Location = new System.Drawing.Point(9, 7);
            this.m_lblStatus.Margin = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.m_lblStatus.Name = "m_lblStatus";
            this.m_lblStatus.Size = new System.Drawing.Size(42, 13);
            this.m_lblStatus.TabIndex = 0;
            this.m_lblStatus.Text = "Status:";
            this.m_lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlComplete
            // 
            this.m_pnlComplete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlComplete.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlComplete.Controls.Add(this.m_spnComplete);
            this.m_pnlComplete.Controls.Add(this.m_labelPercent);
            this.m_pnlComplete.Location = new System.Drawing.Point(21, 201);
            this.m_pnlComplete.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlComplete.Name = "m_pnlComplete";
            this.m_pnlComplete.Size = new System.Drawing.Size(352, 28);
            this.m_pnlComplete.TabIndex = 6;
            // 
            // m_spnComplete
            // 
            this.m_spnComplete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_spnComplete.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_spnComplete.Location = new System.Drawing.Point(80, 4);
            this.m_spnComplete.Name = "m_spnComplete";
            this.m_spnComplete.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_spnComplete.Properties.IsFloatValue = false;
            this.m_spnComplete.Properties.Mask.EditMask = "N00";
            this.m_spnComplete.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_spnComplete.Size = new System.Drawing.Size(267, 20);
            this.m_spnComplete.TabIndex = 1;
            // 
            // m_labelPercent
            // 
            this.m_labelPercent.AutoSize = true;
            this.m_labelPercent.Location = new System.Drawing.Point(9, 7);
            this.m_labelPercent.Margin = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.m_labelPercent.Name = "m_labelPercent";
            this.m_labelPercent.Size = new System.Drawing.Size(70, 13);
            this.m_labelPercent.TabIndex = 0;
            this.m_labelPercent.Text = "% Complete:";
            this.m_labelPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlPopupReminder
            // 
            this.m_pnlPopupReminder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlPopupReminder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlPopupReminder.Controls.Add(this.m_cboPopupReminder);
            this.m_pnlPopupReminder.Controls.Add(this.m_chkPopupReminder);
            this.m_pnlPopupReminder.Location = new System.Drawing.Point(21, 231);
            this.m_pnlPopupReminder.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlPopupReminder.Name = "m_pnlPopupReminder";
            this.m_pnlPopupReminder.Size = new System.Drawing.Size(352, 28);
            this.m_pnlPopupReminder.TabIndex = 7;
            // 
            // m_cboPopupReminder
            // 
            this.m_cboPopupReminder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cboPopupReminder.Enabled = false;
            this.m_cboPopupReminder.Location = new System.Drawing.Point(125, 4);
            this.m_cboPopupReminder.Name = "m_cboPopupReminder";
            this.m_cboPopupReminder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cboPopupReminder.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_cboPopupReminder.Size = new System.Drawing.Size(222, 20);
            this.m_cboPopupReminder.TabIndex = 1;
            // 
            // m_chkPopupReminder
            // 
            this.m_chkPopupReminder.Location = new System.Drawing.Point(9, 4);
            this.m_chkPopupReminder.Margin = new System.Windows.Forms.Padding(20);
            this.m_chkPopupReminder.Name = "m_chkPopupReminder";
            this.m_chkPopupReminder.Properties.Caption = "Popup reminder";
            this.m_chkPopupReminder.Size = new System.Drawing.Size(112, 19);
            this.m_chkPopupReminder.TabIndex = 0;
            // 
            // m_pnlEmailReminder
            // 
            this.m_pnlEmailReminder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlEmailReminder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlEmailReminder.Controls.Add(this.m_chkEmailReminder);
            this.m_pnlEmailReminder.Controls.Add(this.m_cboEmailReminder);
            this.m_pnlEmailReminder.Location = new System.Drawing.Point(21, 261);
            this.m_pnlEmailReminder.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlEmailReminder.Name = "m_pnlEmailReminder";
            this.m_pnlEmailReminder.Size = new System.Drawing.Size(352, 28);
            this.m_pnlEmailReminder.TabIndex = 8;
            // 
            // m_chkEmailReminder
            // 
            this.m_chkEmailReminder.Location = new System.Drawing.Point(9, 4);
            this.m_chkEmailReminder.Margin = new System.Windows.Forms.Padding(20);
            this.m_chkEmailReminder.Name = "m_chkEmailReminder";
            this.m_chkEmailReminder.Properties.Caption = "Email reminder";
            this.m_chkEmailReminder.Size = new System.Drawing.Size(103, 19);
            this.m_chkEmailReminder.TabIndex = 0;
            // 
            // m_cboEmailReminder
            // 
            this.m_cboEmailReminder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cboEmailReminder.Enabled = false;
            this.m_cboEmailReminder.Location = new System.Drawing.Point(125, 4);
            this.m_cboEmailReminder.Name = "m_cboEmailReminder";
            this.m_cboEmailReminder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cboEmailReminder.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_cboEmailReminder.Size = new System.Drawing.Size(222, 20);
            this.m_cboEmailReminder.TabIndex = 1;
            // 
            // m_pnlCustomField1
            // 
            this.m_pnlCustomField1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlCustomField1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlCustomField1.Controls.Add(this.m_txtCustomField1);
            this.m_pnlCustomField1.Controls.Add(this.m_lblCustomField1);
            this.m_pnlCustomField1.Location = new System.Drawing.Point(21, 291);
            this.m_pnlCustomField1.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlCustomField1.Name = "m_pnlCustomField1";
            this.m_pnlCustomField1.Size = new System.Drawing.Size(352, 28);
            this.m_pnlCustomField1.TabIndex = 9;
            // 
            // m_txtCustomField1
            // 
            this.m_txtCustomField1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtCustomField1.Location = new System.Drawing.Point(80, 3);
            this.m_txtCustomField1.Margin = new System.Windows.Forms.Padding(20);
            this.m_txtCustomField1.Name = "m_txtCustomField1";
            this.m_txtCustomField1.Size = new System.Drawing.Size(267, 20);
            this.m_txtCustomField1.TabIndex = 1;
            // 
            // m_lblCustomField1
            // 
            this.m_lblCustomField1.AutoSize = true;
            this.m_lblCustomField1.Location = new System.Drawing.Point(9, 6);
            this.m_lblCustomField1.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblCustomField1.Name = "m_lblCustomField1";
            this.m_lblCustomField1.Size = new System.Drawing.Size(75, 13);
            this.m_lblCustomField1.TabIndex = 0;
            this.m_lblCustomField1.Text = "Custom field 1:";
            this.m_lblCustomField1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlCustomField2
            // 
            this.m_pnlCustomField2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlCustomField2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlCustomField2.Controls.Add(this.m_txtCustomField2);
            this.m_pnlCustomField2.Controls.Add(this.m_lblCustomField2);
            this.m_pnlCustomField2.Location = new System.Drawing.Point(21, 321);
            this.m_pnlCustomField2.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlCustomField2.Name = "m_pnlCustomField2";
            this.m_pnlCustomField2.Size = new System.Drawing.Size(352, 28);
            this.m_pnlCustomField2.TabIndex = 10;
            // 
            // m_txtCustomField2
            // 
            this.m_txtCustomField2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtCustomField2.Location = new System.Drawing.Point(80, 3);
            this.m_txtCustomField2.Margin = new System.Windows.Forms.Padding(20);
            this.m_txtCustomField2.Name = "m_txtCustomField2";
            this.m_txtCustomField2.Size = new System.Drawing.Size(267, 20);
            this.m_txtCustomField2.TabIndex = 1;
            // 
            // m_lblCustomField2
            // 
            this.m_lblCustomField2.AutoSize = true;
            this.m_lblCustomField2.Location = new System.Drawing.Point(9, 6);
            this.m_lblCustomField2.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblCustomField2.Name = "m_lblCustomField2";
            this.m_lblCustomField2.Size = new System.Drawing.Size(75, 13);
            this.m_lblCustomField2.TabIndex = 0;
            this.m_lblCustomField2.Text = "Custom field 2:";
            this.m_lblCustomField2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlCustomField3
            // 
            this.m_pnlCustomField3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlCustomField3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlCustomField3.Controls.Add(this.m_txtCustomField3);
            this.m_pnlCustomField3.Controls.Add(this.m_lblCustomField3);
            this.m_pnlCustomField3.Location = new System.Drawing.Point(21, 351);
            this.m_pnlCustomField3.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlCustomField3.Name = "m_pnlCustomField3";
            this.m_pnlCustomField3.Size = new System.Drawing.Size(352, 28);
            this.m_pnlCustomField3.TabIndex = 11;
            // 
            // m_txtCustomField3
            // 
            this.m_txtCustomField3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtCustomField3.Location = new System.Drawing.Point(80, 3);
            this.m_txtCustomField3.Margin = new System.Windows.Forms.Padding(20);
            this.m_txtCustomField3.Name = "m_txtCustomField3";
            this.m_txtCustomField3.Size = new System.Drawing.Size(267, 20);
            this.m_txtCustomField3.TabIndex = 1;
            // 
            // m_lblCustomField3
            // 
            this.m_lblCustomField3.AutoSize = true;
            this.m_lblCustomField3.Location = new System.Drawing.Point(9, 6);
            this.m_lblCustomField3.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblCustomField3.Name = "m_lblCustomField3";
            this.m_lblCustomField3.Size = new System.Drawing.Size(75, 13);
            this.m_lblCustomField3.TabIndex = 0;
            this.m_lblCustomField3.Text = "Custom field 3:";
            this.m_lblCustomField3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_pnlCreatedInfo
            // 
            this.m_pnlCreatedInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlCreatedInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlCreatedInfo.Controls.Add(this.m_txtCreatedOn);
            this.m_pnlCreatedInfo.Controls.Add(this.m_lblCreateOn);
            this.m_pnlCreatedInfo.Controls.Add(this.m_txtCreatedBy);
            this.m_pnlCreatedInfo.Controls.Add(this.m_lblCreatedBy);
            this.m_pnlCreatedInfo.Location = new System.Drawing.Point(21, 381);
            this.m_pnlCreatedInfo.Margin = new System.Windows.Forms.Padding(1);
            this.m_pnlCreatedInfo.Name = "m_pnlCreatedInfo";
            this.m_pnlCreatedInfo.Size = new System.Drawing.Size(352, 63);
            this.m_pnlCreatedInfo.TabIndex = 12;
            // 
            // m_txtCreatedOn
            // 
            this.m_txtCreatedOn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtCreatedOn.Location = new System.Drawing.Point(80, 32);
            this.m_txtCreatedOn.Name = "m_txtCreatedOn";
            this.m_txtCreatedOn.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtCreatedOn.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtCreatedOn.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtCreatedOn.Properties.ReadOnly = true;
            this.m_txtCreatedOn.Size = new System.Drawing.Size(267, 18);
            this.m_txtCreatedOn.TabIndex = 3;
            // 
            // m_lblCreateOn
            // 
            this.m_lblCreateOn.AutoSize = true;
            this.m_lblCreateOn.Location = new System.Drawing.Point(9, 35);
            this.m_lblCreateOn.Margin = new System.Windows.Forms.Padding(3);
            this.m_lblCreateOn.Name = "m_lblCreateOn";
            this.m_lblCreateOn.Size = new System.Drawing.Size(67, 13);
            this.m_lblCreateOn.TabIndex = 1;
            this.m_lblCreateOn.Text = "Created on:";
            this.m_lblCreateOn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtCreatedBy
            // 
            this.m_txtCreatedBy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtCreatedBy.Location = new System.Drawing.Point(80, 5);
            this.m_txtCreatedBy.Name = "m_txtCreatedBy";
            this.m_txtCreatedBy.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtCreatedBy.Properties.Appearance.Options.UseBackColor = true;
            this.m_txtCreatedBy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_txtCreatedBy.Properties.ReadOnly = true;
            this.m_txtCreatedBy.Size = new System.Drawing.Size(267, 18);
            this.m_txtCreatedBy.TabIndex = 2;
            // 
            // m_flowAvatarPanel
            // 
            this.m_flowAvatarPanel.Controls.Add(this.m_pnlLinkedTo);
            this.m_flowAvatarPanel.Controls.Add(this.m_pnlAssignTo);
            this.m_flowAvatarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flowAvatarPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.m_flowAvatarPanel.Location = new System.Drawing.Point(0, 0);
            this.m_flowAvatarPanel.Name = "m_flowAvatarPanel";
            this.m_flowAvatarPanel.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.m_flowAvatarPanel.Size = new System.Drawing.Size(333, 462);
            this.m_flowAvatarPanel.TabIndex = 0;
            this.m_flowAvatarPanel.SizeChanged += new System.EventHandler(this.OnAvatarPanelSizeChanged);
            // 
            // m_pnlLinkedTo
            // 
            this.m_pnlLinkedTo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlLinkedTo.Controls.Add(this.m_ctrlLinkedTo);
            this.m_pnlLinkedTo.Location = new System.Drawing.Point(3, 23);
            this.m_pnlLinkedTo.Name = "m_pnlLinkedTo";
            this.m_pnlLinkedTo.Size = new System.Drawing.Size(324, 157);
            this.m_pnlLinkedTo.TabIndex = 10;
            // 
            // m_ctrlLinkedTo
            // 
            this.m_ctrlLinkedTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlLinkedTo.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlLinkedTo.Name = "m_ctrlLinkedTo";
            this.m_ctrlLinkedTo.Size = new System.Drawing.Size(324, 157);
            this.m_ctrlLinkedTo.TabIndex = 0;
            // 
            // m_pnlAssignTo
            // 
            this.m_pnlAssignTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlAssignTo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlAssignTo.Controls.Add(this.m_ctrlAssigned);
            this.m_pnlAssignTo.Location = new System.Drawing.Point(3, 186);
            this.m_pnlAssignTo.Name = "m_pnlAssignTo";
            this.m_pnlAssignTo.Size = new System.Drawing.Size(324, 156);
            this.m_pnlAssignTo.TabIndex = 11;
            // 
            // m_ctrlAssigned
            // 
            this.m_ctrlAssigned.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlAssigned.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlAssigned.Name = "m_ctrlAssigned";
            this.m_ctrlAssigned.Size = new System.Drawing.Size(324, 156);
            this.m_ctrlAssigned.TabIndex = 0;
            // 
            // m_dxErrorProvider
            // 
            this.m_dxErrorProvider.ContainerControl = this;
            // 
            // CtrlTaskDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splMain);
            this.Name = "CtrlTaskDetails";
            this.Size = new System.Drawing.Size(718, 462);
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain)).EndInit();
            this.m_splMain.ResumeLayout(false);
            this.m_flowDetailsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlSubject)).EndInit();
            this.m_pnlSubject.ResumeLayout(false);
            this.m_pnlSubject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtSubject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlStartDate)).EndInit();
            this.m_pnlStartDate.ResumeLayout(false);
            this.m_pnlStartDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ceStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_deStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_deStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlEndDate)).EndInit();
            this.m_pnlEndDate.ResumeLayout(false);
            this.m_pnlEndDate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ceEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_deEndDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_deEndDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlType)).EndInit();
            this.m_pnlType.ResumeLayout(false);
            this.m_pnlType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cboTypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlPriority)).EndInit();
            this.m_pnlPriority.ResumeLayout(false);
            this.m_pnlPriority.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cboPriority.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlStatus)).EndInit();
            this.m_pnlStatus.ResumeLayout(false);
            this.m_pnlStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlComplete)).EndInit();
            this.m_pnlComplete.ResumeLayout(false);
            this.m_pnlComplete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_spnComplete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlPopupReminder)).EndInit();
            this.m_pnlPopupReminder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_cboPopupReminder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkPopupReminder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlEmailReminder)).EndInit();
            this.m_pnlEmailReminder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_chkEmailReminder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cboEmailReminder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCustomField1)).EndInit();
            this.m_pnlCustomField1.ResumeLayout(false);
            this.m_pnlCustomField1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCustomField1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCustomField2)).EndInit();
            this.m_pnlCustomField2.ResumeLayout(false);
            this.m_pnlCustomField2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCustomField2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCustomField3)).EndInit();
            this.m_pnlCustomField3.ResumeLayout(false);
            this.m_pnlCustomField3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCustomField3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCreatedInfo)).EndInit();
            this.m_pnlCreatedInfo.ResumeLayout(false);
            this.m_pnlCreatedInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCreatedOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtCreatedBy.Properties)).EndInit();
            this.m_flowAvatarPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLinkedTo)).EndInit();
            this.m_pnlLinkedTo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlAssignTo)).EndInit();
            this.m_pnlAssignTo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dxErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

    }//CtrlTaskDetails
}//PELDEBEX.Client.Panel
