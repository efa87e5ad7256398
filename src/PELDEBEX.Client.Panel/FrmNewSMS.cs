/*
 * Builds the form for composing a new SMS. The constructor runs the designer setup, then removes
 * the panels that the event source does not use, then wires data bindings and event handlers. Bind
 * must get a view model whose Source matches the constructor's source, and it binds only the
 * sub-controls whose panels were kept. OK closes the form only when the view model saves. Closing
 * is cancelled when CheckExit returns false; otherwise the layout and the top-most setting are
 * saved.
 */
using System;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.SMS;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Client.Config;
using DevExpress.XtraEditors;

namespace PELDEBEX.Client.Panel {
    public partial class FrmNewSMS : XtraForm, IBindable<FrmNewSMSViewModel> {

        // event source
        private readonly NewSMSEventSource e_Source;

        /// <summary>
        /// e_Source is never assigned here, so it keeps the enum's default value, and Bind accepts
        /// only a view model whose Source equals that default.
        /// </summary>
        public FrmNewSMS() {

            // InitializeComponent must run first, because InitializeControls removes and disposes
            // panels that it creates.
            InitializeComponent();
            InitializeControls();
            BindEventHandler();
        }

        public FrmNewSMS(NewSMSEventSource newSMSEventSource) {

            InitializeComponent();

            // The source is stored before InitializeControls, which uses it to decide which panels
            // stay.
            e_Source = newSMSEventSource;

            InitializeControls();
            BindEventHandler();
        }

        // initialize controls
        private void InitializeControls() {

            // Layout is suspended while panels are removed and the workspace grows, and resumed at
            // the end of this method.
            SuspendLayout();

            // In the designer, all panels stay visible.
            if (DesignMode == false) {

                // remove child controls
                if (e_Source == NewSMSEventSource.NONE) {

                    // Each removed panel's height is added to the workspace before the panel is
                    // disposed, so the message body fills the freed space. For NONE the workspace
                    // grows from 169 by 30+27+27+30 to 283.
                    flowLayoutPanel1.Controls.Remove(m_panelSMSTo);
                    m_panelWorkspace.Height += m_panelSMSTo.Height;
                    m_panelSMSTo.Dispose();

                    flowLayoutPanel1.Controls.Remove(m_panelSMSToFromEntityItem);
                    m_panelWorkspace.Height += m_panelSMSToFromEntityItem.Height;
                    m_panelSMSToFromEntityItem.Dispose();

                    flowLayoutPanel1.Controls.Remove(m_panelSMSToFromBulkSMS);
                    m_panelWorkspace.Height += m_panelSMSToFromBulkSMS.Height;
                    m_panelSMSToFromBulkSMS.Dispose();

                    flowLayoutPanel1.Controls.Remove(m_panelSMSTemplate);
                    m_panelWorkspace.Height += m_panelSMSTemplate.Height;
                    m_panelSMSTemplate.Dispose();
                }
                else if (e_Source == NewSMSEventSource.ENTITY_ITEM) {

                    // ENTITY_ITEM keeps the To, From, entity-item and template panels. Its
                    // workspace grows by 27+27 to 223.
                    flowLayoutPanel1.Controls.Remove(m_panelSMSToFromEmpty);
                    m_panelWorkspace.Height += m_panelSMSToFromEmpty.Height;
                    m_panelSMSToFromEmpty.Dispose();

                    flowLayoutPanel1.Controls.Remove(m_panelSMSToFromBulkSMS);
                    m_panelWorkspace.Height += m_panelSMSToFromBulkSMS.Height;
                    m_panelSMSToFromBulkSMS.Dispose();
                }
                else if (e_Source == NewSMSEventSource.BULK_SMS) {

                    // BULK_SMS keeps the From, bulk and template panels. Its workspace grows by
                    // 27+27+30 to 253. Any other source value removes no panel.
                    flowLayoutPanel1.Controls.Remove(m_panelSMSToFromEmpty);
                    m_panelWorkspace.Height += m_panelSMSToFromEmpty.Height;
                    m_panelSMSToFromEmpty.Dispose();

                    flowLayoutPanel1.Controls.Remove(m_panelSMSToFromEntityItem);
                    m_panelWorkspace.Height += m_panelSMSToFromEntityItem.Height;
                    m_panelSMSToFromEntityItem.Dispose();

                    flowLayoutPanel1.Controls.Remove(m_panelSMSTo);
                    m_panelWorkspace.Height += m_panelSMSTo.Height;
                    m_panelSMSTo.Dispose();
                }
            }

            // icon
            Icon = ControlIconList.ToIcon(ControlIconList.ImageList.Images[ControlIconList.SMS]);
            // The header uses the 32-pixel icon list, and the window icon above uses the small
            // list.
            m_imgHeader.Image = Control32IconList.ImageList.Images[Control32IconList.SMS];

            // localize
            ChangeUILanguage();

            // layout
            LoadLayout();

            // PerformLayout forces one layout pass with the adjusted panel heights.
            ResumeLayout();
            PerformLayout();
        }

