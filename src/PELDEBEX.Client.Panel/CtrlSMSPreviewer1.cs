/*
 * Hosts an SMS message list with a compose bar: a memo for the message text, a send button, a
 * warning label and a template picker, all bound to one view model that the constructor creates.
 * The constructor builds the controls, binds them to the view model, then hooks events. Initialize
 * registers two named actions through which other modules set the message id and toggle the
 * preview. Loading in the messages view model shows a centred progress panel only if it lasts past
 * a short wait. Language changes re-apply the send caption on the UI thread.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using System;
using Action = System.Action;
using System.ComponentModel;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Language;
using System.Drawing;

namespace PELDEBEX.Client.Panel
{
    [Module("SMS.Modules.Previewer", AllowMultipleInstances = true)]
    public class CtrlSMSPreviewer1 : BaseUserControl
    {
        private readonly bool m_isLogPreview;

        private readonly CtrlSMSPreviewer1ViewModel m_viewModel;

        public CtrlSMSPreviewer1(ConstructorParam constructorParam)
        {
            // The parameter must be a boxed bool: any other value fails the cast, and null throws,
            // so construction aborts.
            m_isLogPreview = (bool)constructorParam.Parameter;
            m_viewModel = new CtrlSMSPreviewer1ViewModel();
            // Controls must exist before the binding steps below touch them, so
            // InitializeComponent runs before them.
            InitializeComponent();
            InitializeMainViewModelBinding();
            InitializeBinding();
            RegisterUIEvents();
        }

        private void InitializeMainViewModelBinding()
        {
            SuspendLayout();
            m_bdsViewModel.DataSource = m_viewModel;
            BindingRefresh.Follow(this, m_viewModel);

            // IsLogPreview is set before Bind, so the child control already has the flag when it
            // receives its view model.
            m_ctrlSMSMessages.IsLogPreview = m_isLogPreview;
            m_ctrlSMSMessages.Bind(m_viewModel.CtrlSMSMessagesViewModel);
            m_ctrlSMSTemplate.Bind(m_viewModel.CtrlSMSTemplateViewModel);
            // Lets the template control follow a replaced template view model; see
            // OnMainViewModelPropertyChanged.
            m_viewModel.PropertyChanged += OnMainViewModelPropertyChanged;
            InitializeVisibilityLanguage();
            // Layout is suspended while the children are bound and the caption is set, so it is
            // recalculated once here.
            ResumeLayout();
            PerformLayout();
        }

        private void InitializeBinding()
        {
            m_mmMessagesWritten.DataBindings.Add(nameof(m_mmMessagesWritten.Text), m_bdsViewModel, nameof(m_viewModel.Message), true, DataSourceUpdateMode.OnPropertyChanged);
            // The button is enabled while there is text to send; InitializeLanguage sets its text.
            m_btnSend.DataBindings.Add(nameof(m_btnSend.Enabled), m_bdsViewModel, nameof(m_viewModel.SendButtonEnabled), true, DataSourceUpdateMode.OnPropertyChanged);
            m_lblWarnMessageParts.DataBindings.Add(nameof(m_lblWarnMessageParts.Text), m_bdsViewModel, nameof(m_viewModel.TooManyCharactersLabelText), true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private void RegisterUIEvents()
        {
            LanguageService.LanguageChanged += OnLanguageChanged;
            m_viewModel.CtrlSMSMessagesViewModel.PropertyChanged += OnMessageSMSChanged;
            m_btnSend.Click += OnSendMessageButtonClicked;
        }

        public override void Initialize()
        {
            base.Initialize();
            RegisterHandlers();
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();
            // The action names are plain strings and must match those in DisposeModule exactly, or
            // the handlers stay registered after disposal.
            base.AddSupportedAction("SetSMSMainId", 
                                    SetSMSMainIdEventSupported, false);
            base.AddSupportedAction("ShowPreviewChanged",
                                    ShowPreviewChangedSupported, false);
        }

        protected override void DisposeModule()
        {
            base.DisposeModule();
            base.RemoveSupportedAction("SetSMSMainId");
            base.RemoveSupportedAction("ShowPreviewChanged");
        }

        private void OnMainViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a replacement of the whole template view model needs a rebind; other property
            // changes are handled by the bindings.
            if(e.PropertyName == nameof(m_viewModel.CtrlSMSTemplateViewModel))
            {
                m_ctrlSMSTemplate.Bind(m_viewModel.CtrlSMSTemplateViewModel);
            }
        }

        private void OnMessageSMSChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == nameof(m_viewModel.CtrlSMSMessagesViewModel.IsLoading))
            {
                SetLoadingStatus(m_viewModel.CtrlSMSMessagesViewModel);
            }
        }

        private void OnSendMessageButtonClicked(object sender, EventArgs e) => m_viewModel.SendMessage();

        private EventArgs ShowPreviewChangedSupported(string action, object sender, EventArgs e)
        {
            // A direct cast, so an argument of any other type throws here instead of being
            // ignored.
            ShowPreviewChangedEventArgs args = (ShowPreviewChangedEventArgs)e;
            m_ctrlSMSMessages.IsShow = args.IsShow;
            return EventArgs.Empty;
        }

        private EventArgs SetSMSMainIdEventSupported(string action,
                                                     object sender, 
                                                     EventArgs e)
        {
            // Unlike ShowPreviewChanged, an argument of the wrong type is ignored and no id is
            // set.
            IdEventArgs args = e as IdEventArgs;
            if (args == null) return EventArgs.Empty;
            m_viewModel.SetSMSMainId(args.Id);
            return EventArgs.Empty;
        }

        private void SetLoadingStatus(CtrlSMSMessagesViewModel vm)
        {
            if (vm.IsLoading)
            {
                WaitInfoIfLongDeleay(vm);
            }
            else
            {
                DisableWaitInfo();
            }
        }

        private void WaitInfoIfLongDeleay(CtrlSMSMessagesViewModel vm)
        {
            // Blocks the calling thread for up to 250 ms. If the details token is cancelled within
            // that time, WaitOne returns true and no panel is shown. Otherwise the panel is
            // centred: with a 572×551 client area and a 120×65 panel it goes to (226, 243).
            if (!vm.SMSDetailsCancellationTokenSource.Token.WaitHandle.WaitOne(TimeSpan.FromMilliseconds(250)))
            {
                m_progressPanel.Visible = true;
                m_progressPanel.Location = new Point((base.ClientSize.Width - m_progressPanel.Width) / 2,
                                                     (base.ClientSize.Height - m_progressPanel.Height) / 2);
            }
        }

        private void DisableWaitInfo()
        {
            m_progressPanel.Visible = false;
        }

        private void OnLanguageChanged(object sender, string lang)
        {
            // The event may be raised off the UI thread, so the update is posted to the control's
            // thread and this call returns at once.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(InitializeVisibilityLanguage));
                return;
            }

            InitializeVisibilityLanguage();
        }

        private void InitializeVisibilityLanguage()
        {
            InitializeLanguage();
        }

        private void InitializeLanguage()
        {
            m_btnSend.Text = LanguageService.GetString("SMS.Content.Send");
        }

        protected override void Dispose(bool disposing)
        {
            // The view model and the language subscription are released only on an explicit
            // dispose with a designer container present.
            if (disposing && (components != null))
            {
                m_viewModel.Dispose();
                LanguageService.LanguageChanged -= OnLanguageChanged;
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_pnlBottomBar = new System.Windows.Forms.Panel();
            m_lblWarnMessageParts =  new DevExpress.XtraEditors.LabelControl();
            m_ctrlSMSTemplate = new CtrlSMSTemplate();
            m_mmMessagesWritten = new DevExpress.XtraEditors.MemoEdit();
            m_btnSend = new DevExpress.XtraEditors.SimpleButton();
            this.m_bdsViewModel = new System.Windows.Forms.BindingSource(this.components);
            this.m_progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.m_ctrlSMSMessages = new PELDEBEX.Client.Panel.CtrlSMSMessages();
            this.m_pnlBottomBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_mmMessagesWritten.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pnlBottomBar
            // 
            this.m_pnlBottomBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlBottomBar.Controls.Add(this.m_lblWarnMessageParts);
            this.m_pnlBottomBar.Controls.Add(this.m_ctrlSMSTemplate);
            this.m_pnlBottomBar.Controls.Add(this.m_mmMessagesWritten);
            this.m_pnlBottomBar.Controls.Add(this.m_btnSend);
            this.m_pnlBottomBar.Location = new System.Drawing.Point(3, 418);
            this.m_pnlBottomBar.Name = "m_pnlBottomBar";
            this.m_pnlBottomBar.Size = new System.Drawing.Size(566, 130);
            this.m_pnlBottomBar.TabIndex = 1;
            // 
            // m_lblWarnMessageParts
            // 
            this.m_lblWarnMessageParts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblWarnMessageParts.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_lblWarnMessageParts.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblWarnMessageParts.Appearance.ForeColor = System.Drawing.Color.Red;
            this.m_lblWarnMessageParts.Appearance.Options.UseBackColor = true;
            this.m_lblWarnMessageParts.Appearance.Options.UseFont = true;
            this.m_lblWarnMessageParts.Appearance.Options.UseForeColor = true;
            this.m_lblWarnMessageParts.Appearance.Options.UseTextOptions = true;
            this.m_lblWarnMessageParts.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_lblWarnMessageParts.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_lblWarnMessageParts.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.m_lblWarnMessageParts.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_lblWarnMessageParts.Location = new System.Drawing.Point(390, 3);
            this.m_lblWarnMessageParts.Name = "m_lblWarnMessageParts";
            this.m_lblWarnMessageParts.Size = new System.Drawing.Size(173, 30);
            this.m_lblWarnMessageParts.TabIndex = 8;
            this.m_lblWarnMessageParts.Text = "m_lblWarnMessageParts";
            // 
            // m_ctrlSMSTemplate
            // 
            this.m_ctrlSMSTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ctrlSMSTemplate.Location = new System.Drawing.Point(3, 3);
            this.m_ctrlSMSTemplate.Name = "m_ctrlSMSTemplate";
            this.m_ctrlSMSTemplate.Size = new System.Drawing.Size(381, 28);
            this.m_ctrlSMSTemplate.TabIndex = 4;
            // 
            // m_mmMessagesWritten
            // 
            this.m_mmMessagesWritten.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_mmMessagesWritten.Location = new System.Drawing.Point(3, 37);
            this.m_mmMessagesWritten.Name = "m_mmMessagesWritten";
            this.m_mmMessagesWritten.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_mmMessagesWritten.Properties.Appearance.Options.UseBackColor = true;
            this.m_mmMessagesWritten.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.m_mmMessagesWritten.Size = new System.Drawing.Size(484, 87);
            this.m_mmMessagesWritten.TabIndex = 6;
            // 
            // m_btnSend
            // 
            this.m_btnSend.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.m_btnSend.Location = new System.Drawing.Point(493, 38);
            this.m_btnSend.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnSend.Name = "m_btnSend";
            this.m_btnSend.Size = new System.Drawing.Size(70, 29);
            this.m_btnSend.TabIndex = 7;
            this.m_btnSend.Text = "m_btnSend";
            // 
            // m_progressPanel
            // 
            this.m_progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.m_progressPanel.ContentAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.m_progressPanel.Location = new System.Drawing.Point(100, 307);
            this.m_progressPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_progressPanel.Name = "m_progressPanel";
            this.m_progressPanel.Padding = new System.Windows.Forms.Padding(9, 8, 9, 8);
            this.m_progressPanel.ShowCaption = false;
            this.m_progressPanel.ShowDescription = false;
            this.m_progressPanel.Size = new System.Drawing.Size(120, 65);
            this.m_progressPanel.TabIndex = 3;
            this.m_progressPanel.Text = "m_progressPanel";
            // 
            // m_ctrlSMSMessages
            // 
            this.m_ctrlSMSMessages.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left 
            | System.Windows.Forms.AnchorStyles.Right);
            this.m_ctrlSMSMessages.Location = new System.Drawing.Point(3, 3);
            this.m_ctrlSMSMessages.Name = "m_ctrlSMSMessages";
            this.m_ctrlSMSMessages.Size = new System.Drawing.Size(566, 412);
            this.m_ctrlSMSMessages.TabIndex = 2;
            // 
            // CtrlSMSPreviewer1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.m_ctrlSMSMessages);
            this.Controls.Add(this.m_progressPanel);
            this.Controls.Add(this.m_pnlBottomBar);
            this.Name = "CtrlSMSPreviewer1";
            this.Size = new System.Drawing.Size(572, 551);
            this.m_pnlBottomBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_mmMessagesWritten.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsViewModel)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Binding source for m_viewModel. The memo, the send button and the warning label bind
        /// through it, and BindingRefresh follows it.
        /// </summary>
        protected System.Windows.Forms.BindingSource m_bdsViewModel;
        private System.Windows.Forms.Panel m_pnlBottomBar;
        private DevExpress.XtraEditors.MemoEdit m_mmMessagesWritten;
        private DevExpress.XtraEditors.SimpleButton m_btnSend;
        private CtrlSMSMessages m_ctrlSMSMessages;
        private DevExpress.XtraWaitForm.ProgressPanel m_progressPanel;
        private CtrlSMSTemplate m_ctrlSMSTemplate;
        /// <summary>
        /// Shows TooManyCharactersLabelText from the view model in bold red.
        /// </summary>
        protected DevExpress.XtraEditors.LabelControl m_lblWarnMessageParts;
    }
}
