/*
 * Shows the details of one phone call in a Windows Forms user control: a two-column label and
 * value table, a linked-item panel beside it and an embedded Windows Media Player below. The
 * constructor builds the controls, stops and empties the player, binds the value boxes to the
 * inherited m_bdsEntity binding source, then hooks the player's error event, in that order. Each
 * Bind call refills the status list, picks a direction icon, passes the same binding source to the
 * link-to control and either loads a recording or voicemail into the player or empties it. Label
 * captions are reset from LanguageService when the language changes.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using App.Interop;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Icon.Utility;
using PELDEBEX.Library.FormLibrary;

namespace PELDEBEX.Client.Panel
{
    public class CtrlPhoneDetails : CtrlPhoneDetailsBase
    {
        #region Members

        IContainer components = null;
        /// <summary>
        /// ActiveX media player whose URL Bind sets per call; it is created in InitializeComponent,
        /// so nothing may touch it before that runs.
        /// </summary>
        private AxWMPLib.AxWindowsMediaPlayer mediaPlayer;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public CtrlPhoneDetails()
        {
            // InitializeComponent must run first because each later step uses the controls it
            // creates, such as the text boxes for bindings and mediaPlayer for events.
            InitializeComponent();
            AddCustomInitializeComponent();
            InitializeDataBindings();
            AttachEvents();
        }

        #endregion

        #region Methods

        #region InitializeComponent

        /// <summary>
        /// ResetMediaPlayer turns autoStart off, so setting a URL in Bind loads the file without
        /// playing it until the user presses play.
        /// </summary>
        void AddCustomInitializeComponent()
        {
            SuspendLayout();
            ResetMediaPlayer();
            ChangeUILanguage();
            ResumeLayout();
            PerformLayout();
        }

        void InitializeDataBindings()
        {
            // Each control gets exactly one binding here, so DataBindings[0] on the following
            // lines is the binding just added; values flow on OnPropertyChanged.
            txtClientNumber.DataBindings.Add(CryptoHelper.DecryptString(92), m_bdsEntity, CryptoHelper.DecryptString(114), true, DataSourceUpdateMode.OnPropertyChanged);
            txtStartTime.DataBindings.Add(CryptoHelper.DecryptString(92), m_bdsEntity, CryptoHelper.DecryptString(136), true, DataSourceUpdateMode.OnPropertyChanged);
            // The start and end times pass through BindingUtils.SwitchToLocalTime before display,
            // and the duration through SwitchToTimeSpan.
            txtStartTime.DataBindings[0].Format += new ConvertEventHandler(BindingUtils.SwitchToLocalTime);
            txtEndTime.DataBindings.Add(CryptoHelper.DecryptString(92), m_bdsEntity, CryptoHelper.DecryptString(158), true, DataSourceUpdateMode.OnPropertyChanged);
            txtEndTime.DataBindings[0].Format += new ConvertEventHandler(BindingUtils.SwitchToLocalTime);
            txtDuration.DataBindings.Add(CryptoHelper.DecryptString(92), m_bdsEntity, CryptoHelper.DecryptString(176), true, DataSourceUpdateMode.OnPropertyChanged);
            txtDuration.DataBindings[0].Format += new ConvertEventHandler(BindingUtils.SwitchToTimeSpan);
            txtTitle.DataBindings.Add(CryptoHelper.DecryptString(92), m_bdsEntity, CryptoHelper.DecryptString(196), true, DataSourceUpdateMode.OnPropertyChanged);
            cboStatus.DataBindings.Add(CryptoHelper.DecryptString(92), m_bdsEntity, CryptoHelper.DecryptString(212), true, DataSourceUpdateMode.OnPropertyChanged);
        }

        void AttachEvents()
        {
            // Any load or playback error in the player ends in MediaPlayer_MediaError.
            mediaPlayer.MediaError += new AxWMPLib._WMPOCXEvents_MediaErrorEventHandler(MediaPlayer_MediaError);
        }

        #endregion

        #region SetMultilingual

        protected override void OnLanguageChanged()
        {
            // The base runs first, and then the designer captions are replaced with
            // LanguageService strings looked up by key.
            base.OnLanguageChanged();
            xclTitle.Text = LanguageService.GetString("241");
            xclMobile.Text = LanguageService.GetString("243");
            xclClientNumber.Text = LanguageService.GetString("272");
            xclFrom.Text = LanguageService.GetString("252");
            xclDate.Text = LanguageService.GetString("254");
            xclDuration.Text = LanguageService.GetString("256");
            xclNote.Text = LanguageService.GetString("258");
            ctrlLinkTo.Caption = LanguageService.GetString("260");
            xclStatus.Text = LanguageService.GetString("270");
        }

        #endregion

        #region Bind

        public override void Bind(PhoneViewModel viewModel)
        {
            cboStatus.Properties.Items.Clear();
            // Stages are added only when PhoneStages is not null. The
            // item list is cleared first so rebinding does not pile up stages from earlier calls.
            if (viewModel.PhoneStages != null)
                cboStatus.Properties.Items.AddRange(viewModel.PhoneStages.Select(x => new DevExpress.XtraEditors.Controls.ComboBoxItem(x)).ToList());
            // The direction icon is cleared first, so a direction that is
            // neither Inbound nor Outbound shows no icon.
            picDirection.Image = null;
            if (viewModel.Entity.Direction == ServerCluster.Object.ItemDirection.Inbound)
            {
                picDirection.Image = ControlIconList.ImageList.Images[ControlIconList.Incoming];
            }
            if (viewModel.Entity.Direction == ServerCluster.Object.ItemDirection.Outbound)
            {
                picDirection.Image = ControlIconList.ImageList.Images[ControlIconList.Outgoing];
            }
            // base.Bind runs after the status items and icon are set, and ctrlLinkTo is then bound
            // to the same m_bdsEntity and kept read-only.
            base.Bind(viewModel);
            ctrlLinkTo.Bind(m_bdsEntity);
            ctrlLinkTo.SetReadOnly();

            Guid guidFileId = Guid.Empty;
            // An outbound call prefers the recording over the voicemail; any other direction
            // prefers the voicemail. For example, an outbound call with both gets the recording,
            // and an inbound call with both gets the voicemail.
            if (viewModel.Entity.Direction == ServerCluster.Object.ItemDirection.Outbound)
            {
                if (viewModel.Entity.HasRecording)
                {
                    guidFileId = viewModel.Entity.RecordingBinaryFileId;
                }
                else if (viewModel.Entity.HasVoicemail)
                {
                    guidFileId = viewModel.Entity.VoicemailBinaryFileId;
                }
            }
            else
            {
                if (viewModel.Entity.HasVoicemail)
                {
                    guidFileId = viewModel.Entity.VoicemailBinaryFileId;
                }
                else if (viewModel.Entity.HasRecording)
                {
                    guidFileId = viewModel.Entity.RecordingBinaryFileId;
                }
            }

            // With no file, the player is disabled, stopped, closed and its playlist cleared, so
            // audio from a previously bound call cannot stay loaded or playing.
            if (guidFileId != Guid.Empty)
            {
                mediaPlayer.URL = ServerProvider.Server.PhoneDB.ReadPath(guidFileId);
                mediaPlayer.Enabled = true;
            }
            else
            {
                mediaPlayer.Enabled = false;
                mediaPlayer.URL = null;
                mediaPlayer.Ctlcontrols.stop();
                mediaPlayer.close();
                mediaPlayer.currentPlaylist.clear();
            }

            // When the name and the number are both non-blank, the text is name, " > ", number and
            // the CryptoHelper suffix; for name "Desk" and number "100" it starts "Desk > 100".
            // Otherwise only the number is shown, which may itself be blank.
            txtFrom.Text = (!string.IsNullOrWhiteSpace(viewModel.Entity.CallerName) && !string.IsNullOrWhiteSpace(viewModel.Entity.CallerNumber)) ? viewModel.Entity.CallerName + " > " + viewModel.Entity.CallerNumber + CryptoHelper.DecryptString(424) : viewModel.Entity.CallerNumber;
            txtTo.Text = (!string.IsNullOrWhiteSpace(viewModel.Entity.CalleeName) && !string.IsNullOrWhiteSpace(viewModel.Entity.CalleeNumber)) ? viewModel.Entity.CalleeName + " > " + viewModel.Entity.CalleeNumber + CryptoHelper.DecryptString(424) : viewModel.Entity.CalleeNumber;
        }

        #endregion

        #region Event

        /// <summary>
        /// Stops playback, closes the current media and clears the playlist; Bind repeats the same
        /// steps when a call has no file.
        /// </summary>
        private void ResetMediaPlayer()
        {
            mediaPlayer.settings.autoStart = false;
            mediaPlayer.Ctlcontrols.stop();
            mediaPlayer.close();
            mediaPlayer.currentPlaylist.clear();
        }

        private void MediaPlayer_MediaError(object sender, AxWMPLib._WMPOCXEvents_MediaErrorEvent m)
        {
            // Shows a localized message box owned by this control; the error details in the event
            // argument are not used.
            PELDEBEXMessageBox.Show(this, LanguageService.GetString("143"), LanguageService.GetString("60"));
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The null-conditional call skips disposal while components is still null.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion



        #region Designer

        /// <summary>
        /// Designer layout: eight auto-sized rows with captions in column 0 and values in column 1,
        /// inside the left panel of m_sccSplit, with ctrlLinkTo filling the right panel. Each
        /// BeginInit and SuspendLayout is paired with an EndInit or ResumeLayout at the end.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlPhoneDetails));
            mediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            this.m_pnlDetails = new DevExpress.XtraEditors.PanelControl();
            this.m_tlpDetails = new System.Windows.Forms.TableLayoutPanel();
            this.xclStatus = new DevExpress.XtraEditors.LabelControl();
            this.xclClientNumber = new DevExpress.XtraEditors.LabelControl();
            this.xclFrom = new DevExpress.XtraEditors.LabelControl();
            this.txtFrom = new DevExpress.XtraEditors.TextEdit();
            this.xclDate = new DevExpress.XtraEditors.LabelControl();
            this.txtTo = new DevExpress.XtraEditors.TextEdit();
            this.xclDuration = new DevExpress.XtraEditors.LabelControl();
            this.xclNote = new DevExpress.XtraEditors.LabelControl();
            this.xclMobile = new DevExpress.XtraEditors.LabelControl();
            this.xclTitle = new DevExpress.XtraEditors.LabelControl();
            this.txtStartTime = new DevExpress.XtraEditors.TextEdit();
            this.txtEndTime = new DevExpress.XtraEditors.TextEdit();
            this.txtDuration = new DevExpress.XtraEditors.TextEdit();
            this.txtTitle = new DevExpress.XtraEditors.TextEdit();
            this.m_pnlClientNumber = new System.Windows.Forms.Panel();
            this.picDirection = new DevExpress.XtraEditors.PictureEdit();
            this.txtClientNumber = new DevExpress.XtraEditors.TextEdit();
            this.cboStatus = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ctrlLinkTo = new CtrlPhoneLinkTo();
            this.m_sccSplit = new DevExpress.XtraEditors.SplitContainerControl();
            this.m_pnlLinkedTo = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(m_bdsViewModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_bdsEntity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mediaPlayer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlDetails)).BeginInit();
            this.m_pnlDetails.SuspendLayout();
            this.m_tlpDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDuration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).BeginInit();
            this.m_pnlClientNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDirection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_sccSplit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_sccSplit.Panel1)).BeginInit();
            this.m_sccSplit.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_sccSplit.Panel2)).BeginInit();
            this.m_sccSplit.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLinkedTo)).BeginInit();
            this.m_pnlLinkedTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // mediaPlayer
            // 
            this.mediaPlayer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mediaPlayer.Enabled = true;
            this.mediaPlayer.Location = new System.Drawing.Point(13, 256);
            this.mediaPlayer.Name = "mediaPlayer";
            this.mediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("X8rHQyVni.OcxState")));
            this.mediaPlayer.Size = new System.Drawing.Size(598, 45);
            this.mediaPlayer.TabIndex = 19;
            // 
            // m_pnlDetails
            // 
            this.m_pnlDetails.Appearance.BackColor = System.Drawing.Color.White;
            this.m_pnlDetails.Appearance.Options.UseBackColor = true;
            this.m_pnlDetails.AutoSize = true;
            this.m_pnlDetails.Controls.Add(this.m_tlpDetails);
            this.m_pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlDetails.Location = new System.Drawing.Point(0, 0);
            this.m_pnlDetails.Name = "m_pnlDetails";
            this.m_pnlDetails.Size = new System.Drawing.Size(291, 235);
            this.m_pnlDetails.TabIndex = 87;
            // 
            // m_tlpDetails
            // 
            this.m_tlpDetails.AutoSize = true;
            this.m_tlpDetails.ColumnCount = 2;
            this.m_tlpDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDetails.Controls.Add(this.xclStatus, 0, 7);
            this.m_tlpDetails.Controls.Add(this.xclClientNumber, 0, 0);
            this.m_tlpDetails.Controls.Add(this.xclFrom, 0, 1);
            this.m_tlpDetails.Controls.Add(this.txtFrom, 1, 1);
            this.m_tlpDetails.Controls.Add(this.xclDate, 0, 2);
            this.m_tlpDetails.Controls.Add(this.txtTo, 1, 2);
            this.m_tlpDetails.Controls.Add(this.xclDuration, 0, 3);
            this.m_tlpDetails.Controls.Add(this.xclNote, 0, 4);
            this.m_tlpDetails.Controls.Add(this.xclMobile, 0, 5);
            this.m_tlpDetails.Controls.Add(this.xclTitle, 0, 6);
            this.m_tlpDetails.Controls.Add(this.txtStartTime, 1, 3);
            this.m_tlpDetails.Controls.Add(this.txtEndTime, 1, 4);
            this.m_tlpDetails.Controls.Add(this.txtDuration, 1, 5);
            this.m_tlpDetails.Controls.Add(this.txtTitle, 1, 6);
            this.m_tlpDetails.Controls.Add(this.m_pnlClientNumber, 1, 0);
            this.m_tlpDetails.Controls.Add(this.cboStatus, 1, 7);
            this.m_tlpDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpDetails.Location = new System.Drawing.Point(2, 2);
            this.m_tlpDetails.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.m_tlpDetails.Name = "m_tlpDetails";
            this.m_tlpDetails.RowCount = 8;
            this.m_tlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpDetails.Size = new System.Drawing.Size(287, 231);
            this.m_tlpDetails.TabIndex = 83;
            // 
            // xclStatus
            // 
            this.xclStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xclStatus.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.xclStatus.Appearance.Options.UseFont = true;
            this.xclStatus.Appearance.Options.UseForeColor = true;
            this.xclStatus.Location = new System.Drawing.Point(11, 180);
            this.xclStatus.Margin = new System.Windows.Forms.Padding(11, 6, 3, 3);
            this.xclStatus.Name = "xclStatus";
            this.xclStatus.Size = new System.Drawing.Size(36, 13);
            this.xclStatus.TabIndex = 77;
            this.xclStatus.Text = "Status:";
            // 
            // xclClientNumber
            // 
            this.xclClientNumber.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xclClientNumber.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.xclClientNumber.Appearance.Options.UseFont = true;
            this.xclClientNumber.Appearance.Options.UseForeColor = true;
            this.xclClientNumber.Location = new System.Drawing.Point(11, 6);
            this.xclClientNumber.Margin = new System.Windows.Forms.Padding(11, 6, 3, 3);
            this.xclClientNumber.Name = "xclClientNumber";
            this.xclClientNumber.Size = new System.Drawing.Size(31, 13);
            this.xclClientNumber.TabIndex = 52;
            this.xclClientNumber.Text = "客先：";
            // 
            // xclFrom
            // 
            this.xclFrom.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xclFrom.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.xclFrom.Appearance.Options.UseFont = true;
            this.xclFrom.Appearance.Options.UseForeColor = true;
            this.xclFrom.Location = new System.Drawing.Point(11, 30);
            this.xclFrom.Margin = new System.Windows.Forms.Padding(11, 6, 3, 3);
            this.xclFrom.Name = "xclFrom";
            this.xclFrom.Size = new System.Drawing.Size(32, 13);
            this.xclFrom.TabIndex = 67;
            this.xclFrom.Text = "通話者:";
            // 
            // txtFrom
            // 
            this.txtFrom.Location = new System.Drawing.Point(80, 28);
            this.txtFrom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtFrom.Properties.Appearance.Options.UseBackColor = true;
            this.txtFrom.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtFrom.Properties.ReadOnly = true;
            this.txtFrom.Size = new System.Drawing.Size(204, 18);
            this.txtFrom.TabIndex = 22;
            // 
            // xclDate
            // 
            this.xclDate.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xclDate.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.xclDate.Appearance.Options.UseFont = true;
            this.xclDate.Appearance.Options.UseForeColor = true;
            this.xclDate.Location = new System.Drawing.Point(11, 55);
            this.xclDate.Margin = new System.Windows.Forms.Padding(11, 6, 3, 3);
            this.xclDate.Name = "xclDate";
            this.xclDate.Size = new System.Drawing.Size(17, 13);
            this.xclDate.TabIndex = 73;
            this.xclDate.Text = "日付:";
            // 
            // txtTo
            // 
            this.txtTo.Location = new System.Drawing.Point(80, 53);
            this.txtTo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.txtTo.Name = "txtTo";
            this.txtTo.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtTo.Properties.Appearance.Options.UseBackColor = true;
            this.txtTo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtTo.Properties.ReadOnly = true;
            this.txtTo.Size = new System.Drawing.Size(204, 18);
            this.txtTo.TabIndex = 23;
            // 
            // xclDuration
            // 
            this.xclDuration.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xclDuration.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.xclDuration.Appearance.Options.UseFont = true;
            this.xclDuration.Appearance.Options.UseForeColor = true;
            this.xclDuration.Location = new System.Drawing.Point(11, 80);
            this.xclDuration.Margin = new System.Windows.Forms.Padding(11, 6, 3, 3);
            this.xclDuration.Name = "xclDuration";
            this.xclDuration.Size = new System.Drawing.Size(63, 13);
            this.xclDuration.TabIndex = 68;
            this.xclDuration.Text = "通話時間:";
            // 
            // xclNote
            // 
            this.xclNote.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xclNote.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.xclNote.Appearance.Options.UseFont = true;
            this.xclNote.Appearance.Options.UseForeColor = true;
            this.xclNote.Location = new System.Drawing.Point(11, 105);
            this.xclNote.Margin = new System.Windows.Forms.Padding(11, 6, 3, 3);
            this.xclNote.Name = "xclNote";
            this.xclNote.Size = new System.Drawing.Size(54, 13);
            this.xclNote.TabIndex = 72;
            this.xclNote.Text = "メモ記入: ";
            // 
            // xclMobile
            // 
            this.xclMobile.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xclMobile.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.xclMobile.Appearance.Options.UseFont = true;
            this.xclMobile.Appearance.Options.UseForeColor = true;
            this.xclMobile.Location = new System.Drawing.Point(11, 130);
            this.xclMobile.Margin = new System.Windows.Forms.Padding(11, 6, 3, 3);
            this.xclMobile.Name = "xclMobile";
            this.xclMobile.Size = new System.Drawing.Size(52, 13);
            this.xclMobile.TabIndex = 71;
            this.xclMobile.Text = "携帯電話: ";
            // 
            // xclTitle
            // 
            this.xclTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.xclTitle.Appearance.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.xclTitle.Appearance.Options.UseFont = true;
            this.xclTitle.Appearance.Options.UseForeColor = true;
            this.xclTitle.Location = new System.Drawing.Point(11, 155);
            this.xclTitle.Margin = new System.Windows.Forms.Padding(11, 6, 3, 3);
            this.xclTitle.Name = "xclTitle";
            this.xclTitle.Size = new System.Drawing.Size(40, 13);
            this.xclTitle.TabIndex = 65;
            this.xclTitle.Text = "件名: ";
            // 
            // txtStartTime
            // 
            this.txtStartTime.Location = new System.Drawing.Point(80, 78);
            this.txtStartTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.txtStartTime.Name = "txtStartTime";
            this.txtStartTime.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtStartTime.Properties.Appearance.Options.UseBackColor = true;
            this.txtStartTime.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtStartTime.Properties.ReadOnly = true;
            this.txtStartTime.Size = new System.Drawing.Size(204, 18);
            this.txtStartTime.TabIndex = 25;
            // 
            // txtEndTime
            // 
            this.txtEndTime.Location = new System.Drawing.Point(80, 103);
            this.txtEndTime.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.txtEndTime.Name = "txtEndTime";
            this.txtEndTime.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtEndTime.Properties.Appearance.Options.UseBackColor = true;
            this.txtEndTime.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtEndTime.Properties.ReadOnly = true;
            this.txtEndTime.Size = new System.Drawing.Size(204, 18);
            this.txtEndTime.TabIndex = 26;
            // 
            // txtDuration
            // 
            this.txtDuration.Location = new System.Drawing.Point(80, 128);
            this.txtDuration.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.txtDuration.Name = "txtDuration";
            this.txtDuration.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtDuration.Properties.Appearance.Options.UseBackColor = true;
            this.txtDuration.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtDuration.Properties.ReadOnly = true;
            this.txtDuration.Size = new System.Drawing.Size(204, 18);
            this.txtDuration.TabIndex = 27;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(80, 153);
            this.txtTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtTitle.Properties.Appearance.Options.UseBackColor = true;
            this.txtTitle.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtTitle.Properties.ReadOnly = true;
            this.txtTitle.Size = new System.Drawing.Size(204, 18);
            this.txtTitle.TabIndex = 28;
            // 
            // m_pnlClientNumber
            // 
            this.m_pnlClientNumber.Controls.Add(this.picDirection);
            this.m_pnlClientNumber.Controls.Add(this.txtClientNumber);
            this.m_pnlClientNumber.Location = new System.Drawing.Point(80, 4);
            this.m_pnlClientNumber.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.m_pnlClientNumber.Name = "m_pnlClientNumber";
            this.m_pnlClientNumber.Size = new System.Drawing.Size(120, 17);
            this.m_pnlClientNumber.TabIndex = 76;
            // 
            // picDirection
            // 
            this.picDirection.Cursor = System.Windows.Forms.Cursors.Default;
            this.picDirection.Location = new System.Drawing.Point(1, -3);
            this.picDirection.Margin = new System.Windows.Forms.Padding(0);
            this.picDirection.Name = "picDirection";
            this.picDirection.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picDirection.Properties.NullText = "図";
            this.picDirection.Properties.ReadOnly = true;
            this.picDirection.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.picDirection.Properties.ShowMenu = false;
            this.picDirection.ShowToolTips = false;
            this.picDirection.Size = new System.Drawing.Size(22, 22);
            this.picDirection.TabIndex = 16;
            // 
            // txtClientNumber
            // 
            this.txtClientNumber.Location = new System.Drawing.Point(26, 0);
            this.txtClientNumber.Name = "txtClientNumber";
            this.txtClientNumber.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            this.txtClientNumber.Properties.Appearance.Options.UseBackColor = true;
            this.txtClientNumber.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtClientNumber.Properties.ReadOnly = true;
            this.txtClientNumber.Size = new System.Drawing.Size(88, 18);
            this.txtClientNumber.TabIndex = 21;
            // 
            // cboStatus
            // 
            this.cboStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboStatus.Location = new System.Drawing.Point(80, 177);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboStatus.Size = new System.Drawing.Size(204, 20);
            this.cboStatus.TabIndex = 78;
            // 
            // ctrlLinkTo
            // 
            this.ctrlLinkTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlLinkTo.Location = new System.Drawing.Point(2, 2);
            this.ctrlLinkTo.Name = "ctrlLinkTo";
            this.ctrlLinkTo.Size = new System.Drawing.Size(292, 231);
            this.ctrlLinkTo.TabIndex = 0;
            // 
            // m_sccSplit
            // 
            this.m_sccSplit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_sccSplit.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.m_sccSplit.Location = new System.Drawing.Point(14, 13);
            this.m_sccSplit.Name = "m_sccSplit";
            // 
            // m_sccSplit.Panel1
            // 
            this.m_sccSplit.Panel1.Controls.Add(this.m_pnlDetails);
            this.m_sccSplit.Panel1.Location = new System.Drawing.Point(0, 0);
            this.m_sccSplit.Panel1.Name = "";
            this.m_sccSplit.Panel1.Size = new System.Drawing.Size(291, 235);
            this.m_sccSplit.Panel1.TabIndex = 0;
            this.m_sccSplit.Panel1.Text = "Panel1";
            // 
            // m_sccSplit.Panel2
            // 
            this.m_sccSplit.Panel2.Controls.Add(this.m_pnlLinkedTo);
            this.m_sccSplit.Panel2.Location = new System.Drawing.Point(301, 0);
            this.m_sccSplit.Panel2.Name = "";
            this.m_sccSplit.Panel2.Size = new System.Drawing.Size(296, 235);
            this.m_sccSplit.Panel2.TabIndex = 1;
            this.m_sccSplit.Panel2.Text = "Panel2";
            this.m_sccSplit.Size = new System.Drawing.Size(597, 235);
            this.m_sccSplit.SplitterPosition = 291;
            this.m_sccSplit.TabIndex = 111;
            this.m_sccSplit.Text = "m_sccSplit";
            // 
            // m_pnlLinkedTo
            // 
            this.m_pnlLinkedTo.Controls.Add(this.ctrlLinkTo);
            this.m_pnlLinkedTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlLinkedTo.Location = new System.Drawing.Point(0, 0);
            this.m_pnlLinkedTo.Name = "m_pnlLinkedTo";
            this.m_pnlLinkedTo.Size = new System.Drawing.Size(296, 235);
            this.m_pnlLinkedTo.TabIndex = 1;
            // 
            // CtrlPhoneDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_sccSplit);
            this.Controls.Add(this.mediaPlayer);
            this.Name = "CtrlPhoneDetails";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(622, 308);
            ((System.ComponentModel.ISupportInitialize)(m_bdsViewModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_bdsEntity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mediaPlayer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlDetails)).EndInit();
            this.m_pnlDetails.ResumeLayout(false);
            this.m_pnlDetails.PerformLayout();
            this.m_tlpDetails.ResumeLayout(false);
            this.m_tlpDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStartTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEndTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDuration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).EndInit();
            this.m_pnlClientNumber.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picDirection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_sccSplit.Panel1)).EndInit();
            this.m_sccSplit.Panel1.ResumeLayout(false);
            this.m_sccSplit.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_sccSplit.Panel2)).EndInit();
            this.m_sccSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_sccSplit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlLinkedTo)).EndInit();
            this.m_pnlLinkedTo.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        private PanelControl m_pnlDetails;
        private TableLayoutPanel m_tlpDetails;
        private LabelControl xclClientNumber;
        private LabelControl xclFrom;
        private TextEdit txtFrom;
        private LabelControl xclDate;
        private TextEdit txtTo;
        private LabelControl xclDuration;
        private LabelControl xclNote;
        private LabelControl xclMobile;
        private LabelControl xclTitle;
        private TextEdit txtStartTime;
        private TextEdit txtEndTime;
        private TextEdit txtDuration;
        private TextEdit txtTitle;
        /// <summary>
        /// Holds picDirection and txtClientNumber side by side in the first row of the table.
        /// </summary>
        private System.Windows.Forms.Panel m_pnlClientNumber;
        private PictureEdit picDirection;
        private TextEdit txtClientNumber;
        private SplitContainerControl m_sccSplit;
        private CtrlPhoneLinkTo ctrlLinkTo;
        private PanelControl m_pnlLinkedTo;
        private LabelControl xclStatus;
        /// <summary>
        /// Its items are replaced on every Bind from PhoneStages, and its value is bound to
        /// m_bdsEntity.
        /// </summary>
        private ComboBoxEdit cboStatus;
    }
}
