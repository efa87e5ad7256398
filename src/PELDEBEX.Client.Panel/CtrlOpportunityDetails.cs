/*
 * Builds an opportunity detail editor: a split view with a top-down column of field rows on the
 * left and link and assignment panels on the right, where config decides which rows are shown. The
 * constructor lays out and labels the controls, binds each editor two-way to a property of the
 * inherited entity binding source, and only then wires events. Date, time, reminder and creator
 * bindings pass through conversion handlers on the way in and out. Bind fills the stage, type and
 * currency lists from a view model, hands it to the base class and passes the same binding source
 * to the two relationship controls. A flag set on Load keeps the stage and reminder-time handlers
 * idle until then, and the size handlers stretch the rows to the container width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Config;
using PELDEBEX.Utils.Common;
using Constants = PELDEBEX.Client.Panel.OpportunityConstants;

namespace PELDEBEX.Client.Panel
{
    public class CtrlOpportunityDetails : CtrlOpportunityDetailsBase
    {
        /// <summary>
        /// Stays false from construction until Load runs. While it is false, stage and
        /// reminder-time changes are ignored, so values pushed in during construction and binding
        /// cannot overwrite the probability or raise the reminder-time notification.
        /// </summary>
        private bool m_bInitialized;

        private IContainer components;
        private SplitContainerControl m_splMain;
        private FlowLayoutPanel m_pnlControlsContainer;
        private PanelControl m_pnlName;
        private TextEdit m_txtName;
        private LabelControl m_lblName;
        private PanelControl m_pnlType;
        private ComboBoxEdit m_cboType;
        private LabelControl m_lblType;
        private PanelControl m_pnlStage;
        private ComboBoxEdit m_cboStage;
        private LabelControl m_lblStage;
        private PanelControl m_pnlSalesAmount;
        private SpinEdit m_spinSalesAmount;
        private LabelControl m_lblSalesAmount;
        private ComboBoxEdit m_cboCurrency;
        private PanelControl m_pnlProbability;
        private SpinEdit m_spinProbability;
        private LabelControl m_lblProbability;
        private PanelControl m_pnlCloseDate;
        private DateEdit m_dtCloseDate;
        private LabelControl m_lblCloseDate;
        private PanelControl m_pnlCreatedInfo;
        private TextEdit m_txtCreatedDate;
        private TextEdit m_txtCreator;
        private LabelControl m_lblCreator;
        private LabelControl m_lblCreatedDate;
        private FlowLayoutPanel m_pnlRelationshipContainer;
        private PanelControl m_pnlLinkedTo;
        private PanelControl m_pnlAssignTo;
        private PanelControl m_pnlPopupReminder;
        private ComboBoxEdit m_cboPopupReminderTimes;
        private CheckEdit m_chkPopupReminder;
        private PanelControl m_pnlEmailReminder;
        private CheckEdit m_chkEmailReminder;
        private ComboBoxEdit m_cboEmailReminderTimes;
        /// <summary>
        /// The link and assignment controls are bound in Bind to the same entity binding source as
        /// the editors on the left, so both sides edit one entity.
        /// </summary>
        private CtrlOpportunityLinkTo m_ctrlLinkedTo;
        private CtrlOpportunityAssignTo m_ctrlAssignTo;
        /// <summary>
        /// Bound to the same close-date property as m_dtCloseDate, so the date editor and the time
        /// editor each change a part of one DateTime value.
        /// </summary>
        private TimeEdit m_timeCloseDate;
        private PanelControl m_pnlCustomField1;
        private TextEdit m_cboCustomField2;
        private TextEdit m_cboCustomField1;
        private LabelControl m_lblCustomField1;
        private LabelControl m_lblCustomField2;
        private TextEdit m_cboCustomField3;
        private LabelControl m_lblCustomField3;
        private PanelControl m_pnlCustomField2;
        private PanelControl m_pnlCustomField3;
        private PanelControl m_pnlFollowUp;
        private TimeEdit m_timeFollowUp;
        private DateEdit m_dtFollowUp;
        private LabelControl m_lblFollowUp;
        private PanelControl m_pnlCustomField4;
        private TextEdit m_cboCustomField4;
        private LabelControl m_lblCustomField4;
        private PanelControl m_pnlCustomField5;
        private TextEdit m_cboCustomField5;
        private LabelControl m_lblCustomField5;
        private PanelControl m_pnlCustomField6;
        private TextEdit m_cboCustomField6;
        private LabelControl m_lblCustomField6;
        private PanelControl m_pnlCustomField7;
        private TextEdit m_cboCustomField7;
        private LabelControl m_lblCustomField7;
        private PanelControl m_pnlCustomField8;
        private TextEdit m_cboCustomField8;
        private LabelControl m_lblCustomField8;
        private PanelControl m_pnlCreatedDate;

        /// <summary>
        /// Order matters: the reminder checkboxes are unchecked in RegisterControls before
        /// RegisterEventHandlers attaches their CheckedChanged handlers. Because of this, that
        /// reset cannot raise the "follow-up date required" message box while the control is being
        /// built.
        /// </summary>
        public CtrlOpportunityDetails()
        {
            InitializeComponent();

            RegisterControls();
            RegisterDataBinders();
            RegisterEventHandlers();
        }

        private void RegisterControls()
        {
            // Layout is held while many panels change visibility and labels change text, so the
            // flow panel lays out once at ResumeLayout and PerformLayout instead of once per
            // change.
            SuspendLayout();

            InitializeVisibilityByConfig();
            InitializeReminderComboBoxByConfig();
            ((RepositoryItemTextEdit)m_timeCloseDate.Properties).Mask.EditMask = Format.GetShortTimeFormat();
            ((RepositoryItemTextEdit)m_timeFollowUp.Properties).Mask.EditMask = Format.GetShortTimeFormat();

            // Runs after the visibility pass, so labels are set only once the rows they belong to
            // are already shown or hidden.
            ChangeUILanguage();

            ResumeLayout();
            PerformLayout();
        }

        /// <summary>
        /// Each row panel's Visible comes from the matching config field. A hidden row is taken out
        /// of the flow, and the rows below it move up. Hiding m_pnlLinkedTo or m_pnlAssignTo also
        /// changes which branch m_pnlRelationshipContainer_SizeChanged takes.
        /// </summary>
        private void InitializeVisibilityByConfig()
        {
            m_pnlName.Visible = OpportunityFieldsConfig.InstanceOf().NameField.IsVisible;
            m_pnlType.Visible = OpportunityFieldsConfig.InstanceOf().TypeField.IsVisible;
            m_pnlStage.Visible = OpportunityFieldsConfig.InstanceOf().StageField.IsVisible;
            m_pnlSalesAmount.Visible = OpportunityFieldsConfig.InstanceOf().SalesAmountField.IsVisible;

            // The currency combo sits inside the sales-amount panel. When that panel is hidden,
            // the currency setting is not read, and the combo is hidden along with its parent
            // anyway.
            if (m_pnlSalesAmount.Visible)
            {
                m_cboCurrency.Visible = OpportunityFieldsConfig.InstanceOf().CurrencyField.IsVisible;
            }

            m_pnlProbability.Visible = OpportunityFieldsConfig.InstanceOf().ProbabilityField.IsVisible;
            m_pnlCloseDate.Visible = OpportunityFieldsConfig.InstanceOf().CloseDateField.IsVisible;

            m_pnlFollowUp.Visible = OpportunityFieldsConfig.InstanceOf().FollowUpDateField.IsVisible;

            m_pnlEmailReminder.Visible = OpportunityFieldsConfig.InstanceOf().EmailReminderField.IsVisible;
            m_pnlPopupReminder.Visible = OpportunityFieldsConfig.InstanceOf().PopupReminderField.IsVisible;

            m_pnlCustomField1.Visible = OpportunityFieldsConfig.InstanceOf().CustomField1Field.IsVisible;
            m_pnlCustomField2.Visible = OpportunityFieldsConfig.InstanceOf().CustomField2Field.IsVisible;
            m_pnlCustomField3.Visible = OpportunityFieldsConfig.InstanceOf().CustomField3Field.IsVisible;
            m_pnlCustomField4.Visible = OpportunityFieldsConfig.InstanceOf().CustomField4Field.IsVisible;
            m_pnlCustomField5.Visible = OpportunityFieldsConfig.InstanceOf().CustomField5Field.IsVisible;
            m_pnlCustomField6.Visible = OpportunityFieldsConfig.InstanceOf().CustomField6Field.IsVisible;
            m_pnlCustomField7.Visible = OpportunityFieldsConfig.InstanceOf().CustomField7Field.IsVisible;
            m_pnlCustomField8.Visible = OpportunityFieldsConfig.InstanceOf().CustomField8Field.IsVisible;

            m_pnlLinkedTo.Visible = OpportunityFieldsConfig.InstanceOf().LinkedToField.IsVisible;
            m_pnlAssignTo.Visible = OpportunityFieldsConfig.InstanceOf().AssignToField.IsVisible;
        }

        private void InitializeReminderComboBoxByConfig()
        {
            // AddRange appends to the list without clearing it first. This works because the
            // method is called only from the constructor. Both checkboxes start unchecked with
            // their time lists disabled until a reminder is turned on.
            m_cboEmailReminderTimes.Properties.Items.AddRange(ReminderUtils.ReminderTimes);
            m_chkEmailReminder.Checked = false;
            m_cboEmailReminderTimes.Enabled = false;

            m_cboPopupReminderTimes.Properties.Items.AddRange(ReminderUtils.ReminderTimes);
            m_chkPopupReminder.Checked = false;
            m_cboPopupReminderTimes.Enabled = false;
        }

        private void RegisterDataBinders()
        {
            // Every binding has formatting enabled and uses OnPropertyChanged. Each keystroke or
            // pick is therefore written to the entity at once, not when focus leaves the editor.
            m_txtName.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.METADATA_OPPORTUNITY_NAME, true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboType.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.METADATA_ENTITY_TYPE_ID, true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboStage.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.METADATA_ENTITY_STAGE, true, DataSourceUpdateMode.OnPropertyChanged);
            m_spinSalesAmount.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.METADATA_ENTITY_SALES_AMOUNT, true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboCurrency.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.METADATA_ENTITY_CURRENCY, true, DataSourceUpdateMode.OnPropertyChanged);
            m_spinProbability.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.METADATA_ENTITY_PROBABILITY, true, DataSourceUpdateMode.OnPropertyChanged);

            m_dtCloseDate.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.METADATA_ENTITY_CLOSE_DATE, true, DataSourceUpdateMode.OnPropertyChanged);
            // DataBindings[0] is the binding added on the line above, because each control holds
            // only that one binding. The value is shown converted to local time and stored back as
            // UTC.
            m_dtCloseDate.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            m_dtCloseDate.DataBindings[0].Parse += BindingUtils.SwitchToUTCTime;
            // The time editor binds to the same close-date property with the same conversions. A
            // time entered here replaces the time part of the stored UTC value, and the date
            // editor refreshes from the same source.
            m_timeCloseDate.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.METADATA_ENTITY_CLOSE_DATE, true, DataSourceUpdateMode.OnPropertyChanged);
            m_timeCloseDate.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            m_timeCloseDate.DataBindings[0].Parse += BindingUtils.SwitchToUTCTime;

            m_dtFollowUp.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.METADATA_ENTITY_FOLLOWUP_DATE, true, DataSourceUpdateMode.OnPropertyChanged);
            m_dtFollowUp.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            m_dtFollowUp.DataBindings[0].Parse += BindingUtils.SwitchToUTCTime;
            m_timeFollowUp.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.METADATA_ENTITY_FOLLOWUP_DATE, true, DataSourceUpdateMode.OnPropertyChanged);
            m_timeFollowUp.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            m_timeFollowUp.DataBindings[0].Parse += BindingUtils.SwitchToUTCTime;

            // Only a Format handler is attached here. The created-date box is read-only in the
            // designer, so this value is only ever displayed in local time and never parsed back.
            m_txtCreatedDate.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.METADATA_ENTITY_CREATED_DATE, true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtCreatedDate.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;

            // The checkbox does not hold the stored value directly. SwitchReminderCheck turns the
            // stored value into the checked state, and the opportunity-specific Parse handler
            // turns the checked state back into what the entity stores.
            m_chkEmailReminder.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.OPPORTUNITY_EMAIL_REMINDER, true, DataSourceUpdateMode.OnPropertyChanged);
            m_chkEmailReminder.DataBindings[0].Format += BindingUtils.SwitchReminderCheck;
            m_chkEmailReminder.DataBindings[0].Parse += BindingUtils.SwitchOpportunityEmailReminder;

            // The reminder-time combo shows ReminderUtils display strings, while the entity keeps
            // a value that SwitchToReminderMinutes produces. The combo items added in
            // InitializeReminderComboBoxByConfig must therefore match what SwitchToReminderString
            // returns.
            m_cboEmailReminderTimes.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.OPPORTUNITY_EMAIL_REMINDER_TIMES, true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboEmailReminderTimes.DataBindings[0].Format += BindingUtils.SwitchToReminderString;
            m_cboEmailReminderTimes.DataBindings[0].Parse += BindingUtils.SwitchToReminderMinutes;

            m_chkPopupReminder.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.OPPORTUNITY_POPUP_REMINDER, true, DataSourceUpdateMode.OnPropertyChanged);
            m_chkPopupReminder.DataBindings[0].Format += BindingUtils.SwitchReminderCheck;
            m_chkPopupReminder.DataBindings[0].Parse += BindingUtils.SwitchOpportunityPopupReminder;

            m_cboPopupReminderTimes.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.OPPORTUNITY_POPUP_REMINDER_TIMES, true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboPopupReminderTimes.DataBindings[0].Format += BindingUtils.SwitchToReminderString;
            m_cboPopupReminderTimes.DataBindings[0].Parse += BindingUtils.SwitchToReminderMinutes;

            m_cboCustomField1.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.OPPORTUNITY_CUSTOMFIELD1_NAME, true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboCustomField2.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.OPPORTUNITY_CUSTOMFIELD2_NAME, true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboCustomField3.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.OPPORTUNITY_CUSTOMFIELD3_NAME, true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboCustomField4.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.OPPORTUNITY_CUSTOMFIELD4_NAME, true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboCustomField5.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.OPPORTUNITY_CUSTOMFIELD5_NAME, true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboCustomField6.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.OPPORTUNITY_CUSTOMFIELD6_NAME, true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboCustomField7.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.OPPORTUNITY_CUSTOMFIELD7_NAME, true, DataSourceUpdateMode.OnPropertyChanged);
            m_cboCustomField8.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.OPPORTUNITY_CUSTOMFIELD8_NAME, true, DataSourceUpdateMode.OnPropertyChanged);

            // The creator box only formats the stored creator through SwitchToUserName for
            // display. No Parse handler is attached.
            m_txtCreator.DataBindings.Add(Constants.WIN_FORM_SAVE_VALUE, m_bdsEntity, Constants.METADATA_ENTITY_CREATED_BY, true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtCreator.DataBindings[0].Format += EntityBindingUtils.SwitchToUserName;
        }

        private void RegisterEventHandlers()
        {
            // Load is the point where m_bInitialized turns true and the two container widths are
            // first applied.
            Load += new EventHandler(CtrlOpportunityDetails_Load);

            // Reacts after a stage is chosen by copying that stage's probability into the entity;
            // see CtrlOpportunityDetails_SelectedValueChanged.
            m_cboStage.SelectedValueChanged += new EventHandler(CtrlOpportunityDetails_SelectedValueChanged);

            m_chkPopupReminder.CheckedChanged += new EventHandler(m_chkPopupReminder_CheckedChanged);
            m_chkEmailReminder.CheckedChanged += new EventHandler(m_chkEmailReminder_CheckedChanged);

            // Both reminder-time combos share one handler, so a change in either one raises the
            // same property-changed name.
            m_cboEmailReminderTimes.SelectedIndexChanged += new EventHandler(RemindTimeSelected);
            m_cboPopupReminderTimes.SelectedIndexChanged += new EventHandler(RemindTimeSelected);

            // Attached to EditValueChanging, so the handlers can replace the incoming value before
            // the editor and its binding accept it.
            m_dtCloseDate.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(m_dtCloseDate_EditValueChanging);
            m_dtFollowUp.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(m_dtFollowUp_EditValueChanging);

            // Both size handlers also run once from Load, so the first layout matches the
            // container before any resize.
            m_pnlControlsContainer.SizeChanged += new EventHandler(m_pnlControlsContainer_SizeChanged);
            m_pnlRelationshipContainer.SizeChanged += new EventHandler(m_pnlRelationshipContainer_SizeChanged);
        }

        #region public method

        /// <summary>
        /// Sends the caret to the name box, the first row of the left column.
        /// </summary>
        public void SetDefaultFocus()
        {
            m_txtName.Focus();
        }

        #endregion

        #region private method

        /// <summary>
        /// CtrlOpportunityDetails_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrlOpportunityDetails_Load(object sender, EventArgs e)
        {
            // The flag is set before the size handlers run. From here on, a stage or reminder-time
            // change made by the user is acted on.
            m_bInitialized = true;

            // The handlers are called directly with this as sender. Their bodies only read the
            // containers' client widths, so the sender argument does not matter.
            m_pnlControlsContainer_SizeChanged(this, EventArgs.Empty);
            m_pnlRelationshipContainer_SizeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Change Pnl Width when form is resized.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_pnlControlsContainer_SizeChanged(object sender, EventArgs e)
        {
            // Only the name row is sized explicitly. The other rows are anchored left and right,
            // and in a top-down FlowLayoutPanel such rows stretch to the widest control in the
            // column, so they follow the name row. For example, a client width of 423 gives a name
            // row 394 wide.
            m_pnlName.Width = m_pnlControlsContainer.ClientSize.Width - 29;
        }

        private void m_pnlRelationshipContainer_SizeChanged(object sender, EventArgs e)
        {
            // When the link panel is visible, it sets the width, and the assignment panel
            // (anchored left and right) stretches to match it in the flow.
            if (m_pnlLinkedTo.Visible)
            {
                m_pnlAssignTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                m_pnlLinkedTo.Width = m_pnlRelationshipContainer.ClientSize.Width - 9;
            }
            else if (m_pnlAssignTo.Visible)
            {
                // With the link panel hidden, the assignment panel is set to anchor top and left,
                // so it no longer stretches to a sibling. Its width is then set directly instead.
                // If both panels are hidden, neither branch runs.
                m_pnlAssignTo.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                m_pnlAssignTo.Width = m_pnlRelationshipContainer.ClientSize.Width - 9;
            }
        }

        /// <summary>
        /// Adjust the probability according to the stage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CtrlOpportunityDetails_SelectedValueChanged(object sender, EventArgs e)
        {
            // Ignored before Load, so a stage value set during binding does not replace a
            // probability loaded from the entity.
            if (m_bInitialized)
            {
                // The stage is read from the bound entity, not from the combo, so it depends on
                // the binding having already written the new selection. Any probability typed
                // earlier is overwritten by the stage's own value each time the stage changes.
                OpportunityStage stage = this.ViewModel.Entity.Stage;
                this.ViewModel.Entity.Probability = stage.Probability;
            }
        }

        private void RemindTimeSelected(object sender, EventArgs e)
        {
            if (m_bInitialized)
            {
                // Raised only after Load, so filling or resetting the combos during setup does not
                // announce a reminder-time change.
                OnPropertyChanged(Constants.COMMON_USERCONTROL_REMINDTIMESELECTED);
            }
        }

        /// <summary>
        /// Set default value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_dtCloseDate_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Only an old value that is null or a blank string with a
            // non-null new value gets the default time. A DateTime old value is never a string, so
            // replacing an existing date keeps the picked time. Example: a first pick of
            // 2024-03-05 14:30 becomes 2024-03-05 09:00:00.
            if ((e.OldValue == null || (e.OldValue is string && string.IsNullOrWhiteSpace((string)e.OldValue))) && e.NewValue != null)
            {
                // The cast assumes the date editor reports a DateTime. Any other non-null type
                // would throw InvalidCastException here.
                DateTime dt = (DateTime)e.NewValue;
                DateTime dtDefault = new DateTime(dt.Year, dt.Month, dt.Day, 9, 0, 0);
                e.NewValue = dtDefault;
            }
        }

        /// <summary>
        /// Set default value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_dtFollowUp_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Same first-pick rule as the close date: when the old value is null or a blank string
            // and a date arrives, the time part is forced to 09:00:00 and seconds are cleared.
            if ((e.OldValue == null || (e.OldValue is string && string.IsNullOrWhiteSpace((string)e.OldValue))) && e.NewValue != null)
            {
                DateTime dt = (DateTime)e.NewValue;
                DateTime dtDefault = new DateTime(dt.Year, dt.Month, dt.Day, 9, 0, 0);
                e.NewValue = dtDefault;
            }
        }

        /// <summary>
        /// Email Remind CheckBox CheckChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_chkEmailReminder_CheckedChanged(object sender, EventArgs e)
        {
            // A reminder needs a follow-up date. Checking the box while the follow-up editor is
            // empty shows a message and unchecks the box again.
            if (m_chkEmailReminder.Checked && m_dtFollowUp.EditValue == null)
            {
                PELDEBEXMessageBox.Show(LanguageService.GetString(LanguageConstant.MS_5005004), LanguageService.GetString(LanguageConstant.CAP_INFORMATION),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Unchecking raises CheckedChanged a second time with Checked false. That nested
                // call disables the time list and, if it is empty, selects its first item, before
                // this call returns.
                m_chkEmailReminder.Checked = false;
                return;
            }

            // The time list is usable only while the box is checked.
            m_cboEmailReminderTimes.Enabled = m_chkEmailReminder.Checked;
            // An empty time list gets its first item whether the box was just checked or
            // unchecked. Setting SelectedIndex raises SelectedIndexChanged, which after Load
            // reaches RemindTimeSelected.
            if (string.IsNullOrEmpty(m_cboEmailReminderTimes.Text))
            {
                m_cboEmailReminderTimes.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Popup Remind CheckBox CheckChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_chkPopupReminder_CheckedChanged(object sender, EventArgs e)
        {
            // Same rule as the email reminder: the popup reminder also depends on the follow-up
            // date and not on the close date.
            if (m_chkPopupReminder.Checked && m_dtFollowUp.EditValue == null)
            {
                PELDEBEXMessageBox.Show(LanguageService.GetString(LanguageConstant.MS_5005004), LanguageService.GetString(LanguageConstant.CAP_INFORMATION),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                m_chkPopupReminder.Checked = false;
                return;
            }

            // Mirrors the email handler: the time list follows the checkbox, and an empty list
            // gets its first item.
            m_cboPopupReminderTimes.Enabled = m_chkPopupReminder.Checked;
            if (string.IsNullOrEmpty(m_cboPopupReminderTimes.Text))
            {
                m_cboPopupReminderTimes.SelectedIndex = 0;
            }
        }

        #endregion

        #region organize add

        /// <summary>
        /// The three lists are cleared and refilled on every call, so Bind can be called again for
        /// another view model without piling up duplicate items. They are filled before base.Bind,
        /// so the combos already hold their items when the entity is bound.
        /// </summary>
        public override void Bind(OpportunityViewModel viewModel)
        {
            //Bind Stage Combobox
            m_cboStage.Properties.Items.Clear();
            // Each stage and type is wrapped in a ComboBoxItem. The list order follows the view
            // model's collection order.
            m_cboStage.Properties.Items.AddRange(viewModel.OpportunityStages.Select(x => new ComboBoxItem(x)).ToList());

            //Bind Type Combobox
            m_cboType.Properties.Items.Clear();
            m_cboType.Properties.Items.AddRange(viewModel.OpportunityTypes.Select(x => new ComboBoxItem(x)).ToList());

            //Bind Currency
            m_cboCurrency.Properties.Items.Clear();
            // Only currencies marked shown or default go into the list; other currencies are left
            // out at this point.
            foreach (Currency entity in viewModel.Currencies)
            {
                if (entity.IsShow || entity.IsDefault)
                {
                    m_cboCurrency.Properties.Items.Add(entity);
                }
            }

            // 检查Opportunity的Currency是否为空，不为空的时候检查本币的Currency是否存在于Combobox中
            OpportunityViewModel opportunityViewModel = viewModel;
            Opportunity entityOpp = opportunityViewModel.Entity;
            // With no currency on the entity, the list stays as filtered above and nothing is
            // selected here.
            if (entityOpp.Currency != null)
            {
                bool isFound = false;
                foreach (var item in m_cboCurrency.Properties.Items)
                {
                    // The match is by Id, not by reference, because the entity's currency and the
                    // list items can be different instances.
                    if (entityOpp.Currency.Id == ((Currency)item).Id)
                    {
                        isFound = true;
                        break;
                    }
                }

                // 如果该Currency是被禁用的Currency，则将Opp的Currency添加到Combobox中，被禁用的Currency只是不显示，实际依然存在
                if (isFound == false)
                {
                    // SingleOrDefault returns null when no global currency has this Id, and it
                    // throws if more than one has it. If nothing is found, the list is left
                    // unchanged.
                    Currency cur = PropertyGlobal.Currencies.SingleOrDefault(e => e.Id == entityOpp.Currency.Id);
                    if (cur != null)
                    {
                        m_cboCurrency.Properties.Items.Add(cur);
                        m_cboCurrency.SelectedItem = cur;
                    }
                }
            }

            //Bind Entity
            base.Bind(viewModel);

            //Bind Relationship
            m_ctrlLinkedTo.Bind(m_bdsEntity);
            // Each relationship control gets the same binding source and a caption taken from the
            // config field's string form.
            m_ctrlLinkedTo.Caption = OpportunityFieldsConfig.InstanceOf().LinkedToField.ToString();
            m_ctrlAssignTo.Bind(m_bdsEntity);
            m_ctrlAssignTo.Caption = OpportunityFieldsConfig.InstanceOf().AssignToField.ToString();
        }

        /// <summary>
        /// Runs the base class's language handling first, then sets the row captions. Every
        /// configurable row takes its text from its config field through ConfigUtils.GetLabelText,
        /// so renaming a field in config renames its label here.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            m_lblName.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().NameField);
            m_lblType.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().TypeField);
            m_lblStage.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().StageField);
            m_lblSalesAmount.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().SalesAmountField);
            m_lblProbability.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().ProbabilityField);
            m_lblCloseDate.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CloseDateField);
            m_lblFollowUp.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().FollowUpDateField);

            // The reminder rows have no separate label, so the caption goes on the checkbox
            // itself.
            m_chkEmailReminder.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().EmailReminderField);
            m_chkPopupReminder.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().PopupReminderField);

            m_lblCustomField1.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField1Field);
            m_lblCustomField2.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField2Field);
            m_lblCustomField3.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField3Field);
            m_lblCustomField4.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField4Field);
            m_lblCustomField5.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField5Field);
            m_lblCustomField6.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField6Field);
            m_lblCustomField7.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField7Field);
            m_lblCustomField8.Text = ConfigUtils.GetLabelText(OpportunityFieldsConfig.InstanceOf().CustomField8Field);

            // The creator and created-date captions are not configurable fields; they come
            // straight from the language resources.
            m_lblCreator.Text = LanguageService.GetString(LanguageConstant.Creator);
            m_lblCreatedDate.Text = LanguageService.GetString(LanguageConstant.INS_CONTROLINFO_CREATEDTIME);
        }
        #endregion

        #region designer

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. The child controls are disposed
            // through the base Dispose along with the Controls collection.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each row is a borderless panel with its label at x 9 and its editor at
        /// x 95, and editors anchored left and right stretch with the row. The probability spin
        /// steps by 5 up to 100 with an integer mask, while the sales amount uses an n2 mask. The
        /// inherited binding sources are wrapped in BeginInit and EndInit together with the
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            m_splMain = new SplitContainerControl();
            m_pnlControlsContainer = new FlowLayoutPanel();
            m_pnlName = new PanelControl();
            m_txtName = new TextEdit();
            m_lblName = new LabelControl();
            m_pnlType = new PanelControl();
            m_cboType = new ComboBoxEdit();
            m_lblType = new LabelControl();
            m_pnlStage = new PanelControl();
            m_cboStage = new ComboBoxEdit();
            m_lblStage = new LabelControl();
            m_pnlSalesAmount = new PanelControl();
            m_spinSalesAmount = new SpinEdit();
            m_lblSalesAmount = new LabelControl();
            m_cboCurrency = new ComboBoxEdit();
            m_pnlProbability = new PanelControl();
            m_spinProbability = new SpinEdit();
            m_lblProbability = new LabelControl();
            m_pnlCloseDate = new PanelControl();
            m_timeCloseDate = new TimeEdit();
            m_dtCloseDate = new DateEdit();
            m_lblCloseDate = new LabelControl();
            m_pnlFollowUp = new PanelControl();
            m_timeFollowUp = new TimeEdit();
            m_dtFollowUp = new DateEdit();
            m_lblFollowUp = new LabelControl();
            m_pnlPopupReminder = new PanelControl();
            m_cboPopupReminderTimes = new ComboBoxEdit();
            m_chkPopupReminder = new CheckEdit();
            m_pnlEmailReminder = new PanelControl();
            m_chkEmailReminder = new CheckEdit();
            m_cboEmailReminderTimes = new ComboBoxEdit();
            m_pnlCustomField1 = new PanelControl();
            m_cboCustomField1 = new TextEdit();
            m_lblCustomField1 = new LabelControl();
            m_pnlCustomField2 = new PanelControl();
            m_cboCustomField2 = new TextEdit();
            m_lblCustomField2 = new LabelControl();
            m_pnlCustomField3 = new PanelControl();
            m_cboCustomField3 = new TextEdit();
            m_lblCustomField3 = new LabelControl();
            m_pnlCustomField4 = new PanelControl();
            m_cboCustomField4 = new TextEdit();
            m_lblCustomField4 = new LabelControl();
            m_pnlCustomField5 = new PanelControl();
            m_cboCustomField5 = new TextEdit();
            m_lblCustomField5 = new LabelControl();
            m_pnlCustomField6 = new PanelControl();
            m_cboCustomField6 = new TextEdit();
            m_lblCustomField6 = new LabelControl();
            m_pnlCustomField7 = new PanelControl();
            m_cboCustomField7 = new TextEdit();
            m_lblCustomField7 = new LabelControl();
            m_pnlCustomField8 = new PanelControl();
            m_cboCustomField8 = new TextEdit();
            m_lblCustomField8 = new LabelControl();
            m_pnlCreatedInfo = new PanelControl();
            m_txtCreator = new TextEdit();
            m_lblCreator = new LabelControl();
            m_pnlCreatedDate = new PanelControl();
            m_txtCreatedDate = new TextEdit();
            m_lblCreatedDate = new LabelControl();
            m_pnlRelationshipContainer = new FlowLayoutPanel();
            m_pnlLinkedTo = new PanelControl();
            m_ctrlLinkedTo = new CtrlOpportunityLinkTo();
            m_pnlAssignTo = new PanelControl();
            m_ctrlAssignTo = new CtrlOpportunityAssignTo();
            ((ISupportInitialize)m_bdsViewModel).BeginInit();
            ((ISupportInitialize)m_bdsEntity).BeginInit();
            ((ISupportInitialize)m_splMain).BeginInit();
            ((ISupportInitialize)m_splMain.Panel1).BeginInit();
            m_splMain.Panel1.SuspendLayout();
            ((ISupportInitialize)m_splMain.Panel2).BeginInit();
            m_splMain.Panel2.SuspendLayout();
            m_splMain.SuspendLayout();
            m_pnlControlsContainer.SuspendLayout();
            ((ISupportInitialize)m_pnlName).BeginInit();
            m_pnlName.SuspendLayout();
            ((ISupportInitialize)m_txtName.Properties).BeginInit();
            ((ISupportInitialize)m_pnlType).BeginInit();
            m_pnlType.SuspendLayout();
            ((ISupportInitialize)m_cboType.Properties).BeginInit();
            ((ISupportInitialize)m_pnlStage).BeginInit();
            m_pnlStage.SuspendLayout();
            ((ISupportInitialize)m_cboStage.Properties).BeginInit();
            ((ISupportInitialize)m_pnlSalesAmount).BeginInit();
            m_pnlSalesAmount.SuspendLayout();
            ((ISupportInitialize)m_spinSalesAmount.Properties).BeginInit();
            ((ISupportInitialize)m_cboCurrency.Properties).BeginInit();
            ((ISupportInitialize)m_pnlProbability).BeginInit();
            m_pnlProbability.SuspendLayout();
            ((ISupportInitialize)m_spinProbability.Properties).BeginInit();
            ((ISupportInitialize)m_pnlCloseDate).BeginInit();
            m_pnlCloseDate.SuspendLayout();
            ((ISupportInitialize)m_timeCloseDate.Properties).BeginInit();
            ((ISupportInitialize)m_dtCloseDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)m_dtCloseDate.Properties).BeginInit();
            ((ISupportInitialize)m_pnlFollowUp).BeginInit();
            m_pnlFollowUp.SuspendLayout();
            ((ISupportInitialize)m_timeFollowUp.Properties).BeginInit();
            ((ISupportInitialize)m_dtFollowUp.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)m_dtFollowUp.Properties).BeginInit();
            ((ISupportInitialize)m_pnlPopupReminder).BeginInit();
            m_pnlPopupReminder.SuspendLayout();
            ((ISupportInitialize)m_cboPopupReminderTimes.Properties).BeginInit();
            ((ISupportInitialize)m_chkPopupReminder.Properties).BeginInit();
            ((ISupportInitialize)m_pnlEmailReminder).BeginInit();
            m_pnlEmailReminder.SuspendLayout();
            ((ISupportInitialize)m_chkEmailReminder.Properties).BeginInit();
            ((ISupportInitialize)m_cboEmailReminderTimes.Properties).BeginInit();
            ((ISupportInitialize)m_pnlCustomField1).BeginInit();
            m_pnlCustomField1.SuspendLayout();
            ((ISupportInitialize)m_cboCustomField1.Properties).BeginInit();
            ((ISupportInitialize)m_pnlCustomField2).BeginInit();
            m_pnlCustomField2.SuspendLayout();
            ((ISupportInitialize)m_cboCustomField2.Properties).BeginInit();
            ((ISupportInitialize)m_pnlCustomField3).BeginInit();
            m_pnlCustomField3.SuspendLayout();
            ((ISupportInitialize)m_cboCustomField3.Properties).BeginInit();
            ((ISupportInitialize)m_pnlCustomField4).BeginInit();
            m_pnlCustomField4.SuspendLayout();
            ((ISupportInitialize)m_cboCustomField4.Properties).BeginInit();
            ((ISupportInitialize)m_pnlCustomField5).BeginInit();
            m_pnlCustomField5.SuspendLayout();
            ((ISupportInitialize)m_cboCustomField5.Properties).BeginInit();
            ((ISupportInitialize)m_pnlCustomField6).BeginInit();
            m_pnlCustomField6.SuspendLayout();
            ((ISupportInitialize)m_cboCustomField6.Properties).BeginInit();
            ((ISupportInitialize)m_pnlCustomField7).BeginInit();
            m_pnlCustomField7.SuspendLayout();
            ((ISupportInitialize)m_cboCustomField7.Properties).BeginInit();
            ((ISupportInitialize)m_pnlCustomField8).BeginInit();
            m_pnlCustomField8.SuspendLayout();
            ((ISupportInitialize)m_cboCustomField8.Properties).BeginInit();
            ((ISupportInitialize)m_pnlCreatedInfo).BeginInit();
            m_pnlCreatedInfo.SuspendLayout();
            ((ISupportInitialize)m_txtCreator.Properties).BeginInit();
            ((ISupportInitialize)m_pnlCreatedDate).BeginInit();
            m_pnlCreatedDate.SuspendLayout();
            ((ISupportInitialize)m_txtCreatedDate.Properties).BeginInit();
            m_pnlRelationshipContainer.SuspendLayout();
            ((ISupportInitialize)m_pnlLinkedTo).BeginInit();
            m_pnlLinkedTo.SuspendLayout();
            ((ISupportInitialize)m_pnlAssignTo).BeginInit();
            m_pnlAssignTo.SuspendLayout();
            SuspendLayout();
            // 
            // m_splMain
            // 
            m_splMain.Dock = DockStyle.Fill;
            m_splMain.FixedPanel = SplitFixedPanel.None;
            m_splMain.Location = new Point(0, 0);
            m_splMain.Name = "m_splMain";
            m_splMain.Panel1.Controls.Add(m_pnlControlsContainer);
            m_splMain.Panel1.Text = "Panel1";
            m_splMain.Panel2.Controls.Add(m_pnlRelationshipContainer);
            m_splMain.Panel2.Text = "Panel2";
            m_splMain.Size = new Size(846, 632);
            m_splMain.SplitterPosition = 423;
            m_splMain.TabIndex = 93;
            m_splMain.Text = "splitContainerControl1";
            // 
            // m_pnlControlsContainer
            // 
            m_pnlControlsContainer.Controls.Add(m_pnlName);
            m_pnlControlsContainer.Controls.Add(m_pnlType);
            m_pnlControlsContainer.Controls.Add(m_pnlStage);
            m_pnlControlsContainer.Controls.Add(m_pnlSalesAmount);
            m_pnlControlsContainer.Controls.Add(m_pnlProbability);
            m_pnlControlsContainer.Controls.Add(m_pnlCloseDate);
            m_pnlControlsContainer.Controls.Add(m_pnlFollowUp);
            m_pnlControlsContainer.Controls.Add(m_pnlPopupReminder);
            m_pnlControlsContainer.Controls.Add(m_pnlEmailReminder);
            m_pnlControlsContainer.Controls.Add(m_pnlCustomField1);
            m_pnlControlsContainer.Controls.Add(m_pnlCustomField2);
            m_pnlControlsContainer.Controls.Add(m_pnlCustomField3);
            m_pnlControlsContainer.Controls.Add(m_pnlCustomField4);
            m_pnlControlsContainer.Controls.Add(m_pnlCustomField5);
            m_pnlControlsContainer.Controls.Add(m_pnlCustomField6);
            m_pnlControlsContainer.Controls.Add(m_pnlCustomField7);
            m_pnlControlsContainer.Controls.Add(m_pnlCustomField8);
            m_pnlControlsContainer.Controls.Add(m_pnlCreatedInfo);
            m_pnlControlsContainer.Controls.Add(m_pnlCreatedDate);
            m_pnlControlsContainer.Dock = DockStyle.Fill;
            m_pnlControlsContainer.FlowDirection = FlowDirection.TopDown;
            m_pnlControlsContainer.Location = new Point(0, 0);
            m_pnlControlsContainer.Name = "m_pnlControlsContainer";
            m_pnlControlsContainer.Padding = new Padding(20, 20, 0, 0);
            m_pnlControlsContainer.Size = new Size(423, 632);
            m_pnlControlsContainer.TabIndex = 0;
            m_pnlControlsContainer.WrapContents = false;
            // 
            // m_pnlName
            // 
            m_pnlName.BorderStyle = BorderStyles.NoBorder;
            m_pnlName.Controls.Add(m_txtName);
            m_pnlName.Controls.Add(m_lblName);
            m_pnlName.Location = new Point(21, 21);
            m_pnlName.Margin = new Padding(1);
            m_pnlName.Name = "m_pnlName";
            m_pnlName.Size = new Size(381, 28);
            m_pnlName.TabIndex = 0;
            // 
            // m_txtName
            // 
            m_txtName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_txtName.Location = new Point(95, 4);
            m_txtName.Name = "m_txtName";
            m_txtName.Size = new Size(281, 20);
            m_txtName.TabIndex = 1;
            // 
            // m_lblName
            // 
            m_lblName.AutoSize = true;
            m_lblName.Location = new Point(9, 7);
            m_lblName.Margin = new Padding(3);
            m_lblName.Name = "m_lblName";
            m_lblName.Size = new Size(38, 13);
            m_lblName.TabIndex = 0;
            m_lblName.Text = "Name:";
            // 
            // m_pnlType
            // 
            m_pnlType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlType.BorderStyle = BorderStyles.NoBorder;
            m_pnlType.Controls.Add(m_cboType);
            m_pnlType.Controls.Add(m_lblType);
            m_pnlType.Location = new Point(21, 51);
            m_pnlType.Margin = new Padding(1);
            m_pnlType.Name = "m_pnlType";
            m_pnlType.Size = new Size(381, 28);
            m_pnlType.TabIndex = 1;
            // 
            // m_cboType
            // 
            m_cboType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cboType.Location = new Point(95, 4);
            m_cboType.Name = "m_cboType";
            m_cboType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cboType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            m_cboType.Size = new Size(281, 20);
            m_cboType.TabIndex = 1;
            // 
            // m_lblType
            // 
            m_lblType.AutoSize = true;
            m_lblType.Location = new Point(9, 7);
            m_lblType.Margin = new Padding(3);
            m_lblType.Name = "m_lblType";
            m_lblType.Size = new Size(31, 13);
            m_lblType.TabIndex = 0;
            m_lblType.Text = Constants.METADATA_ENTITY_TYPE_ID;
            // 
            // m_pnlStage
            // 
            m_pnlStage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlStage.BorderStyle = BorderStyles.NoBorder;
            m_pnlStage.Controls.Add(m_cboStage);
            m_pnlStage.Controls.Add(m_lblStage);
            m_pnlStage.Location = new Point(21, 81);
            m_pnlStage.Margin = new Padding(1);
            m_pnlStage.Name = "m_pnlStage";
            m_pnlStage.Size = new Size(381, 28);
            m_pnlStage.TabIndex = 2;
            // 
            // m_cboStage
            // 
            m_cboStage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cboStage.Location = new Point(95, 4);
            m_cboStage.Name = "m_cboStage";
            m_cboStage.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cboStage.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            m_cboStage.Size = new Size(281, 20);
            m_cboStage.TabIndex = 1;
            // 
            // m_lblStage
            // 
            m_lblStage.AutoSize = true;
            m_lblStage.Location = new Point(9, 7);
            m_lblStage.Margin = new Padding(3);
            m_lblStage.Name = "m_lblStage";
            m_lblStage.Size = new Size(39, 13);
            m_lblStage.TabIndex = 0;
            m_lblStage.Text = "Stage:";
            // 
            // m_pnlSalesAmount
            // 
            m_pnlSalesAmount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlSalesAmount.BorderStyle = BorderStyles.NoBorder;
            m_pnlSalesAmount.Controls.Add(m_spinSalesAmount);
            m_pnlSalesAmount.Controls.Add(m_lblSalesAmount);
            m_pnlSalesAmount.Controls.Add(m_cboCurrency);
            m_pnlSalesAmount.Location = new Point(21, 111);
            m_pnlSalesAmount.Margin = new Padding(1);
            m_pnlSalesAmount.Name = "m_pnlSalesAmount";
            m_pnlSalesAmount.Size = new Size(381, 28);
            m_pnlSalesAmount.TabIndex = 3;
            // 
            // m_spinSalesAmount
            // 
            m_spinSalesAmount.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_spinSalesAmount.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            m_spinSalesAmount.Location = new Point(95, 4);
            m_spinSalesAmount.Name = "m_spinSalesAmount";
            m_spinSalesAmount.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            m_spinSalesAmount.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            m_spinSalesAmount.Properties.Mask.EditMask = "n2";
            m_spinSalesAmount.Size = new Size(195, 20);
            m_spinSalesAmount.TabIndex = 1;
            // 
            // m_lblSalesAmount
            // 
            m_lblSalesAmount.AutoSize = true;
            m_lblSalesAmount.Location = new Point(9, 7);
            m_lblSalesAmount.Margin = new Padding(3);
            m_lblSalesAmount.Name = "m_lblSalesAmount";
            m_lblSalesAmount.Size = new Size(76, 13);
            m_lblSalesAmount.TabIndex = 0;
            m_lblSalesAmount.Text = "Sales Amount:";
            // 
            // m_cboCurrency
            // 
            m_cboCurrency.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_cboCurrency.Location = new Point(296, 4);
            m_cboCurrency.Name = "m_cboCurrency";
            m_cboCurrency.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cboCurrency.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            m_cboCurrency.Size = new Size(80, 20);
            m_cboCurrency.TabIndex = 2;
            // 
            // m_pnlProbability
            // 
            m_pnlProbability.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlProbability.BorderStyle = BorderStyles.NoBorder;
            m_pnlProbability.Controls.Add(m_spinProbability);
            m_pnlProbability.Controls.Add(m_lblProbability);
            m_pnlProbability.Location = new Point(21, 141);
            m_pnlProbability.Margin = new Padding(1);
            m_pnlProbability.Name = "m_pnlProbability";
            m_pnlProbability.Size = new Size(381, 28);
            m_pnlProbability.TabIndex = 4;
            // 
            // m_spinProbability
            // 
            m_spinProbability.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_spinProbability.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            m_spinProbability.Location = new Point(95, 4);
            m_spinProbability.Name = "m_spinProbability";
            m_spinProbability.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            m_spinProbability.Properties.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            m_spinProbability.Properties.IsFloatValue = false;
            m_spinProbability.Properties.Mask.EditMask = "###";
            m_spinProbability.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            m_spinProbability.Size = new Size(281, 20);
            m_spinProbability.TabIndex = 1;
            // 
            // m_lblProbability
            // 
            m_lblProbability.AutoSize = true;
            m_lblProbability.Location = new Point(9, 7);
            m_lblProbability.Margin = new Padding(3);
            m_lblProbability.Name = "m_lblProbability";
            m_lblProbability.Size = new Size(75, 13);
            m_lblProbability.TabIndex = 0;
            m_lblProbability.Text = "Probability:";
            // 
            // m_pnlCloseDate
            // 
            m_pnlCloseDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlCloseDate.BorderStyle = BorderStyles.NoBorder;
            m_pnlCloseDate.Controls.Add(m_timeCloseDate);
            m_pnlCloseDate.Controls.Add(m_dtCloseDate);
            m_pnlCloseDate.Controls.Add(m_lblCloseDate);
            m_pnlCloseDate.Location = new Point(21, 171);
            m_pnlCloseDate.Margin = new Padding(1);
            m_pnlCloseDate.Name = "m_pnlCloseDate";
            m_pnlCloseDate.Size = new Size(381, 28);
            m_pnlCloseDate.TabIndex = 5;
            // 
            // m_timeCloseDate
            // 
            m_timeCloseDate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_timeCloseDate.EditValue = new DateTime(2017, 2, 17, 0, 0, 0, 0);
            m_timeCloseDate.Location = new Point(276, 4);
            m_timeCloseDate.Name = "m_timeCloseDate";
            m_timeCloseDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_timeCloseDate.Properties.Mask.EditMask = "HH:mm:ss";
            m_timeCloseDate.Size = new Size(100, 20);
            m_timeCloseDate.TabIndex = 2;
            // 
            // m_dtCloseDate
            // 
            m_dtCloseDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_dtCloseDate.EditValue = null;
            m_dtCloseDate.Location = new Point(95, 4);
            m_dtCloseDate.Name = "m_dtCloseDate";
            m_dtCloseDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_dtCloseDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            m_dtCloseDate.Size = new Size(175, 20);
            m_dtCloseDate.TabIndex = 1;
            // 
            // m_lblCloseDate
            // 
            m_lblCloseDate.AutoSize = true;
            m_lblCloseDate.Location = new Point(9, 7);
            m_lblCloseDate.Margin = new Padding(3);
            m_lblCloseDate.Name = "m_lblCloseDate";
            m_lblCloseDate.Size = new Size(63, 13);
            m_lblCloseDate.TabIndex = 0;
            m_lblCloseDate.Text = "Close Date:";
            // 
            // m_pnlFollowUp
            // 
            m_pnlFollowUp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlFollowUp.BorderStyle = BorderStyles.NoBorder;
            m_pnlFollowUp.Controls.Add(m_timeFollowUp);
            m_pnlFollowUp.Controls.Add(m_dtFollowUp);
            m_pnlFollowUp.Controls.Add(m_lblFollowUp);
            m_pnlFollowUp.Location = new Point(21, 201);
            m_pnlFollowUp.Margin = new Padding(1);
            m_pnlFollowUp.Name = "m_pnlFollowUp";
            m_pnlFollowUp.Size = new Size(381, 28);
            m_pnlFollowUp.TabIndex = 6;
            // 
            // m_timeFollowUp
            // 
            m_timeFollowUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            m_timeFollowUp.EditValue = new DateTime(2017, 2, 17, 0, 0, 0, 0);
            m_timeFollowUp.Location = new Point(276, 4);
            m_timeFollowUp.Name = "m_timeFollowUp";
            m_timeFollowUp.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_timeFollowUp.Properties.MaskSettings.Set("mask", "HH:mm:ss");
            m_timeFollowUp.Size = new Size(100, 20);
            m_timeFollowUp.TabIndex = 2;
            // 
            // m_dtFollowUp
            // 
            m_dtFollowUp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_dtFollowUp.EditValue = null;
            m_dtFollowUp.Location = new Point(95, 4);
            m_dtFollowUp.Name = "m_dtFollowUp";
            m_dtFollowUp.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_dtFollowUp.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            m_dtFollowUp.Size = new Size(175, 20);
            m_dtFollowUp.TabIndex = 1;
            // 
            // m_lblFollowUp
            // 
            m_lblFollowUp.AutoSize = true;
            m_lblFollowUp.Location = new Point(9, 7);
            m_lblFollowUp.Margin = new Padding(3);
            m_lblFollowUp.Name = "m_lblFollowUp";
            m_lblFollowUp.Size = new Size(83, 13);
            m_lblFollowUp.TabIndex = 0;
            m_lblFollowUp.Text = "Follow Up Date:";
            // 
            // m_pnlPopupReminder
            // 
            m_pnlPopupReminder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlPopupReminder.BorderStyle = BorderStyles.NoBorder;
            m_pnlPopupReminder.Controls.Add(m_cboPopupReminderTimes);
            m_pnlPopupReminder.Controls.Add(m_chkPopupReminder);
            m_pnlPopupReminder.Location = new Point(21, 231);
            m_pnlPopupReminder.Margin = new Padding(1);
            m_pnlPopupReminder.Name = "m_pnlPopupReminder";
            m_pnlPopupReminder.Size = new Size(381, 28);
            m_pnlPopupReminder.TabIndex = 7;
            // 
            // m_cboPopupReminderTimes
            // 
            m_cboPopupReminderTimes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cboPopupReminderTimes.Enabled = false;
            m_cboPopupReminderTimes.Location = new Point(125, 4);
            m_cboPopupReminderTimes.Name = "m_cboPopupReminderTimes";
            m_cboPopupReminderTimes.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cboPopupReminderTimes.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            m_cboPopupReminderTimes.Size = new Size(251, 20);
            m_cboPopupReminderTimes.TabIndex = 1;
            // 
            // m_chkPopupReminder
            // 
            m_chkPopupReminder.Location = new Point(9, 4);
            m_chkPopupReminder.Margin = new Padding(20);
            m_chkPopupReminder.Name = "m_chkPopupReminder";
            m_chkPopupReminder.Properties.Caption = "Popup Reminder:";
            m_chkPopupReminder.Size = new Size(112, 19);
            m_chkPopupReminder.TabIndex = 1;
            // 
            // m_pnlEmailReminder
            // 
            m_pnlEmailReminder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlEmailReminder.BorderStyle = BorderStyles.NoBorder;
            m_pnlEmailReminder.Controls.Add(m_chkEmailReminder);
            m_pnlEmailReminder.Controls.Add(m_cboEmailReminderTimes);
            m_pnlEmailReminder.Location = new Point(21, 261);
            m_pnlEmailReminder.Margin = new Padding(1);
            m_pnlEmailReminder.Name = "m_pnlEmailReminder";
            m_pnlEmailReminder.Size = new Size(381, 28);
            m_pnlEmailReminder.TabIndex = 8;
            // 
            // m_chkEmailReminder
            // 
            m_chkEmailReminder.Location = new Point(9, 4);
            m_chkEmailReminder.Margin = new Padding(20);
            m_chkEmailReminder.Name = "m_chkEmailReminder";
            m_chkEmailReminder.Properties.Caption = "Email Reminder:";
            m_chkEmailReminder.Size = new Size(103, 19);
            m_chkEmailReminder.TabIndex = 1;
            // 
            // m_cboEmailReminderTimes
            // 
            m_cboEmailReminderTimes.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cboEmailReminderTimes.Enabled = false;
            m_cboEmailReminderTimes.Location = new Point(125, 4);
            m_cboEmailReminderTimes.Name = "m_cboEmailReminderTimes";
            m_cboEmailReminderTimes.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_cboEmailReminderTimes.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            m_cboEmailReminderTimes.Size = new Size(251, 20);
            m_cboEmailReminderTimes.TabIndex = 1;
            // 
            // m_pnlCustomField1
            // 
            m_pnlCustomField1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlCustomField1.BorderStyle = BorderStyles.NoBorder;
            m_pnlCustomField1.Controls.Add(m_cboCustomField1);
            m_pnlCustomField1.Controls.Add(m_lblCustomField1);
            m_pnlCustomField1.Location = new Point(21, 291);
            m_pnlCustomField1.Margin = new Padding(1);
            m_pnlCustomField1.Name = "m_pnlCustomField1";
            m_pnlCustomField1.Size = new Size(381, 30);
            m_pnlCustomField1.TabIndex = 9;
            // 
            // m_cboCustomField1
            // 
            m_cboCustomField1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cboCustomField1.Location = new Point(95, 5);
            m_cboCustomField1.Name = "m_cboCustomField1";
            m_cboCustomField1.Size = new Size(281, 20);
            m_cboCustomField1.TabIndex = 1;
            // 
            // m_lblCustomField1
            // 
            m_lblCustomField1.AutoSize = true;
            m_lblCustomField1.Location = new Point(9, 7);
            m_lblCustomField1.Margin = new Padding(3);
            m_lblCustomField1.Name = "m_lblCustomField1";
            m_lblCustomField1.Size = new Size(75, 13);
            m_lblCustomField1.TabIndex = 0;
            m_lblCustomField1.Text = "Custom Field 1:";
            // 
            // m_pnlCustomField2
            // 
            m_pnlCustomField2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlCustomField2.BorderStyle = BorderStyles.NoBorder;
            m_pnlCustomField2.Controls.Add(m_cboCustomField2);
            m_pnlCustomField2.Controls.Add(m_lblCustomField2);
            m_pnlCustomField2.Location = new Point(21, 323);
            m_pnlCustomField2.Margin = new Padding(1);
            m_pnlCustomField2.Name = "m_pnlCustomField2";
            m_pnlCustomField2.Size = new Size(381, 28);
            m_pnlCustomField2.TabIndex = 10;
            // 
            // m_cboCustomField2
            // 
            m_cboCustomField2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cboCustomField2.Location = new Point(95, 3);
            m_cboCustomField2.Name = "m_cboCustomField2";
            m_cboCustomField2.Size = new Size(281, 20);
            m_cboCustomField2.TabIndex = 1;
            // 
            // m_lblCustomField2
            // 
            m_lblCustomField2.AutoSize = true;
            m_lblCustomField2.Location = new Point(9, 6);
            m_lblCustomField2.Margin = new Padding(3);
            m_lblCustomField2.Name = "m_lblCustomField2";
            m_lblCustomField2.Size = new Size(75, 13);
            m_lblCustomField2.TabIndex = 0;
            m_lblCustomField2.Text = "Custom Field 2:";
            // 
            // m_pnlCustomField3
            // 
            m_pnlCustomField3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlCustomField3.BorderStyle = BorderStyles.NoBorder;
            m_pnlCustomField3.Controls.Add(m_cboCustomField3);
            m_pnlCustomField3.Controls.Add(m_lblCustomField3);
            m_pnlCustomField3.Location = new Point(21, 353);
            m_pnlCustomField3.Margin = new Padding(1);
            m_pnlCustomField3.Name = "m_pnlCustomField3";
            m_pnlCustomField3.Size = new Size(381, 28);
            m_pnlCustomField3.TabIndex = 11;
            // 
            // m_cboCustomField3
            // 
            m_cboCustomField3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cboCustomField3.Location = new Point(95, 3);
            m_cboCustomField3.Name = "m_cboCustomField3";
            m_cboCustomField3.Size = new Size(281, 20);
            m_cboCustomField3.TabIndex = 1;
            // 
            // m_lblCustomField3
            // 
            m_lblCustomField3.AutoSize = true;
            m_lblCustomField3.Location = new Point(9, 7);
            m_lblCustomField3.Margin = new Padding(3);
            m_lblCustomField3.Name = "m_lblCustomField3";
            m_lblCustomField3.Size = new Size(75, 13);
            m_lblCustomField3.TabIndex = 0;
            m_lblCustomField3.Text = "Custom Field 3:";
            // 
            // m_pnlCustomField4
            // 
            m_pnlCustomField4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlCustomField4.BorderStyle = BorderStyles.NoBorder;
            m_pnlCustomField4.Controls.Add(m_cboCustomField4);
            m_pnlCustomField4.Controls.Add(m_lblCustomField4);
            m_pnlCustomField4.Location = new Point(21, 383);
            m_pnlCustomField4.Margin = new Padding(1);
            m_pnlCustomField4.Name = "m_pnlCustomField4";
            m_pnlCustomField4.Size = new Size(381, 30);
            m_pnlCustomField4.TabIndex = 12;
            // 
            // m_cboCustomField4
            // 
            m_cboCustomField4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cboCustomField4.Location = new Point(95, 5);
            m_cboCustomField4.Name = "m_cboCustomField4";
            m_cboCustomField4.Size = new Size(281, 20);
            m_cboCustomField4.TabIndex = 1;
            // 
            // m_lblCustomField4
            // 
            m_lblCustomField4.AutoSize = true;
            m_lblCustomField4.Location = new Point(9, 7);
            m_lblCustomField4.Margin = new Padding(3);
            m_lblCustomField4.Name = "m_lblCustomField4";
            m_lblCustomField4.Size = new Size(75, 13);
            m_lblCustomField4.TabIndex = 0;
            m_lblCustomField4.Text = "Custom Field 4:";
            // 
            // m_pnlCustomField5
            // 
            m_pnlCustomField5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlCustomField5.BorderStyle = BorderStyles.NoBorder;
            m_pnlCustomField5.Controls.Add(m_cboCustomField5);
            m_pnlCustomField5.Controls.Add(m_lblCustomField5);
            m_pnlCustomField5.Location = new Point(21, 415);
            m_pnlCustomField5.Margin = new Padding(1);
            m_pnlCustomField5.Name = "m_pnlCustomField5";
            m_pnlCustomField5.Size = new Size(381, 30);
            m_pnlCustomField5.TabIndex = 13;
            // 
            // m_cboCustomField5
            // 
            m_cboCustomField5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cboCustomField5.Location = new Point(95, 5);
            m_cboCustomField5.Name = "m_cboCustomField5";
            m_cboCustomField5.Size = new Size(281, 20);
            m_cboCustomField5.TabIndex = 1;
            // 
            // m_lblCustomField5
            // 
            m_lblCustomField5.AutoSize = true;
            m_lblCustomField5.Location = new Point(9, 7);
            m_lblCustomField5.Margin = new Padding(3);
            m_lblCustomField5.Name = "m_lblCustomField5";
            m_lblCustomField5.Size = new Size(75, 13);
            m_lblCustomField5.TabIndex = 0;
            m_lblCustomField5.Text = "Custom Field 5:";
            // 
            // m_pnlCustomField6
            // 
            m_pnlCustomField6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlCustomField6.BorderStyle = BorderStyles.NoBorder;
            m_pnlCustomField6.Controls.Add(m_cboCustomField6);
            m_pnlCustomField6.Controls.Add(m_lblCustomField6);
            m_pnlCustomField6.Location = new Point(21, 447);
            m_pnlCustomField6.Margin = new Padding(1);
            m_pnlCustomField6.Name = "m_pnlCustomField6";
            m_pnlCustomField6.Size = new Size(381, 30);
            m_pnlCustomField6.TabIndex = 14;
            // 
            // m_cboCustomField6
            // 
            m_cboCustomField6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cboCustomField6.Location = new Point(95, 5);
            m_cboCustomField6.Name = "m_cboCustomField6";
            m_cboCustomField6.Size = new Size(281, 20);
            m_cboCustomField6.TabIndex = 1;
            // 
            // m_lblCustomField6
            // 
            m_lblCustomField6.AutoSize = true;
            m_lblCustomField6.Location = new Point(9, 7);
            m_lblCustomField6.Margin = new Padding(3);
            m_lblCustomField6.Name = "m_lblCustomField6";
            m_lblCustomField6.Size = new Size(75, 13);
            m_lblCustomField6.TabIndex = 0;
            m_lblCustomField6.Text = "Custom Field 6:";
            // 
            // m_pnlCustomField7
            // 
            m_pnlCustomField7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlCustomField7.BorderStyle = BorderStyles.NoBorder;
            m_pnlCustomField7.Controls.Add(m_cboCustomField7);
            m_pnlCustomField7.Controls.Add(m_lblCustomField7);
            m_pnlCustomField7.Location = new Point(21, 479);
            m_pnlCustomField7.Margin = new Padding(1);
            m_pnlCustomField7.Name = "m_pnlCustomField7";
            m_pnlCustomField7.Size = new Size(381, 30);
            m_pnlCustomField7.TabIndex = 15;
            // 
            // m_cboCustomField7
            // 
            m_cboCustomField7.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cboCustomField7.Location = new Point(95, 5);
            m_cboCustomField7.Name = "m_cboCustomField7";
            m_cboCustomField7.Size = new Size(281, 20);
            m_cboCustomField7.TabIndex = 1;
            // 
            // m_lblCustomField7
            // 
            m_lblCustomField7.AutoSize = true;
            m_lblCustomField7.Location = new Point(9, 7);
            m_lblCustomField7.Margin = new Padding(3);
            m_lblCustomField7.Name = "m_lblCustomField7";
            m_lblCustomField7.Size = new Size(75, 13);
            m_lblCustomField7.TabIndex = 0;
            m_lblCustomField7.Text = "Custom Field 7:";
            // 
            // m_pnlCustomField8
            // 
            m_pnlCustomField8.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlCustomField8.BorderStyle = BorderStyles.NoBorder;
            m_pnlCustomField8.Controls.Add(m_cboCustomField8);
            m_pnlCustomField8.Controls.Add(m_lblCustomField8);
            m_pnlCustomField8.Location = new Point(21, 511);
            m_pnlCustomField8.Margin = new Padding(1);
            m_pnlCustomField8.Name = "m_pnlCustomField8";
            m_pnlCustomField8.Size = new Size(381, 30);
            m_pnlCustomField8.TabIndex = 16;
            // 
            // m_cboCustomField8
            // 
            m_cboCustomField8.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_cboCustomField8.Location = new Point(95, 5);
            m_cboCustomField8.Name = "m_cboCustomField8";
            m_cboCustomField8.Size = new Size(281, 20);
            m_cboCustomField8.TabIndex = 1;
            // 
            // m_lblCustomField8
            // 
            m_lblCustomField8.AutoSize = true;
            m_lblCustomField8.Location = new Point(9, 7);
            m_lblCustomField8.Margin = new Padding(3);
            m_lblCustomField8.Name = "m_lblCustomField8";
            m_lblCustomField8.Size = new Size(75, 13);
            m_lblCustomField8.TabIndex = 0;
            m_lblCustomField8.Text = "Custom Field 8:";
            // 
            // m_pnlCreatedInfo
            // 
            m_pnlCreatedInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlCreatedInfo.BorderStyle = BorderStyles.NoBorder;
            m_pnlCreatedInfo.Controls.Add(m_txtCreator);
            m_pnlCreatedInfo.Controls.Add(m_lblCreator);
            m_pnlCreatedInfo.Location = new Point(21, 543);
            m_pnlCreatedInfo.Margin = new Padding(1);
            m_pnlCreatedInfo.Name = "m_pnlCreatedInfo";
            m_pnlCreatedInfo.Size = new Size(381, 30);
            m_pnlCreatedInfo.TabIndex = 17;
            // 
            // m_txtCreator
            // 
            m_txtCreator.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_txtCreator.Location = new Point(95, 5);
            m_txtCreator.Name = "m_txtCreator";
            m_txtCreator.Properties.Appearance.BackColor = SystemColors.Window;
            m_txtCreator.Properties.Appearance.Options.UseBackColor = true;
            m_txtCreator.Properties.BorderStyle = BorderStyles.NoBorder;
            m_txtCreator.Properties.ReadOnly = true;
            m_txtCreator.Size = new Size(281, 18);
            m_txtCreator.TabIndex = 1;
            // 
            // m_lblCreator
            // 
            m_lblCreator.AutoSize = true;
            m_lblCreator.Location = new Point(9, 7);
            m_lblCreator.Margin = new Padding(3);
            m_lblCreator.Name = "m_lblCreator";
            m_lblCreator.Size = new Size(65, 13);
            m_lblCreator.TabIndex = 0;
            m_lblCreator.Text = "Created By:";
            // 
            // m_pnlCreatedDate
            // 
            m_pnlCreatedDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlCreatedDate.BorderStyle = BorderStyles.NoBorder;
            m_pnlCreatedDate.Controls.Add(m_txtCreatedDate);
            m_pnlCreatedDate.Controls.Add(m_lblCreatedDate);
            m_pnlCreatedDate.Location = new Point(21, 575);
            m_pnlCreatedDate.Margin = new Padding(1);
            m_pnlCreatedDate.Name = "m_pnlCreatedDate";
            m_pnlCreatedDate.Size = new Size(381, 30);
            m_pnlCreatedDate.TabIndex = 17;
            // 
            // m_txtCreatedDate
            // 
            m_txtCreatedDate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_txtCreatedDate.Location = new Point(95, 6);
            m_txtCreatedDate.Name = "m_txtCreatedDate";
            m_txtCreatedDate.Properties.Appearance.BackColor = SystemColors.Window;
            m_txtCreatedDate.Properties.Appearance.Options.UseBackColor = true;
            m_txtCreatedDate.Properties.BorderStyle = BorderStyles.NoBorder;
            m_txtCreatedDate.Properties.ReadOnly = true;
            m_txtCreatedDate.Size = new Size(281, 18);
            m_txtCreatedDate.TabIndex = 3;
            // 
            // m_lblCreatedDate
            // 
            m_lblCreatedDate.AutoSize = true;
            m_lblCreatedDate.Location = new Point(9, 9);
            m_lblCreatedDate.Margin = new Padding(3);
            m_lblCreatedDate.Name = "m_lblCreatedDate";
            m_lblCreatedDate.Size = new Size(67, 13);
            m_lblCreatedDate.TabIndex = 2;
            m_lblCreatedDate.Text = "Created On:";
            // 
            // m_pnlRelationshipContainer
            // 
            m_pnlRelationshipContainer.Controls.Add(m_pnlLinkedTo);
            m_pnlRelationshipContainer.Controls.Add(m_pnlAssignTo);
            m_pnlRelationshipContainer.Dock = DockStyle.Fill;
            m_pnlRelationshipContainer.FlowDirection = FlowDirection.TopDown;
            m_pnlRelationshipContainer.Location = new Point(0, 0);
            m_pnlRelationshipContainer.Name = "m_pnlRelationshipContainer";
            m_pnlRelationshipContainer.Padding = new Padding(0, 20, 0, 0);
            m_pnlRelationshipContainer.Size = new Size(418, 632);
            m_pnlRelationshipContainer.TabIndex = 0;
            // 
            // m_pnlLinkedTo
            // 
            m_pnlLinkedTo.BorderStyle = BorderStyles.NoBorder;
            m_pnlLinkedTo.Controls.Add(m_ctrlLinkedTo);
            m_pnlLinkedTo.Location = new Point(3, 23);
            m_pnlLinkedTo.Name = "m_pnlLinkedTo";
            m_pnlLinkedTo.Size = new Size(383, 152);
            m_pnlLinkedTo.TabIndex = 9;
            // 
            // m_ctrlLinkedTo
            // 
            m_ctrlLinkedTo.Dock = DockStyle.Fill;
            m_ctrlLinkedTo.Location = new Point(0, 0);
            m_ctrlLinkedTo.Name = "m_ctrlLinkedTo";
            m_ctrlLinkedTo.Size = new Size(383, 152);
            m_ctrlLinkedTo.TabIndex = 0;
            // 
            // m_pnlAssignTo
            // 
            m_pnlAssignTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlAssignTo.BorderStyle = BorderStyles.NoBorder;
            m_pnlAssignTo.Controls.Add(m_ctrlAssignTo);
            m_pnlAssignTo.Location = new Point(3, 181);
            m_pnlAssignTo.Name = "m_pnlAssignTo";
            m_pnlAssignTo.Size = new Size(383, 136);
            m_pnlAssignTo.TabIndex = 10;
            // 
            // m_ctrlAssignTo
            // 
            m_ctrlAssignTo.Dock = DockStyle.Fill;
            m_ctrlAssignTo.Location = new Point(0, 0);
            m_ctrlAssignTo.Name = "m_ctrlAssignTo";
            m_ctrlAssignTo.Size = new Size(383, 136);
            m_ctrlAssignTo.TabIndex = 0;
            // 
            // CtrlOpportunityDetails
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_splMain);
            Name = "CtrlOpportunityDetails";
            Size = new Size(846, 632);
            ((ISupportInitialize)m_bdsViewModel).EndInit();
            ((ISupportInitialize)m_bdsEntity).EndInit();
            ((ISupportInitialize)m_splMain.Panel1).EndInit();
            m_splMain.Panel1.ResumeLayout(false);
            ((ISupportInitialize)m_splMain.Panel2).EndInit();
            m_splMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)m_splMain).EndInit();
            m_splMain.ResumeLayout(false);
            m_pnlControlsContainer.ResumeLayout(false);
            ((ISupportInitialize)m_pnlName).EndInit();
            m_pnlName.ResumeLayout(false);
            m_pnlName.PerformLayout();
            ((ISupportInitialize)m_txtName.Properties).EndInit();
            ((ISupportInitialize)m_pnlType).EndInit();
            m_pnlType.ResumeLayout(false);
            m_pnlType.PerformLayout();
            ((ISupportInitialize)m_cboType.Properties).EndInit();
            ((ISupportInitialize)m_pnlStage).EndInit();
            m_pnlStage.ResumeLayout(false);
            m_pnlStage.PerformLayout();
            ((ISupportInitialize)m_cboStage.Properties).EndInit();
            ((ISupportInitialize)m_pnlSalesAmount).EndInit();
            m_pnlSalesAmount.ResumeLayout(false);
            m_pnlSalesAmount.PerformLayout();
            ((ISupportInitialize)m_spinSalesAmount.Properties).EndInit();
            ((ISupportInitialize)m_cboCurrency.Properties).EndInit();
            ((ISupportInitialize)m_pnlProbability).EndInit();
            m_pnlProbability.ResumeLayout(false);
            m_pnlProbability.PerformLayout();
            ((ISupportInitialize)m_spinProbability.Properties).EndInit();
            ((ISupportInitialize)m_pnlCloseDate).EndInit();
            m_pnlCloseDate.ResumeLayout(false);
            m_pnlCloseDate.PerformLayout();
            ((ISupportInitialize)m_timeCloseDate.Properties).EndInit();
            ((ISupportInitialize)m_dtCloseDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)m_dtCloseDate.Properties).EndInit();
            ((ISupportInitialize)m_pnlFollowUp).EndInit();
            m_pnlFollowUp.ResumeLayout(false);
            m_pnlFollowUp.PerformLayout();
            ((ISupportInitialize)m_timeFollowUp.Properties).EndInit();
            ((ISupportInitialize)m_dtFollowUp.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)m_dtFollowUp.Properties).EndInit();
            ((ISupportInitialize)m_pnlPopupReminder).EndInit();
            m_pnlPopupReminder.ResumeLayout(false);
            ((ISupportInitialize)m_cboPopupReminderTimes.Properties).EndInit();
            ((ISupportInitialize)m_chkPopupReminder.Properties).EndInit();
            ((ISupportInitialize)m_pnlEmailReminder).EndInit();
            m_pnlEmailReminder.ResumeLayout(false);
            ((ISupportInitialize)m_chkEmailReminder.Properties).EndInit();
            ((ISupportInitialize)m_cboEmailReminderTimes.Properties).EndInit();
            ((ISupportInitialize)m_pnlCustomField1).EndInit();
            m_pnlCustomField1.ResumeLayout(false);
            m_pnlCustomField1.PerformLayout();
            ((ISupportInitialize)m_cboCustomField1.Properties).EndInit();
            ((ISupportInitialize)m_pnlCustomField2).EndInit();
            m_pnlCustomField2.ResumeLayout(false);
            m_pnlCustomField2.PerformLayout();
            ((ISupportInitialize)m_cboCustomField2.Properties).EndInit();
            ((ISupportInitialize)m_pnlCustomField3).EndInit();
            m_pnlCustomField3.ResumeLayout(false);
            m_pnlCustomField3.PerformLayout();
            ((ISupportInitialize)m_cboCustomField3.Properties).EndInit();
            ((ISupportInitialize)m_pnlCustomField4).EndInit();
            m_pnlCustomField4.ResumeLayout(false);
            m_pnlCustomField4.PerformLayout();
            ((ISupportInitialize)m_cboCustomField4.Properties).EndInit();
            ((ISupportInitialize)m_pnlCustomField5).EndInit();
            m_pnlCustomField5.ResumeLayout(false);
            m_pnlCustomField5.PerformLayout();
            ((ISupportInitialize)m_cboCustomField5.Properties).EndInit();
            ((ISupportInitialize)m_pnlCustomField6).EndInit();
            m_pnlCustomField6.ResumeLayout(false);
            m_pnlCustomField6.PerformLayout();
            ((ISupportInitialize)m_cboCustomField6.Properties).EndInit();
            ((ISupportInitialize)m_pnlCustomField7).EndInit();
            m_pnlCustomField7.ResumeLayout(false);
            m_pnlCustomField7.PerformLayout();
            ((ISupportInitialize)m_cboCustomField7.Properties).EndInit();
            ((ISupportInitialize)m_pnlCustomField8).EndInit();
            m_pnlCustomField8.ResumeLayout(false);
            m_pnlCustomField8.PerformLayout();
            ((ISupportInitialize)m_cboCustomField8.Properties).EndInit();
            ((ISupportInitialize)m_pnlCreatedInfo).EndInit();
            m_pnlCreatedInfo.ResumeLayout(false);
            m_pnlCreatedInfo.PerformLayout();
            ((ISupportInitialize)m_txtCreator.Properties).EndInit();
            ((ISupportInitialize)m_pnlCreatedDate).EndInit();
            m_pnlCreatedDate.ResumeLayout(false);
            m_pnlCreatedDate.PerformLayout();
            ((ISupportInitialize)m_txtCreatedDate.Properties).EndInit();
            m_pnlRelationshipContainer.ResumeLayout(false);
            ((ISupportInitialize)m_pnlLinkedTo).EndInit();
            m_pnlLinkedTo.ResumeLayout(false);
            ((ISupportInitialize)m_pnlAssignTo).EndInit();
            m_pnlAssignTo.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