        // bind event handler
        private void BindEventHandler() {

            // set view model
            m_bdsViewModel.DataSource = typeof(FrmNewSMSViewModel);

            // add data bindings
            m_chkTopMost.DataBindings.Add(nameof(m_chkTopMost.Checked), this, nameof(FrmNewSMSViewModel.TopMost), true, DataSourceUpdateMode.OnPropertyChanged);

            // SMS Body
            m_memoSMSBody.DataBindings.Add("Text", m_bdsViewModel, nameof(FrmNewSMSViewModel.Text), true, DataSourceUpdateMode.OnPropertyChanged);

            // Send button
            m_btn_Ok.DataBindings.Add("Enabled", m_bdsViewModel, nameof(FrmNewSMSViewModel.SendButtonEnabled), true, DataSourceUpdateMode.OnPropertyChanged);

            // SMS Parts warning
            m_lblWarnMessageParts.DataBindings.Add("Text", m_bdsViewModel, nameof(FrmNewSMSViewModel.TooManyCharactersLabelText), true, DataSourceUpdateMode.OnPropertyChanged);

            // receive language changed events
            LanguageService.LanguageChanged += new LanguageChangedDlg(LanguageService_LanguageChanged);

            // size changed
            flowLayoutPanel1.Resize += new EventHandler(flowLayoutPanel1_Resize);

            // button close click
            m_btn_Ok.Click += new EventHandler(m_btn_Ok_Click);
            // Cancel is also the form's CancelButton with DialogResult.Cancel. Either way the form
            // closes through FrmNewSMS_Closing.
            m_btn_Cancel.Click += new EventHandler(m_btn_Cancel_Click);

            // drag over
            m_memoSMSBody.DragEnter += new DragEventHandler(m_memoSMSBody_DragEnter);
            // Together with DragEnter, this lets plain text be dropped into the body as a
            // placeholder.
            m_memoSMSBody.DragDrop += new DragEventHandler(m_memoSMSBody_DragDrop);

            // handle events
            Activated += new EventHandler(FrmNewSMS_Activated);
            // Activation and lost focus both send focus back to the message body.
            LostFocus += new EventHandler(FrmNewSMS_LostFocus);

            // closing dialog
            Closing += new System.ComponentModel.CancelEventHandler(FrmNewSMS_Closing);
        }

        // Layout //

        // layout
        protected void LoadLayout() {
            // Passes the type name and the current Text. Text is already localized here, and
            // SaveLayout passes the same pair.
            PELDEBEX.Client.Config.Layout.InstanceOf().LoadLayout(this.GetType().FullName, Text, this);
        }

