/*
 * Shows a read-only preview of one phone call record. It has bound text fields, panels for linked
 * entities and linked items, an embedded Windows Media Player for the call's recording or
 * voicemail, and a comment box. The constructor takes the phone store, builds the controls, stops
 * the player, applies UI text, binds fields to the base class's m_bdsEntity and hooks player
 * errors. Each OnLoaded first sets panel visibility, then restacks the panels by that visibility,
 * loads or clears the audio file, and last writes the caller and callee text. Playback starts only
 * through the registered play action.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel
{
    /// <summary>
    /// AllowMultipleInstances lets several previewers exist at once, and each owns its own player
    /// control.
    /// </summary>
    [ModuleAttribute("Phone.Modules.Previewer", AllowMultipleInstances = true)]
    public class CtrlPhonePreviewer : CtrlPhonePreviewerBase
    {
        /// <summary>
        /// Read once in the constructor from the server's PhoneDB and exposed through the EntityDB
        /// override.
        /// </summary>
        private readonly IEntityDB<Phone, PhoneListView> m_EntityDB;

        private IContainer components;
        private TableLayoutPanel m_tlpFields;
        private LabelControl m_tbxClientNumberLable;
        private LabelControl m_tbxDurationLable;
        private LabelControl m_tbxModelLable;
        private LabelControl m_tbxAssetLable;
        private LabelControl m_txtServerNumberLable;
        private LabelControl m_txtOptionLable;
        private LabelControl m_tbxStartTimeLable;
        private TextEdit m_tbxClientNumber;
        private TextEdit m_txtCaller;
        private TextEdit m_tbxModel;
        private TextEdit m_tbxDuration;
        private TextEdit m_txtServerNumber;
        private System.Windows.Forms.Panel m_pnlClientNumber;
        private PictureEdit m_pbxClientNumber;
        private TextEdit m_txtCallee;
        private TextEdit m_tbxStartTime;
        private FlowLayoutPanel m_flpLinkTo;
        protected PanelControl m_pnlLinkedTo;
        private CtrlPhoneLinkTo m_phoneLinkTo;
        private PanelControl m_pnlComments;
        private Label m_lblPhoneComment;
        private MemoEdit m_txtComment;
        private PanelControl m_pnlFields;
        private PanelControl m_pnlLinkToGroup;
        private PanelControl m_pnlLinksItems;
        private CtrlLinkedItem m_ctrlLinkedItem;
        /// <summary>
        /// Child binding source over the entity source's RelatedItems list; it is created in the
        /// components container, so Dispose releases it.
        /// </summary>
        private BindingSource m_bdsLinksItems;
        private TextEdit m_txtOption;
        private LabelControl m_lblOption;
        /// <summary>
        /// ActiveX player host whose initial state is loaded from the resource entry
        /// "mediaPlayer.OcxState".
        /// </summary>
        private AxWMPLib.AxWindowsMediaPlayer mediaPlayer;

        public CtrlPhonePreviewer()
        {
            // Assigned before InitializeComponent, so the store is set before any base-class code
            // reads EntityDB.
            m_EntityDB = ServerProvider.Server.PhoneDB;

            InitializeComponent();

            InitializeFormControls();

            InitializeBinding();

            InitMediaPlayer();
        }

        private void InitializeFormControls()
        {
            SuspendLayout();
            // With autoStart turned off, setting the URL in OnLoaded only loads the file, and
            // nothing plays until the play action.
            ResetMediaPlayer();
            ChangeUILanguage();

            ResumeLayout();

            PerformLayout();
        }

        private void InitializeBinding()
        {
            m_tbxClientNumber.DataBindings.Add("EditValue", m_bdsEntity, "ClientNumber", true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtCaller.DataBindings.Add("EditValue", m_bdsEntity, "CallerDisplayName", true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtCallee.DataBindings.Add("EditValue", m_bdsEntity, "CalleeDisplayName", true, DataSourceUpdateMode.OnPropertyChanged);
            m_tbxModel.DataBindings.Add("EditValue", m_bdsEntity, "Company", true, DataSourceUpdateMode.OnPropertyChanged);
            // Format runs only when a value goes from the entity to the editor, so the local-time
            // conversion changes what is shown, not what is stored.
            m_tbxModel.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            m_tbxStartTime.DataBindings.Add("EditValue", m_bdsEntity, "StartTime", true, DataSourceUpdateMode.OnPropertyChanged);
            m_tbxStartTime.DataBindings[0].Format += BindingUtils.SwitchToLocalTime;
            m_tbxDuration.DataBindings.Add("EditValue", m_bdsEntity, "Duration", true, DataSourceUpdateMode.OnPropertyChanged);
            // The stored Duration is turned into a TimeSpan for display through the same Format
            // hook.
            m_tbxDuration.DataBindings[0].Format += BindingUtils.SwitchToTimeSpan;
            m_txtServerNumber.DataBindings.Add("EditValue", m_bdsEntity, "SIPAccount", true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtOption.DataBindings.Add("EditValue", m_bdsEntity, "ServerNumber", true, DataSourceUpdateMode.OnPropertyChanged);
            m_txtComment.DataBindings.Add("EditValue", m_bdsEntity, "Comment", true, DataSourceUpdateMode.OnPropertyChanged);

            // Binding to the entity source with DataMember "RelatedItems" makes this list follow
            // whichever entity is current.
            m_bdsLinksItems.DataSource = m_bdsEntity;
            m_bdsLinksItems.DataMember = "RelatedItems";
        }

        private void InitMediaPlayer()
        {
            mediaPlayer.MediaError += mediaPlayer_MediaError;
        }

        private void ResetMediaPlayer()
        {
            mediaPlayer.settings.autoStart = false;
            mediaPlayer.Ctlcontrols.stop();
            mediaPlayer.close();
            mediaPlayer.currentPlaylist.clear();
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();

            // The Play command calls OnPlayAction, which starts playback of whatever URL OnLoaded
            // last set.
            AddSupportedAction("Phone.Modules.Play", OnPlayAction, false);
        }

        private EventArgs OnPlayAction(string action, object sender, EventArgs args)
        {
            mediaPlayer.Ctlcontrols.play();
            return null;
        }

        protected override IEntityDB<Phone, PhoneListView> EntityDB => m_EntityDB;

        protected override string EntityName => ItemName.Phone;

        protected override string EntityNamePlural => ItemName.PhonePlural;

        protected override void OnLoaded()
        {
            // A new, unsaved entity with an empty Id hides the client number, its icon, duration
            // and SIP account fields.
            m_tbxClientNumber.Visible = m_tbxDuration.Visible = m_txtServerNumber.Visible = m_pbxClientNumber.Visible = Entity.Id != Guid.Empty;

            // The icon is cleared first, so a direction other than incoming or outgoing shows no
            // icon.
            m_pbxClientNumber.Image = null;
            if (Entity.Direction == ItemDirection.Incoming)
            {
                m_pbxClientNumber.Image = ControlIconList.ImageList.Images[ControlIconList.Incoming];
            }

            if (Entity.Direction == ItemDirection.Outgoing)
            {
                m_pbxClientNumber.Image = ControlIconList.ImageList.Images[ControlIconList.Outgoing];
            }

            m_phoneLinkTo.Bind(m_bdsEntity);
            m_phoneLinkTo.SetReadOnly();
            // RelatedEntities is checked for null before Any, so a missing list just hides the
            // link panel.
            var hasLinkedEntity = Entity?.RelatedEntities != null && Entity?.RelatedEntities.Any() == true;
            m_pnlLinkToGroup.Visible = hasLinkedEntity;

            // The linked-items panel shows only when the LinkedItems feature is on and the entity
            // has at least one related item.
            var hasLinkedItem = Global.Global.IsEnabled(ClientFeatureType.LinkedItems) && Entity.RelatedItems.Any();
            m_pnlLinksItems.Visible = hasLinkedItem;
            if (hasLinkedItem)
            {
                m_ctrlLinkedItem.Bind(m_bdsLinksItems);
                // The owner and the entity identity are passed so the linked-item control knows
                // which phone record it belongs to.
                m_ctrlLinkedItem.OwnerItem = new OwnerItem(ItemType.Phone, Entity.OwnerId);
                m_ctrlLinkedItem.Entity = new ServerCluster.Object.Entity(ServerCluster.Object.EntityType.Phone, Entity.Id);
            }

            // Runs after the Visible flags above are set, because the stacking skips hidden
            // panels.
            SetComponentsTopPosition();

            Guid fileId = Guid.Empty;

            // Outgoing calls prefer the recording over the voicemail. Incoming calls, and any
            // other direction, prefer the voicemail. When neither flag is set, fileId stays empty.
            if (Entity.Direction == ItemDirection.Outgoing)
            {
                if (Entity.HasRecording)
                {
                    fileId = Entity.RecordingBinaryFileId;
                }
                else if (Entity.HasVoicemail)
                {
                    fileId = Entity.VoicemailBinaryFileId;
                }
            }
            else
            {
                if (Entity.HasVoicemail)
                {
                    fileId = Entity.VoicemailBinaryFileId;
                }
                else if (Entity.HasRecording)
                {
                    fileId = Entity.RecordingBinaryFileId;
                }
            }

            if (fileId != Guid.Empty)
            {
                // ReadPath turns the binary file id into the location the player opens, and
                // enabling the player allows the play action to use it.
                mediaPlayer.URL = ServerProvider.Server.PhoneDB.ReadPath(fileId);
                mediaPlayer.Enabled = true;
            }
            else
            {
                // The player is cleared when there is no file, so audio from a previously loaded
                // entity cannot be played for this one.
                mediaPlayer.Enabled = false;
                mediaPlayer.URL = null;
                mediaPlayer.Ctlcontrols.stop();
                mediaPlayer.close();
                mediaPlayer.currentPlaylist.clear();
            }

            // Called last so the composed caller and callee text replaces what the bindings put
            // into those two editors.
            DisplayInfo();
        }

        private void SetComponentsTopPosition()
        {
            // Stacks visible panels from the bottom of the fields panel with 6-pixel gaps. With
            // the designer sizes (fields top 10, height 240) this gives 256. The link group
            // (height 117) moves the next top to 379. The linked items height is Max(134,
            // (731-379-10)/2) = 171, so the next top is 556. The player (height 45) brings it to
            // 607.
            var currentTop = m_pnlFields.Top + m_pnlFields.Height + 6;

            if (m_pnlLinkToGroup.Visible)
            {
                m_pnlLinkToGroup.Top = currentTop;
                currentTop = m_pnlLinkToGroup.Top + m_pnlLinkToGroup.Height + 6;
            }

            if (m_pnlLinksItems.Visible)
            {
                m_pnlLinksItems.Top = currentTop;
                m_pnlLinksItems.Height = Math.Max(134, (Size.Height - currentTop - 10) / 2);
                currentTop = m_pnlLinksItems.Top + m_pnlLinksItems.Height + 6;
            }
            
            mediaPlayer.Top = currentTop;
            currentTop = mediaPlayer.Top + mediaPlayer.Height + 6;

            m_pnlComments.Top = currentTop;
            // The comments panel is at least 450 high, so with the numbers above (731-607-10 =
            // 114) it reaches past the control's bottom, and AutoScroll provides scrolling.
            m_pnlComments.Height = Math.Max(450, Size.Height - m_pnlComments.Top - 10);
        }

        private void DisplayInfo()
        {
            // Name and number join as "Name - Number" only when both are non-blank. Otherwise just
            // the number is shown, so a name without a number shows the number, which may be
            // empty.
            m_txtCaller.Text = !string.IsNullOrWhiteSpace(Entity.CallerName) && !string.IsNullOrWhiteSpace(Entity.CallerNumber)
                                ? $"{Entity.CallerName} - {Entity.CallerNumber}" : Entity.CallerNumber;

            m_txtCallee.Text = !string.IsNullOrWhiteSpace(Entity.CalleeName) && !string.IsNullOrWhiteSpace(Entity.CalleeNumber) 
                                ? $"{Entity.CalleeName} - {Entity.CalleeNumber}" : Entity.CalleeNumber;
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // Every label text is fetched again on each language change, and the base handler runs
            // first.
            m_tbxClientNumberLable.Text = LanguageService.GetString("60245");
            m_tbxModelLable.Text = LanguageService.GetString("60246");
            m_tbxStartTimeLable.Text = LanguageService.GetString("60175");
            m_tbxDurationLable.Text = LanguageService.GetString("60176");
            m_lblPhoneComment.Text = LanguageService.GetString("60037");
            m_tbxAssetLable.Text = LanguageService.GetString("60177");
            m_txtServerNumberLable.Text = LanguageService.GetString("60179");
            m_txtOptionLable.Text = LanguageService.GetString("60247");
            m_phoneLinkTo.Caption = LanguageService.GetString("60209");
        }

        private void mediaPlayer_MediaError(object sender, AxWMPLib._WMPOCXEvents_MediaErrorEvent e)
        {
            // Any media error on the player opens a message box owned by this control and does
            // nothing else.
            PELDEBEXMessageBox.Show(this, LanguageService.GetString("60248"), LanguageService.GetString("60176"));
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. The child controls are left to the
            // base Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree inside BeginInit/SuspendLayout pairs, so initialization and
        /// layout run once at the end. The vertical positions set here are only starting values,
        /// because SetComponentsTopPosition moves the panels on every load.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(CtrlPhonePreviewer));
            m_pnlComments = new PanelControl();
            m_lblPhoneComment = new Label();
            m_txtComment = new MemoEdit();
            m_flpLinkTo = new FlowLayoutPanel();
            m_pnlLinkedTo = new PanelControl();
            m_phoneLinkTo = new CtrlPhoneLinkTo();
            m_tlpFields = new TableLayoutPanel();
            m_tbxClientNumberLable = new LabelControl();
            m_txtCallee = new TextEdit();
            m_tbxModelLable = new LabelControl();
            m_txtCaller = new TextEdit();
            m_tbxStartTimeLable = new LabelControl();
            m_tbxAssetLable = new LabelControl();
            m_txtServerNumberLable = new LabelControl();
            m_txtOptionLable = new LabelControl();
            m_tbxDurationLable = new LabelControl();
            m_tbxModel = new TextEdit();
            m_tbxStartTime = new TextEdit();
            m_tbxDuration = new TextEdit();
            m_txtServerNumber = new TextEdit();
            m_pnlClientNumber = new System.Windows.Forms.Panel();
            m_pbxClientNumber = new PictureEdit();
            m_tbxClientNumber = new TextEdit();
            m_pnlFields = new PanelControl();
            m_pnlLinkToGroup = new PanelControl();
            mediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
            m_pnlLinksItems = new PanelControl();
            m_ctrlLinkedItem = new CtrlLinkedItem();
            m_bdsLinksItems = new BindingSource(components);
            m_lblOption = new LabelControl();
            m_txtOption = new TextEdit();
            ((ISupportInitialize)m_bdsEntity).BeginInit();
            ((ISupportInitialize)m_pnlComments).BeginInit();
            m_pnlComments.SuspendLayout();
            ((ISupportInitialize)m_txtComment.Properties).BeginInit();
            m_flpLinkTo.SuspendLayout();
            ((ISupportInitialize)m_pnlLinkedTo).BeginInit();
            m_pnlLinkedTo.SuspendLayout();
            m_tlpFields.SuspendLayout();
            ((ISupportInitialize)m_txtCallee.Properties).BeginInit();
            ((ISupportInitialize)m_txtCaller.Properties).BeginInit();
            ((ISupportInitialize)m_tbxModel.Properties).BeginInit();
            ((ISupportInitialize)m_tbxStartTime.Properties).BeginInit();
            ((ISupportInitialize)m_tbxDuration.Properties).BeginInit();
            ((ISupportInitialize)m_txtServerNumber.Properties).BeginInit();
            m_pnlClientNumber.SuspendLayout();
            ((ISupportInitialize)m_pbxClientNumber.Properties).BeginInit();
            ((ISupportInitialize)m_tbxClientNumber.Properties).BeginInit();
            ((ISupportInitialize)m_pnlFields).BeginInit();
            m_pnlFields.SuspendLayout();
            ((ISupportInitialize)m_pnlLinkToGroup).BeginInit();
            m_pnlLinkToGroup.SuspendLayout();
            ((ISupportInitialize)mediaPlayer).BeginInit();
            ((ISupportInitialize)m_pnlLinksItems).BeginInit();
            m_pnlLinksItems.SuspendLayout();
            ((ISupportInitialize)m_bdsLinksItems).BeginInit();
            ((ISupportInitialize)m_txtOption.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_pnlComments
            // 
            m_pnlComments.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlComments.Controls.Add(m_lblPhoneComment);
            m_pnlComments.Controls.Add(m_txtComment);
            m_pnlComments.Location = new Point(3, 569);
            m_pnlComments.LookAndFeel.UseDefaultLookAndFeel = false;
            m_pnlComments.MinimumSize = new Size(0, 70);
            m_pnlComments.Name = "m_pnlComments";
            m_pnlComments.Size = new Size(575, 152);
            m_pnlComments.TabIndex = 85;
            // 
            // m_lblPhoneComment
            // 
            m_lblPhoneComment.AutoSize = true;
            m_lblPhoneComment.Font = new Font(DefaultFont.FontFamily, 8.25f, FontStyle.Bold);
            m_lblPhoneComment.ForeColor = SystemColors.ControlDarkDark;
            m_lblPhoneComment.Location = new Point(8, 8);
            m_lblPhoneComment.Margin = new Padding(5);
            m_lblPhoneComment.Name = "m_lblPhoneComment";
            m_lblPhoneComment.Size = new Size(71, 13);
            m_lblPhoneComment.TabIndex = 53;
            m_lblPhoneComment.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_txtComment
            // 
            m_txtComment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_txtComment.EditValue = "";
            m_txtComment.Location = new Point(92, 7);
            m_txtComment.Name = "m_txtComment";
            m_txtComment.Properties.Appearance.BackColor = Color.White;
            m_txtComment.Properties.Appearance.Options.UseBackColor = true;
            m_txtComment.Properties.BorderStyle = BorderStyles.NoBorder;
            m_txtComment.Properties.ReadOnly = true;
            m_txtComment.Size = new Size(478, 142);
            m_txtComment.TabIndex = 55;
            // 
            // m_flpLinkTo
            // 
            m_flpLinkTo.BackColor = Color.White;
            m_flpLinkTo.Controls.Add(m_pnlLinkedTo);
            m_flpLinkTo.Dock = DockStyle.Fill;
            m_flpLinkTo.Location = new Point(2, 2);
            m_flpLinkTo.Name = "m_flpLinkTo";
            m_flpLinkTo.Size = new Size(571, 113);
            m_flpLinkTo.TabIndex = 84;
            // 
            // m_pnlLinkedTo
            // 
            m_pnlLinkedTo.Appearance.BackColor = Color.White;
            m_pnlLinkedTo.Appearance.Options.UseBackColor = true;
            m_pnlLinkedTo.BorderStyle = BorderStyles.NoBorder;
            m_pnlLinkedTo.Controls.Add(m_phoneLinkTo);
            m_pnlLinkedTo.Location = new Point(3, 3);
            m_pnlLinkedTo.Name = "m_pnlLinkedTo";
            m_pnlLinkedTo.Size = new Size(247, 100);
            m_pnlLinkedTo.TabIndex = 108;
            // 
            // m_phoneLinkTo
            // 
            m_phoneLinkTo.Dock = DockStyle.Fill;
            m_phoneLinkTo.Location = new Point(0, 0);
            m_phoneLinkTo.Name = "m_phoneLinkTo";
            m_phoneLinkTo.Size = new Size(247, 100);
            m_phoneLinkTo.TabIndex = 0;
            // 
            // m_tlpFields
            // 
            m_tlpFields.ColumnCount = 2;
            m_tlpFields.ColumnStyles.Add(new ColumnStyle());
            m_tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            m_tlpFields.Controls.Add(m_txtOption, 1, 7);
            m_tlpFields.Controls.Add(m_lblOption, 0, 7);
            m_tlpFields.Controls.Add(m_tbxClientNumberLable, 0, 0);
            m_tlpFields.Controls.Add(m_txtCallee, 1, 2);
            m_tlpFields.Controls.Add(m_tbxModelLable, 0, 1);
            m_tlpFields.Controls.Add(m_txtCaller, 1, 1);
            m_tlpFields.Controls.Add(m_tbxStartTimeLable, 0, 2);
            m_tlpFields.Controls.Add(m_tbxAssetLable, 0, 3);
            m_tlpFields.Controls.Add(m_txtServerNumberLable, 0, 4);
            m_tlpFields.Controls.Add(m_txtOptionLable, 0, 5);
            m_tlpFields.Controls.Add(m_tbxDurationLable, 0, 6);
            m_tlpFields.Controls.Add(m_tbxModel, 1, 3);
            m_tlpFields.Controls.Add(m_tbxStartTime, 1, 4);
            m_tlpFields.Controls.Add(m_tbxDuration, 1, 5);
            m_tlpFields.Controls.Add(m_txtServerNumber, 1, 6);
            m_tlpFields.Controls.Add(m_pnlClientNumber, 1, 0);
            m_tlpFields.Dock = DockStyle.Fill;
            m_tlpFields.Location = new Point(2, 2);
            m_tlpFields.Name = "m_tlpFields";
            m_tlpFields.RowCount = 8;
            m_tlpFields.RowStyles.Add(new RowStyle());
            m_tlpFields.RowStyles.Add(new RowStyle());
            m_tlpFields.RowStyles.Add(new RowStyle());
            m_tlpFields.RowStyles.Add(new RowStyle());
            m_tlpFields.RowStyles.Add(new RowStyle());
            m_tlpFields.RowStyles.Add(new RowStyle());
            m_tlpFields.RowStyles.Add(new RowStyle());
            m_tlpFields.RowStyles.Add(new RowStyle());
            m_tlpFields.Size = new Size(571, 236);
            m_tlpFields.TabIndex = 83;
            // 
            // m_tbxClientNumberLable
            // 
            m_tbxClientNumberLable.Appearance.Font = new Font(DefaultFont.FontFamily, 8.25f, FontStyle.Bold);
            m_tbxClientNumberLable.Appearance.ForeColor = SystemColors.ControlDarkDark;
            m_tbxClientNumberLable.Appearance.Options.UseFont = true;
            m_tbxClientNumberLable.Appearance.Options.UseForeColor = true;
            m_tbxClientNumberLable.Location = new Point(11, 6);
            m_tbxClientNumberLable.Margin = new Padding(11, 6, 3, 3);
            m_tbxClientNumberLable.Name = "m_tbxClientNumberLable";
            m_tbxClientNumberLable.Size = new Size(31, 13);
            m_tbxClientNumberLable.TabIndex = 52;
            // 
            // m_txtCallee
            // 
            m_txtCallee.Location = new Point(80, 53);
            m_txtCallee.Margin = new Padding(3, 4, 3, 3);
            m_txtCallee.Name = "m_txtCallee";
            m_txtCallee.Properties.Appearance.BackColor = SystemColors.Window;
            m_txtCallee.Properties.Appearance.Options.UseBackColor = true;
            m_txtCallee.Properties.BorderStyle = BorderStyles.NoBorder;
            m_txtCallee.Properties.ReadOnly = true;
            m_txtCallee.Properties.ShowNullValuePromptWhenFocused = true;
            m_txtCallee.Size = new Size(373, 18);
            m_txtCallee.TabIndex = 24;
            // 
            // m_tbxModelLable
            // 
            m_tbxModelLable.Appearance.Font = new Font(DefaultFont.FontFamily, 8.25f, FontStyle.Bold);
            m_tbxModelLable.Appearance.ForeColor = SystemColors.ControlDarkDark;
            m_tbxModelLable.Appearance.Options.UseFont = true;
            m_tbxModelLable.Appearance.Options.UseForeColor = true;
            m_tbxModelLable.Location = new Point(11, 30);
            m_tbxModelLable.Margin = new Padding(11, 6, 3, 3);
            m_tbxModelLable.Name = "m_tbxModelLable";
            m_tbxModelLable.Size = new Size(32, 13);
            m_tbxModelLable.TabIndex = 67;
            // 
            // m_txtCaller
            // 
            m_txtCaller.Location = new Point(80, 28);
            m_txtCaller.Margin = new Padding(3, 4, 3, 3);
            m_txtCaller.Name = "m_txtCaller";
            m_txtCaller.Properties.Appearance.BackColor = SystemColors.Window;
            m_txtCaller.Properties.Appearance.Options.UseBackColor = true;
            m_txtCaller.Properties.BorderStyle = BorderStyles.NoBorder;
            m_txtCaller.Properties.ReadOnly = true;
            m_txtCaller.Properties.ShowNullValuePromptWhenFocused = true;
            m_txtCaller.Size = new Size(373, 18);
            m_txtCaller.TabIndex = 22;
            // 
            // m_tbxStartTimeLable
            // 
            m_tbxStartTimeLable.Appearance.Font = new Font(DefaultFont.FontFamily, 8.25f, FontStyle.Bold);
            m_tbxStartTimeLable.Appearance.ForeColor = SystemColors.ControlDarkDark;
            m_tbxStartTimeLable.Appearance.Options.UseFont = true;
            m_tbxStartTimeLable.Appearance.Options.UseForeColor = true;
            m_tbxStartTimeLable.Location = new Point(11, 55);
            m_tbxStartTimeLable.Margin = new Padding(11, 6, 3, 3);
            m_tbxStartTimeLable.Name = "m_tbxStartTimeLable";
            m_tbxStartTimeLable.Size = new Size(17, 13);
            m_tbxStartTimeLable.TabIndex = 75;
            // 
            // m_tbxAssetLable
            // 
            m_tbxAssetLable.Appearance.Font = new Font(DefaultFont.FontFamily, 8.25f, FontStyle.Bold);
            m_tbxAssetLable.Appearance.ForeColor = SystemColors.ControlDarkDark;
            m_tbxAssetLable.Appearance.Options.UseFont = true;
            m_tbxAssetLable.Appearance.Options.UseForeColor = true;
            m_tbxAssetLable.Location = new Point(11, 80);
            m_tbxAssetLable.Margin = new Padding(11, 6, 3, 3);
            m_tbxAssetLable.Name = "m_tbxAssetLable";
            m_tbxAssetLable.Size = new Size(63, 13);
            m_tbxAssetLable.TabIndex = 68;
            // 
            // m_txtServerNumberLable
            // 
            m_txtServerNumberLable.Appearance.Font = new Font(DefaultFont.FontFamily, 8.25f, FontStyle.Bold);
            m_txtServerNumberLable.Appearance.ForeColor = SystemColors.ControlDarkDark;
            m_txtServerNumberLable.Appearance.Options.UseFont = true;
            m_txtServerNumberLable.Appearance.Options.UseForeColor = true;
            m_txtServerNumberLable.Location = new Point(11, 105);
            m_txtServerNumberLable.Margin = new Padding(11, 6, 3, 3);
            m_txtServerNumberLable.Name = "m_txtServerNumberLable";
            m_txtServerNumberLable.Size = new Size(54, 13);
            m_txtServerNumberLable.TabIndex = 72;
            // 
            // m_txtOptionLable
            // 
            m_txtOptionLable.Appearance.Font = new Font(DefaultFont.FontFamily, 8.25f, FontStyle.Bold);
            m_txtOptionLable.Appearance.ForeColor = SystemColors.ControlDarkDark;
            m_txtOptionLable.Appearance.Options.UseFont = true;
            m_txtOptionLable.Appearance.Options.UseForeColor = true;
            m_txtOptionLable.Location = new Point(11, 130);
            m_txtOptionLable.Margin = new Padding(11, 6, 3, 3);
            m_txtOptionLable.Name = "m_txtOptionLable";
            m_txtOptionLable.Size = new Size(52, 13);
            m_txtOptionLable.TabIndex = 71;
            // 
            // m_tbxDurationLable
            // 
            m_tbxDurationLable.Appearance.Font = new Font(DefaultFont.FontFamily, 8.25f, FontStyle.Bold);
            m_tbxDurationLable.Appearance.ForeColor = SystemColors.ControlDarkDark;
            m_tbxDurationLable.Appearance.Options.UseFont = true;
            m_tbxDurationLable.Appearance.Options.UseForeColor = true;
            m_tbxDurationLable.Location = new Point(11, 155);
            m_tbxDurationLable.Margin = new Padding(11, 6, 3, 3);
            m_tbxDurationLable.Name = "m_tbxDurationLable";
            m_tbxDurationLable.Size = new Size(40, 13);
            m_tbxDurationLable.TabIndex = 65;
            // 
            // m_tbxModel
            // 
            m_tbxModel.Location = new Point(80, 78);
            m_tbxModel.Margin = new Padding(3, 4, 3, 3);
            m_tbxModel.Name = "m_tbxModel";
            m_tbxModel.Properties.Appearance.BackColor = SystemColors.Window;
            m_tbxModel.Properties.Appearance.Options.UseBackColor = true;
            m_tbxModel.Properties.BorderStyle = BorderStyles.NoBorder;
            m_tbxModel.Properties.ReadOnly = true;
            m_tbxModel.Properties.ShowNullValuePromptWhenFocused = true;
            m_tbxModel.Size = new Size(373, 18);
            m_tbxModel.TabIndex = 25;
            // 
            // m_tbxStartTime
            // 
            m_tbxStartTime.Location = new Point(80, 103);
            m_tbxStartTime.Margin = new Padding(3, 4, 3, 3);
            m_tbxStartTime.Name = "m_tbxStartTime";
            m_tbxStartTime.Properties.Appearance.BackColor = SystemColors.Window;
            m_tbxStartTime.Properties.Appearance.Options.UseBackColor = true;
            m_tbxStartTime.Properties.BorderStyle = BorderStyles.NoBorder;
            m_tbxStartTime.Properties.ReadOnly = true;
            m_tbxStartTime.Properties.ShowNullValuePromptWhenFocused = true;
            m_tbxStartTime.Size = new Size(373, 18);
            m_tbxStartTime.TabIndex = 26;
            // 
            // m_tbxDuration
            // 
            m_tbxDuration.Location = new Point(80, 128);
            m_tbxDuration.Margin = new Padding(3, 4, 3, 3);
            m_tbxDuration.Name = "m_tbxDuration";
            m_tbxDuration.Properties.Appearance.BackColor = SystemColors.Window;
            m_tbxDuration.Properties.Appearance.Options.UseBackColor = true;
            m_tbxDuration.Properties.BorderStyle = BorderStyles.NoBorder;
            m_tbxDuration.Properties.ReadOnly = true;
            m_tbxDuration.Properties.ShowNullValuePromptWhenFocused = true;
            m_tbxDuration.Size = new Size(373, 18);
            m_tbxDuration.TabIndex = 27;
            // 
            // m_txtServerNumber
            // 
            m_txtServerNumber.Location = new Point(80, 153);
            m_txtServerNumber.Margin = new Padding(3, 4, 3, 3);
            m_txtServerNumber.Name = "m_txtServerNumber";
            m_txtServerNumber.Properties.Appearance.BackColor = SystemColors.Window;
            m_txtServerNumber.Properties.Appearance.Options.UseBackColor = true;
            m_txtServerNumber.Properties.BorderStyle = BorderStyles.NoBorder;
            m_txtServerNumber.Properties.ReadOnly = true;
            m_txtServerNumber.Properties.ShowNullValuePromptWhenFocused = true;
            m_txtServerNumber.Size = new Size(373, 18);
            m_txtServerNumber.TabIndex = 28;
            // 
            // m_pnlClientNumber
            // 
            m_pnlClientNumber.Controls.Add(m_pbxClientNumber);
            m_pnlClientNumber.Controls.Add(m_tbxClientNumber);
            m_pnlClientNumber.Location = new Point(80, 4);
            m_pnlClientNumber.Margin = new Padding(3, 4, 3, 3);
            m_pnlClientNumber.Name = "m_pnlClientNumber";
            m_pnlClientNumber.Size = new Size(120, 17);
            m_pnlClientNumber.TabIndex = 76;
            // 
            // m_pbxClientNumber
            // 
            m_pbxClientNumber.Cursor = Cursors.Default;
            m_pbxClientNumber.Location = new Point(1, -3);
            m_pbxClientNumber.Margin = new Padding(0);
            m_pbxClientNumber.Name = "m_pbxClientNumber";
            m_pbxClientNumber.Properties.BorderStyle = BorderStyles.NoBorder;
            m_pbxClientNumber.Properties.ReadOnly = true;
            m_pbxClientNumber.Properties.ShowCameraMenuItem = CameraMenuItemVisibility.Auto;
            m_pbxClientNumber.Properties.ShowMenu = false;
            m_pbxClientNumber.Properties.ZoomAccelerationFactor = 1d;
            m_pbxClientNumber.ShowToolTips = false;
            m_pbxClientNumber.Size = new Size(22, 22);
            m_pbxClientNumber.TabIndex = 16;
            // 
            // m_tbxClientNumber
            // 
            m_tbxClientNumber.Location = new Point(26, 0);
            m_tbxClientNumber.Name = "m_tbxClientNumber";
            m_tbxClientNumber.Properties.Appearance.BackColor = SystemColors.Window;
            m_tbxClientNumber.Properties.Appearance.Options.UseBackColor = true;
            m_tbxClientNumber.Properties.BorderStyle = BorderStyles.NoBorder;
            m_tbxClientNumber.Properties.ReadOnly = true;
            m_tbxClientNumber.Properties.ShowNullValuePromptWhenFocused = true;
            m_tbxClientNumber.Size = new Size(88, 18);
            m_tbxClientNumber.TabIndex = 21;
            // 
            // m_pnlFields
            // 
            m_pnlFields.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlFields.Appearance.BackColor = Color.White;
            m_pnlFields.Appearance.Options.UseBackColor = true;
            m_pnlFields.Controls.Add(m_tlpFields);
            m_pnlFields.Location = new Point(3, 10);
            m_pnlFields.Name = "m_pnlFields";
            m_pnlFields.Size = new Size(575, 240);
            m_pnlFields.TabIndex = 86;
            // 
            // m_pnlLinkToGroup
            // 
            m_pnlLinkToGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlLinkToGroup.Appearance.BackColor = Color.White;
            m_pnlLinkToGroup.Appearance.Options.UseBackColor = true;
            m_pnlLinkToGroup.Controls.Add(m_flpLinkTo);
            m_pnlLinkToGroup.Location = new Point(3, 256);
            m_pnlLinkToGroup.Name = "m_pnlLinkToGroup";
            m_pnlLinkToGroup.Size = new Size(575, 117);
            m_pnlLinkToGroup.TabIndex = 87;
            // 
            // mediaPlayer
            // 
            mediaPlayer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            mediaPlayer.Enabled = true;
            mediaPlayer.Location = new Point(3, 518);
            mediaPlayer.Name = "mediaPlayer";
            mediaPlayer.OcxState = (AxHost.State)resources.GetObject("mediaPlayer.OcxState");
            mediaPlayer.Size = new Size(575, 45);
            mediaPlayer.TabIndex = 88;
            // 
            // m_pnlLinksItems
            // 
            m_pnlLinksItems.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlLinksItems.Appearance.BackColor = Color.White;
            m_pnlLinksItems.Appearance.Options.UseBackColor = true;
            m_pnlLinksItems.Controls.Add(m_ctrlLinkedItem);
            m_pnlLinksItems.Location = new Point(3, 379);
            m_pnlLinksItems.LookAndFeel.UseDefaultLookAndFeel = false;
            m_pnlLinksItems.Name = "m_pnlLinksItems";
            m_pnlLinksItems.Size = new Size(575, 131);
            m_pnlLinksItems.TabIndex = 89;
            // 
            // m_ctrlLinkedItem
            // 
            m_ctrlLinkedItem.Dock = DockStyle.Fill;
            m_ctrlLinkedItem.Location = new Point(2, 2);
            m_ctrlLinkedItem.Name = "m_ctrlLinkedItem";
            m_ctrlLinkedItem.Size = new Size(571, 127);
            m_ctrlLinkedItem.TabIndex = 0;
            // 
            // m_lblOption
            // 
            m_lblOption.Appearance.Font = new Font(DefaultFont.FontFamily, 8.25f, FontStyle.Bold);
            m_lblOption.Appearance.ForeColor = SystemColors.ControlDarkDark;
            m_lblOption.Appearance.Options.UseFont = true;
            m_lblOption.Appearance.Options.UseForeColor = true;
            m_lblOption.Location = new Point(11, 180);
            m_lblOption.Margin = new Padding(11, 6, 3, 3);
            m_lblOption.Name = "m_lblOption";
            m_lblOption.Size = new Size(36, 13);
            m_lblOption.TabIndex = 77;
            // 
            // m_txtOption
            // 
            m_txtOption.Location = new Point(80, 178);
            m_txtOption.Margin = new Padding(3, 4, 3, 3);
            m_txtOption.Name = "m_txtOption";
            m_txtOption.Properties.Appearance.BackColor = SystemColors.Window;
            m_txtOption.Properties.Appearance.Options.UseBackColor = true;
            m_txtOption.Properties.BorderStyle = BorderStyles.NoBorder;
            m_txtOption.Properties.ReadOnly = true;
            m_txtOption.Size = new Size(373, 18);
            m_txtOption.TabIndex = 78;
            // 
            // CtrlPhonePreviewer
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScroll = true;
            AutoScrollMinSize = new Size(527, 0);
            Controls.Add(m_pnlLinksItems);
            Controls.Add(mediaPlayer);
            Controls.Add(m_pnlLinkToGroup);
            Controls.Add(m_pnlFields);
            Controls.Add(m_pnlComments);
            Name = "CtrlPhonePreviewer";
            Size = new Size(587, 731);
            Controls.SetChildIndex(m_pnlComments, 0);
            Controls.SetChildIndex(m_pnlFields, 0);
            Controls.SetChildIndex(m_pnlLinkToGroup, 0);
            Controls.SetChildIndex(mediaPlayer, 0);
            Controls.SetChildIndex(m_pnlLinksItems, 0);
            ((ISupportInitialize)m_bdsEntity).EndInit();
            ((ISupportInitialize)m_pnlComments).EndInit();
            m_pnlComments.ResumeLayout(false);
            m_pnlComments.PerformLayout();
            ((ISupportInitialize)m_txtComment.Properties).EndInit();
            m_flpLinkTo.ResumeLayout(false);
            ((ISupportInitialize)m_pnlLinkedTo).EndInit();
            m_pnlLinkedTo.ResumeLayout(false);
            m_tlpFields.ResumeLayout(false);
            m_tlpFields.PerformLayout();
            ((ISupportInitialize)m_txtCallee.Properties).EndInit();
            ((ISupportInitialize)m_txtCaller.Properties).EndInit();
            ((ISupportInitialize)m_tbxModel.Properties).EndInit();
            ((ISupportInitialize)m_tbxStartTime.Properties).EndInit();
            ((ISupportInitialize)m_tbxDuration.Properties).EndInit();
            ((ISupportInitialize)m_txtServerNumber.Properties).EndInit();
            m_pnlClientNumber.ResumeLayout(false);
            ((ISupportInitialize)m_pbxClientNumber.Properties).EndInit();
            ((ISupportInitialize)m_tbxClientNumber.Properties).EndInit();
            ((ISupportInitialize)m_pnlFields).EndInit();
            m_pnlFields.ResumeLayout(false);
            ((ISupportInitialize)m_pnlLinkToGroup).EndInit();
            m_pnlLinkToGroup.ResumeLayout(false);
            ((ISupportInitialize)mediaPlayer).EndInit();
            ((ISupportInitialize)m_pnlLinksItems).EndInit();
            m_pnlLinksItems.ResumeLayout(false);
            ((ISupportInitialize)m_bdsLinksItems).EndInit();
            ((ISupportInitialize)m_txtOption.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
