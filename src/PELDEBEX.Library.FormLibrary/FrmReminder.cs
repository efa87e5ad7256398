/*
 * Shows pending reminders in a topmost DevExpress dialog and lets the user open, snooze or dismiss
 * the selected ones. Two chained BindingSources drive the UI: one holds a FrmReminderViewModel
 * that feeds the icon, subject, description and snooze combo, and the other follows that model's
 * ReminderViewModels list, which fills the list box. The constructor builds the controls, sets
 * their text, wires the bindings and then hooks the events, and SetViewModel later supplies the
 * real model. Snooze and dismiss pass the selected items to the model, close the form once the
 * list is empty, and otherwise pull the selection back into range and refresh the labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.FormLibrary
{
    public class FrmReminder : XtraForm
    {
        #region Fields

        private static readonly ILogger _log = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Holds the view model; the picture, label and combo bindings all read from here.
        /// </summary>
        private BindingSource _viewModelBindingSource;
        /// <summary>
        /// Chained to _viewModelBindingSource through DataMember ReminderViewModels, so its Count
        /// is the number of reminders left. The handlers use that count to decide whether to close.
        /// </summary>
        private BindingSource _remindersBindingSource;

        #endregion

        #region Properties

        /// <summary>
        /// Stays null while DataSource is still the type placeholder from SetDataBindings. The
        /// handlers dereference it directly, so SetViewModel must supply an instance before any
        /// button is clicked.
        /// </summary>
        private FrmReminderViewModel Viewmodel => _viewModelBindingSource.DataSource as FrmReminderViewModel;

        #region Fields Controls
        protected LabelControl m_lblDescription;
        protected ListBoxControl m_lstReminders;
        protected SimpleButton m_btnDismissAll;
        protected SimpleButton m_btnOpen;
        protected LabelControl m_lblSubject;
        protected LabelControl m_lblSnooze;
        protected SimpleButton m_btnSnooze;
        protected ComboBoxEdit m_cboSnoozeDuration;
        protected PictureBox m_imgDesc;
        protected SimpleButton m_btnDismiss;
        #endregion

        #endregion


        #region Support
        private IContainer components;
        #endregion

        #region Construct / Initialize
        public FrmReminder()
        {
            // Order matters: InitializeComponent creates the binding sources that SetDataBindings
            // uses, and SetControlText fills the combo items before its EditValue binding exists.
            InitializeComponent();
            SetControlProperty();
            SetDataBindings();
            RegisterEventHandlers();
        }

        private void SetControlProperty()
        {
            Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.Reminder]);
            // Allows Shift and Ctrl selection, so Open, Snooze and Dismiss can act on several
            // reminders at once.
            m_lstReminders.SelectionMode = SelectionMode.MultiExtended;
            SetControlText();
        }

        private void SetDataBindings()
        {
            // OnPropertyChanged writes back immediately, so choosing a combo item updates
            // SnoozeDuration before Snooze is clicked.
            m_imgDesc.DataBindings.Add(nameof(PictureBox.Image), this._viewModelBindingSource, nameof(FrmReminderViewModel.Image), true, DataSourceUpdateMode.OnPropertyChanged);
            this.m_lblSubject.DataBindings.Add(nameof(Text), this._viewModelBindingSource, nameof(FrmReminderViewModel.Subject), true, DataSourceUpdateMode.OnPropertyChanged);
            this.m_lblDescription.DataBindings.Add(nameof(Text), this._viewModelBindingSource, nameof(FrmReminderViewModel.Description), true, DataSourceUpdateMode.OnPropertyChanged);
            this.m_cboSnoozeDuration.DataBindings.Add(nameof(DevExpress.XtraEditors.ComboBoxEdit.EditValue), this._viewModelBindingSource, nameof(FrmReminderViewModel.SnoozeDuration), true, DataSourceUpdateMode.OnPropertyChanged);

            // A Type as DataSource gives the source the model's property schema, so the bindings
            // above resolve before an instance exists.
            _viewModelBindingSource.DataSource = typeof(FrmReminderViewModel);

            _remindersBindingSource.DataSource = _viewModelBindingSource;
            _remindersBindingSource.DataMember = nameof(FrmReminderViewModel.ReminderViewModels);
            this.m_lstReminders.DataSource = _remindersBindingSource;
            // Each row displays RemindMeAt and uses IDNo as its value.
            this.m_lstReminders.ValueMember = nameof(ReminderViewModel.IDNo);
            this.m_lstReminders.DisplayMember = nameof(ReminderViewModel.RemindMeAt);
        }

        private void RegisterEventHandlers()
        {
            this.m_btnDismiss.Click += OnDismissClicked;
            this.m_btnDismissAll.Click += OnDismissAllClicked;
            this.m_btnSnooze.Click += OnSnoozeClicked;
            this.m_btnOpen.Click += OnOpenClicked;
            this.m_lstReminders.SelectedIndexChanged += OnSelectedReminderChanged;

            // LanguageChanged is static, so Dispose must unsubscribe; otherwise the event keeps
            // this form reachable.
            LanguageService.LanguageChanged += LanguageServiceOnLanguageChanged;
        }
        #endregion

        #region Event Handler

        private void OnOpenClicked(object sender, EventArgs e)
        {
            // Open is called once per selected reminder, in the order the list box reports them.
            foreach (var reminder in m_lstReminders.SelectedItems.Cast<ReminderViewModel>())
            {
                Viewmodel.Open(reminder);
            }
        }

        private void OnSnoozeClicked(object sender, EventArgs e)
        {
            try
            {
                // ToList copies the selection before Snooze changes the underlying list, so
                // SelectedItems is not enumerated while it changes.
                Viewmodel.Snooze(m_lstReminders.SelectedItems.Cast<ReminderViewModel>().ToList(), Viewmodel.SnoozeDuration.TimeSpan);
                if (_remindersBindingSource.Count == 0)
                {
                    Close();
                    return;
                }
                else
                {
                    // Example: with five reminders and index 4 selected, snoozing it leaves four,
                    // so 4 >= 4 and the selection moves to index 3.
                    if (m_lstReminders.SelectedIndex >= Viewmodel.ReminderViewModels.Count && Viewmodel.ReminderViewModels.Count > 0)
                    {
                        m_lstReminders.SelectedIndex = Viewmodel.ReminderViewModels.Count - 1;
                    }
                }
                // Called directly because the index may not change even though the item under it
                // did, which would leave the labels showing a removed reminder.
                OnSelectedReminderChanged(this, EventArgs.Empty);
                m_lstReminders.Refresh();
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "An error occurred when snoozing reminders.");
                // The user sees only a localized generic message; the exception details go to the
                // log.
                string strMsg = LanguageService.GetString("sys.msgInternalServerError");
                string strTitle = LanguageService.ProductName;

                PELDEBEXMessageBox.Show(strMsg, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnDismissClicked(object sender, EventArgs e)
        {
            try
            {
                // Same flow as snooze, without a duration. The selection is copied first for the
                // same reason.
                Viewmodel.Dismiss(m_lstReminders.SelectedItems.Cast<ReminderViewModel>().ToList());
                if (_remindersBindingSource.Count == 0)
                {
                    Close();
                    return;
                }
                else
                {
                    // Keeps the index within the shortened list, as in OnSnoozeClicked.
                    if (m_lstReminders.SelectedIndex >= Viewmodel.ReminderViewModels.Count && Viewmodel.ReminderViewModels.Count > 0)
                    {
                        m_lstReminders.SelectedIndex = Viewmodel.ReminderViewModels.Count - 1;
                    }
                }
                OnSelectedReminderChanged(this, EventArgs.Empty);
                m_lstReminders.Refresh();
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "An error occurred when dismissing reminders.");
                string strMsg = LanguageService.GetString("sys.msgInternalServerError");
                string strTitle = LanguageService.ProductName;

                PELDEBEXMessageBox.Show(strMsg, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnDismissAllClicked(object sender, EventArgs e)
        {
            try
            {
                // The form closes only if DismissAll does not throw; on failure it stays open and
                // the error box is shown.
                Viewmodel.DismissAll();
                Close();
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "An error occurred when dismissing all reminders.");
                string strMsg = LanguageService.GetString("sys.msgInternalServerError");
                string strTitle = LanguageService.ProductName;

                PELDEBEXMessageBox.Show(strMsg, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnSelectedReminderChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when nothing is selected; the subject and description then keep
            // their previous values.
            var radioButton = m_lstReminders.SelectedItem as ReminderViewModel;
            if (radioButton is not null)
            {
                Viewmodel.UpdateReminderSubjectAndDescription(radioButton);
            }
        }

        public void SetViewModel(FrmReminderViewModel viewModel)
        {
            // Mono's currency manager reads the old current item while the source changes, so the
            // chained reminders source is detached during the swap and then chained again.
            _remindersBindingSource.DataSource = null;
            // Assigning the instance replaces the placeholder type, and the simple bindings then
            // read its values.
            _viewModelBindingSource.DataSource = viewModel;
            _remindersBindingSource.DataSource = _viewModelBindingSource;
            // DataMember is set again after re-chaining, so the list follows the new model's
            // ReminderViewModels.
            _remindersBindingSource.DataMember = nameof(FrmReminderViewModel.ReminderViewModels);
        }

        private void LanguageServiceOnLanguageChanged(object o, string s)
        {
            // LanguageChanged may be raised off the UI thread; BeginInvoke queues the update on
            // the form's thread without blocking the caller.
            if (InvokeRequired)
            {
                BeginInvoke(new System.Action(SetControlText));
            }
            else
            {
                SetControlText();
            }
        }

        #endregion

        #region Set Control Display Text
        private void SetControlText()
        {
            Text = LanguageService.GetString("sys.lblReminder");
            this.m_btnDismiss.Text = LanguageService.GetString("dml.btnDismiss");

            this.m_lblSnooze.Text = LanguageService.GetString("dml.lblSnooze");
            this.m_btnSnooze.Text = LanguageService.GetString("dml.btnSnooze");
            // Cleared first so that repeated language changes do not append duplicate durations.
            this.m_cboSnoozeDuration.Properties.Items.Clear();
            // Nine choices ranging from zero minutes to seven days. Each is built from a language
            // key and a TimeSpan, which OnSnoozeClicked reads back through SnoozeDuration.
            this.m_cboSnoozeDuration.Properties.Items.AddRange(
                new object[] {
                    new ReminderDuration("dml.btnReminderNone", TimeSpan.FromMinutes(0)),
                    new ReminderDuration("dml.btnReminder5Mins", TimeSpan.FromMinutes(5)),
                    new ReminderDuration("dml.btnReminder15Mins", TimeSpan.FromMinutes(15)),
                    new ReminderDuration("dml.btnReminder30Mins", TimeSpan.FromMinutes(30)),
                    new ReminderDuration("dml.btnReminder1Hrs", TimeSpan.FromHours(1)),
                    new ReminderDuration("dml.btnReminder2Hrs", TimeSpan.FromHours(2)),
                    new ReminderDuration("dml.btnReminder1Day", TimeSpan.FromDays(1)),
                    new ReminderDuration("dml.btnReminder2Days", TimeSpan.FromDays(2)),
                    new ReminderDuration("dml.btnReminder1Week", TimeSpan.FromDays(7))
                });
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the static subscription made in RegisterEventHandlers. Disposing
                // components also disposes both binding sources, which were created with that
                // container.
                LanguageService.LanguageChanged -= LanguageServiceOnLanguageChanged;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The binding sources are registered with components, and
        /// BeginInit/EndInit bracket setup so the controls finish initializing together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_lstReminders = new DevExpress.XtraEditors.ListBoxControl();
            this.m_btnDismissAll = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnOpen = new DevExpress.XtraEditors.SimpleButton();
            this.m_lblSubject = new DevExpress.XtraEditors.LabelControl();
            this.m_lblSnooze = new DevExpress.XtraEditors.LabelControl();
            this.m_btnSnooze = new DevExpress.XtraEditors.SimpleButton();
            this.m_cboSnoozeDuration = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_imgDesc = new System.Windows.Forms.PictureBox();
            this.m_btnDismiss = new DevExpress.XtraEditors.SimpleButton();
            this._viewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._remindersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_lstReminders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cboSnoozeDuration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imgDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._viewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._remindersBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblDescription
            // 
            this.m_lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblDescription.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblDescription.Appearance.Options.UseFont = true;
            this.m_lblDescription.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblDescription.Location = new System.Drawing.Point(14, 46);
            this.m_lblDescription.Name = "m_lblDescription";
            this.m_lblDescription.Size = new System.Drawing.Size(428, 13);
            this.m_lblDescription.TabIndex = 93;
            this.m_lblDescription.Text = "{Description}";
            // 
            // m_lstReminders
            // 
            this.m_lstReminders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lstReminders.Location = new System.Drawing.Point(12, 70);
            this.m_lstReminders.Name = "m_lstReminders";
            this.m_lstReminders.Size = new System.Drawing.Size(430, 126);
            this.m_lstReminders.TabIndex = 92;
            // 
            // m_btnDismissAll
            // 
            this.m_btnDismissAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btnDismissAll.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.m_btnDismissAll.Location = new System.Drawing.Point(12, 204);
            this.m_btnDismissAll.Name = "m_btnDismissAll";
            this.m_btnDismissAll.Size = new System.Drawing.Size(93, 23);
            this.m_btnDismissAll.TabIndex = 91;
            this.m_btnDismissAll.Text = "Dismiss A&ll";
            // 
            // m_btnOpen
            // 
            this.m_btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnOpen.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.m_btnOpen.Location = new System.Drawing.Point(239, 204);
            this.m_btnOpen.Name = "m_btnOpen";
            this.m_btnOpen.Size = new System.Drawing.Size(93, 23);
            this.m_btnOpen.TabIndex = 90;
            this.m_btnOpen.Text = "&Open Item";
            // 
            // m_lblSubject
            // 
            this.m_lblSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblSubject.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSubject.Appearance.Options.UseFont = true;
            this.m_lblSubject.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblSubject.Location = new System.Drawing.Point(39, 15);
            this.m_lblSubject.Name = "m_lblSubject";
            this.m_lblSubject.Size = new System.Drawing.Size(374, 13);
            this.m_lblSubject.TabIndex = 89;
            this.m_lblSubject.Text = "{Subject}";
            // 
            // m_lblSnooze
            // 
            this.m_lblSnooze.AccessibleName = "Snooze All item(s) for the selected duration";
            this.m_lblSnooze.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_lblSnooze.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.m_lblSnooze.Location = new System.Drawing.Point(12, 236);
            this.m_lblSnooze.Name = "m_lblSnooze";
            this.m_lblSnooze.Size = new System.Drawing.Size(430, 13);
            this.m_lblSnooze.TabIndex = 88;
            this.m_lblSnooze.Text = "Snooze All item(s) for the selected duration";
            // 
            // m_btnSnooze
            // 
            this.m_btnSnooze.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnSnooze.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.m_btnSnooze.Location = new System.Drawing.Point(349, 253);
            this.m_btnSnooze.Name = "m_btnSnooze";
            this.m_btnSnooze.Size = new System.Drawing.Size(93, 23);
            this.m_btnSnooze.TabIndex = 87;
            this.m_btnSnooze.Text = "&Snooze";
            // 
            // m_cboSnoozeDuration
            // 
            this.m_cboSnoozeDuration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cboSnoozeDuration.Location = new System.Drawing.Point(12, 256);
            this.m_cboSnoozeDuration.Name = "m_cboSnoozeDuration";
            this.m_cboSnoozeDuration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cboSnoozeDuration.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_cboSnoozeDuration.Size = new System.Drawing.Size(320, 20);
            this.m_cboSnoozeDuration.TabIndex = 86;
            // 
            // m_imgDesc
            // 
            this.m_imgDesc.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_imgDesc.ErrorImage = null;
            this.m_imgDesc.Location = new System.Drawing.Point(14, 15);
            this.m_imgDesc.Name = "m_imgDesc";
            this.m_imgDesc.Size = new System.Drawing.Size(19, 20);
            this.m_imgDesc.TabIndex = 85;
            this.m_imgDesc.TabStop = false;
            // 
            // m_btnDismiss
            // 
            this.m_btnDismiss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnDismiss.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.m_btnDismiss.Location = new System.Drawing.Point(349, 204);
            this.m_btnDismiss.Name = "m_btnDismiss";
            this.m_btnDismiss.Size = new System.Drawing.Size(93, 23);
            this.m_btnDismiss.TabIndex = 84;
            this.m_btnDismiss.Text = "&Dismiss";
            // 
            // FrmReminder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 291);
            this.Controls.Add(this.m_lblDescription);
            this.Controls.Add(this.m_lstReminders);
            this.Controls.Add(this.m_btnDismissAll);
            this.Controls.Add(this.m_btnOpen);
            this.Controls.Add(this.m_lblSubject);
            this.Controls.Add(this.m_lblSnooze);
            this.Controls.Add(this.m_btnSnooze);
            this.Controls.Add(this.m_cboSnoozeDuration);
            this.Controls.Add(this.m_imgDesc);
            this.Controls.Add(this.m_btnDismiss);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmReminder";
            this.Text = "FrmReminder";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.m_lstReminders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cboSnoozeDuration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_imgDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._viewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._remindersBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