        // save layout
        private void SaveLayout() {
            // Uses the same arguments as LoadLayout, so the saved layout is found on the next
            // load.
            PELDEBEX.Client.Config.Layout.InstanceOf().SaveLayout(this.GetType().FullName, Text, this);

            // set top most
            ItemList.SMS.TopMost = TopMost;

            // Persists the configuration after the top-most flag has been copied into it.
            ItemList.InstanceOf().SaveConfig();
        }
        // end : Layout //


        // implements IBindable<FrmNewSMSViewModel>
        public void Bind(FrmNewSMSViewModel viewModel) {
            Bind_Impl(viewModel);
        }

        /// <summary>
        /// This form reads nothing back from its controls, because the bindings update the view
        /// model as values change.
        /// </summary>
        public void Parse() {
            // nothing to do on parse
        }

        // Bind Implementation
        private void Bind_Impl(FrmNewSMSViewModel viewModel) {

            // double checking vm source
            if (e_Source != viewModel.Source) {
                // Only the panels for e_Source still exist, so a view model built for another
                // source cannot be shown.
                throw new ApplicationException("not mapping event source");
            }

            // set view model as data source
            m_bdsViewModel.DataSource = viewModel;
            BindingRefresh.Follow(this, viewModel);

            // topmost
            TopMost = m_chkTopMost.Checked = viewModel.TopMost;


            // sub window bindings
            m_ctrlSMSFrom.Bind(viewModel.CtrlSMSFromViewModel);

            if (e_Source == NewSMSEventSource.NONE) {
                m_ctrlSMSToFromEmpty.Bind(viewModel.CtrlSMSToFromEmptyViewModel);
            }
            else if (e_Source == NewSMSEventSource.ENTITY_ITEM) {
                // The To control and the entity-item control share one view model.
                m_ctrlSMSTo.Bind(viewModel.CtrlSMSToFromEntityItemViewModel);
                m_ctrlSMSToFromEntityItem.Bind(viewModel.CtrlSMSToFromEntityItemViewModel);
                m_ctrlSMSTemplate.Bind(viewModel.CtrlSMSTemplateViewModel);
                // The template control is bound again when the selected entity changes.
                viewModel.PropertyChanged += ViewModel_vmFrmNewSMS_PropertyChanged;
            }
            else if (e_Source == NewSMSEventSource.BULK_SMS) {
                m_ctrlSMSToFromBulkSMS.Bind(viewModel.CtrlSMSToFromBulkSMSViewModel);
                m_ctrlSMSTemplate.Bind(viewModel.CtrlSMSTemplateViewModel);
            }

            // set change status
            viewModel.IsChanged = false;
        }

        // view model frm sms event handler
        private void ViewModel_vmFrmNewSMS_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {

            // The template view model is read again from the data source, so the template control
            // binds to whatever that property returns now.
            if (e.PropertyName == "ViewModelCtrlSMSToFromEntityItemID") {

                FrmNewSMSViewModel vm = m_bdsViewModel.DataSource as FrmNewSMSViewModel;

                if (vm != null) {
                    m_ctrlSMSTemplate.Bind(vm.CtrlSMSTemplateViewModel);
                }
            }
        }

        // closing
        private void FrmNewSMS_Closing(object sender, System.ComponentModel.CancelEventArgs e) {

            // If Bind was never called, the data source is still the Type set in BindEventHandler.
            // The cast then yields null and the form closes without CheckExit.
            FrmNewSMSViewModel vm = m_bdsViewModel.DataSource as FrmNewSMSViewModel;

            if (vm != null) {
                if (vm.CheckExit() == false) {
                    e.Cancel = true;
                }
            }

            // save layout
            if (e.Cancel == false) {
                // The layout is saved only when the close goes ahead.
                SaveLayout();
            }
        }

        // drag enter event handler
        private void m_memoSMSBody_DragEnter(object sender, DragEventArgs e) {
            // Only string data is accepted, and every other drag shows the no-drop effect.
            if (e.Data.GetDataPresent(DataFormats.StringFormat)) {
                e.Effect = DragDropEffects.Copy;
            }
            else {
                e.Effect = DragDropEffects.None;
            }
        }

        // drag drop event handler
        private void m_memoSMSBody_DragDrop(object sender, DragEventArgs e) {
            
            // The dropped string is wrapped in '#' and replaces the current selection. For
            // example, "NAME" becomes "#NAME#".
            string strID = (string)e.Data.GetData(DataFormats.StringFormat);

            m_memoSMSBody.SelectedText = "#" + strID + "#";
        }

        // send sms click
        private void m_btn_Ok_Click(object sender, EventArgs e) {

            // With no view model bound, OK does nothing.
            FrmNewSMSViewModel vm = m_bdsViewModel.DataSource as FrmNewSMSViewModel;

            if (vm != null) {

                // The form stays open when Save fails. On success, IsChanged is cleared before
                // Close, so CheckExit in the Closing handler sees an unchanged model.
                if (vm.Save() == true) {
                    vm.IsChanged = false;
                    Close();
                }
            }
        }

        // close button clikc
        private void m_btn_Cancel_Click(object sender, EventArgs e) {
            // Close raises Closing, which may still cancel it through CheckExit.
            Close();
        }

        // size changed
        private void flowLayoutPanel1_Resize(object sender, EventArgs e) {

            // Every child is stretched to the panel width, and their heights are summed. Child
            // margins are not part of the sum.
            int nHeight = 0;

            foreach (Control ctrl in flowLayoutPanel1.Controls) {
                ctrl.Width = flowLayoutPanel1.Width;
                nHeight += ctrl.Height;
            }

            // The workspace takes the whole difference. If the children total 356 and the panel
            // becomes 420 high, the workspace grows by 64, and it shrinks when the panel does.
            m_panelWorkspace.Height += flowLayoutPanel1.Height - nHeight;
        }

        #region Activate & LostFocus

        private void FrmNewSMS_LostFocus(object sender, EventArgs e) {
            SetDefaultFocus();
        }

        private void FrmNewSMS_Activated(object sender, EventArgs e) {
            SetDefaultFocus();
        }

        /// <summary>
        /// Subclasses can override this to pick a different control for the default focus.
        /// </summary>
        protected virtual void SetDefaultFocus() {
            m_memoSMSBody.Focus();
        }

        #endregion


        #region LanguageChanged Event Handler & Method

        // receive system change language message
        private void LanguageService_LanguageChanged(object sender, string e) {
            // LanguageChanged may be raised off the UI thread, so the relabelling is queued to the
            // form's thread without waiting.
            if (InvokeRequired) {
                BeginInvoke(new Action(ChangeUILanguage));
            }
            else {
                ChangeUILanguage();
            }
        }

        // language service -> to working context
        protected void ChangeUILanguage() {
            // Forwards to the virtual hook so subclasses can localize their own controls.
            OnLanguageChanged();
        }

        protected virtual void OnLanguageChanged() {

            // localize
            Text = LanguageService.GetString("L_MESSURE_10");
            // The title string takes a second localized string as its argument.
            m_lblTitle.Text = LanguageService.GetString("L_WARNING_CREATE_SMS_1", LanguageService.GetString("L_WARNING_CREATE_SMS_2"));
            m_chkTopMost.Properties.Caption = LanguageService.GetString("L_WARNING_ALWAYS_TOP_1");
            m_btn_Ok.Text = LanguageService.GetString("L_OK");
            m_btn_Cancel.Text = LanguageService.GetString("L_CANCEL");
        }

        #endregion


        // unregister event

        protected override void Dispose(bool disposing) {
            // components is always created in InitializeComponent, so on a real dispose the static
            // LanguageService drops its reference to this form. Removing a new delegate with the
            // same target and method unsubscribes the original one.
            if (disposing && (components != null)) {
                LanguageService.LanguageChanged -= new LanguageChangedDlg(LanguageService_LanguageChanged);

                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
