/*
 * Shows one ticket read-only as a column of label/value rows, an optional comment box, assignee
 * and link lists, and a replies list, stacked top to bottom in a scrolling control. The
 * constructor creates the controls, lays out the label column from the label texts, then binds
 * each value editor to a field of the inherited m_bdsEntity. On OnLoaded, an override of the base,
 * the code decides which panels to show from the ticket data and TicketFieldsConfig, binds the
 * child lists and the reply control, and calls UpdateLayout to restack the panels from those
 * Visible flags. OnLanguageChanged fills the tag label texts from field configuration.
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
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Panel;

[Module("Ticket.Modules.Previewer", AllowMultipleInstances = true)]
public class CtrlTicketPreviewer : CtrlTicketPreviewerBase
{
    /// <summary>
    /// Ticket store taken from the server provider once at construction and handed to the base
    /// through the EntityDB override.
    /// </summary>
    private readonly IEntityDB<Ticket, TicketListView> _ticketDb;

    /// <summary>
    /// Container that owns bdsReplies, which is created with it in InitializeComponent, and is
    /// disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private TextEdit txtTicketId;
    private PanelControl m_pnlTicketId;
    private PanelControl m_pnlEmailAddress;
    private PanelControl m_pnlStatus;
    private FlowLayoutPanel flpLinksAndAssignedTo;
    private PanelControl m_pnlLastName;
    private PanelControl m_pnlPhoneNumber;
    private PanelControl m_pnlCategory;
    private PanelControl m_pnlComments;
    private Label label5;
    private MemoEdit txtComment;
    private PanelControl m_pnlBuildInFields;
    private FlowLayoutPanel flpBuildInFields;
    private PanelControl m_pnlLinksAndAssignedTo;
    private PanelControl m_pnlFirstName;
    private PanelControl m_pnlAssignedTo;
    private LabelControl lblTicketIdTag;
    private LabelControl lblFirstNameTag;
    private LabelControl lblLastNameTag;
    private LabelControl lblEmailAddressTag;
    private LabelControl lblPhoneNumberTag;
    private LabelControl lblCategoryTag;
    private LabelControl lblStatusTag;
    private TextEdit txtFirstName;
    private TextEdit txtLastName;
    private TextEdit txtEmailAddress;
    private TextEdit txtPhoneNumber;
    private TextEdit txtCategory;
    private PanelControl m_pnlSubject;
    private TextEdit txtSubject;
    private LabelControl lblSubjectTag;
    private LabelControl lblCaptionReplies;
    private PanelControl m_pnlReplies;
    private BindingSource bdsReplies;
    protected PanelControl m_pnlLinkedTo;
    private CtrlTicketLinkTo ctrlLinkedList;
    private CtrlTicketAssignTo ctrlAssignList;
    private TextEdit txtStatus;
    private CtrlTicketReply ctrlTicketReply;
    private PanelControl m_pnlCompanyName;
    private TextEdit txtCompanyName;
    private LabelControl lblCompanyNameTag;

    public CtrlTicketPreviewer()
    {
        _ticketDb = ServerProvider.Server.TicketDB;

        // InitializeComponent must come first, because SetupLayout reads label positions and sets
        // panel visibility and InitializeBindings attaches to editors that it creates.
        InitializeComponent();
        SetupLayout();
        InitializeBindings();
    }

    private void SetupLayout()
    {
        SuspendLayout();
        // Label text is set before the column is computed, so auto-sized tag labels take their
        // final width from the translated text.
        ChangeUILanguage();
        ResetOptionalFields();
        ResumeLayout();
        PerformLayout();
    }

    /// <summary>
    /// Each editor shows one ticket property through m_bdsEntity with formatting on; Status and
    /// Category bind through dotted paths to the related object's Name.
    /// </summary>
    private void InitializeBindings()
    {
        txtTicketId.DataBindings.Add(nameof(Control.Text), m_bdsEntity, nameof(Ticket.TicketId), true, DataSourceUpdateMode.OnPropertyChanged);
        txtFirstName.DataBindings.Add(nameof(Control.Text), m_bdsEntity, nameof(Ticket.FirstName), true, DataSourceUpdateMode.OnPropertyChanged);
        txtLastName.DataBindings.Add(nameof(Control.Text), m_bdsEntity, nameof(Ticket.LastName), true, DataSourceUpdateMode.OnPropertyChanged);
        txtCompanyName.DataBindings.Add(nameof(Control.Text), m_bdsEntity, nameof(Ticket.CompanyName), true, DataSourceUpdateMode.OnPropertyChanged);
        txtEmailAddress.DataBindings.Add(nameof(Control.Text), m_bdsEntity, nameof(Ticket.EmailAddress), true, DataSourceUpdateMode.OnPropertyChanged);
        txtPhoneNumber.DataBindings.Add(nameof(Control.Text), m_bdsEntity, nameof(Ticket.PhoneNumber), true, DataSourceUpdateMode.OnPropertyChanged);
        txtStatus.DataBindings.Add(nameof(Control.Text), m_bdsEntity, "Status.Name", true, DataSourceUpdateMode.OnPropertyChanged);
        txtCategory.DataBindings.Add(nameof(Control.Text), m_bdsEntity, "Category.Name", true, DataSourceUpdateMode.OnPropertyChanged);
        txtSubject.DataBindings.Add(nameof(Control.Text), m_bdsEntity, nameof(Ticket.Subject), true, DataSourceUpdateMode.OnPropertyChanged);
        txtComment.DataBindings.Add(nameof(Control.Text), m_bdsEntity, nameof(Ticket.Comment), true, DataSourceUpdateMode.OnPropertyChanged);

        // Chaining bdsReplies to m_bdsEntity with DataMember Replies makes it follow the Replies
        // of whichever ticket is current in m_bdsEntity.
        bdsReplies.DataSource = m_bdsEntity;
        bdsReplies.DataMember = nameof(Ticket.Replies);
    }

    protected override IEntityDB<Ticket, TicketListView> EntityDB => _ticketDb;

    protected override string EntityName => ItemName.Ticket;

    protected override string EntityNamePlural => ItemName.TicketPlural;

    protected override void OnLoaded()
    {
        ctrlAssignList.Bind(m_bdsEntity);
        ctrlAssignList.SetReadOnly();
        ctrlAssignList.Caption = TicketFieldsConfig.InstanceOf()
            .AssignedToField.ToString();
        // If Entity is null, the lifted comparison null > 0 is false, so the assignee list counts
        // as empty; the linked check below treats null the same way.
        bool validAssignList = Entity?.Assignees.Count > 0;

        ctrlLinkedList.Bind(m_bdsEntity);
        ctrlLinkedList.SetReadOnly();
        ctrlLinkedList.Caption = TicketFieldsConfig.InstanceOf()
            .LinksField.ToString();
        bool validLinkedList = Entity?.RelatedEntities is not null
            && Entity?.RelatedEntities.Any() == true;

        // A ticket whose Id is the empty Guid hides the id editor; a null Entity gives null !=
        // Guid.Empty, which is true, so the editor stays visible.
        txtTicketId.Visible = Entity?.Id != Guid.Empty;
        // The links section shows only when at least one list has entries and at least one of the
        // two fields is enabled, and each inner panel also needs its own data. Example: two
        // assignees, no links and both fields enabled give a visible section with only the
        // assignee panel.
        if (validAssignList || validLinkedList)
        {
            m_pnlLinksAndAssignedTo.Visible = TicketFieldsConfig.InstanceOf()
                    .LinksField.IsVisible
                || TicketFieldsConfig.InstanceOf()
                    .AssignedToField.IsVisible;
            m_pnlAssignedTo.Visible = validAssignList && TicketFieldsConfig.InstanceOf()
                .AssignedToField.IsVisible;
            m_pnlLinkedTo.Visible = validLinkedList && TicketFieldsConfig.InstanceOf()
                .LinksField.IsVisible;
        }
        else
        {
            m_pnlLinksAndAssignedTo.Visible = false;
        }

        // The comment box depends only on the ticket having non-whitespace comment text, not on
        // configuration.
        m_pnlComments.Visible = !string.IsNullOrWhiteSpace(Entity?.Comment);
        // These re-apply the config-driven visibility that ResetOptionalFields set at
        // construction; unlike there, the ticket id, subject and replies panels are switched here
        // too.
        m_pnlTicketId.Visible = TicketFieldsConfig.InstanceOf().TicketIdField.IsVisible;
        m_pnlFirstName.Visible = TicketFieldsConfig.InstanceOf().FirstNameField.IsVisible;
        m_pnlLastName.Visible = TicketFieldsConfig.InstanceOf().LastNameField.IsVisible;
        m_pnlCompanyName.Visible = TicketFieldsConfig.InstanceOf().CompanyNameField.IsVisible;
        m_pnlEmailAddress.Visible = TicketFieldsConfig.InstanceOf().EmailAddressField.IsVisible;
        m_pnlPhoneNumber.Visible = TicketFieldsConfig.InstanceOf().PhoneNumberField.IsVisible;
        m_pnlStatus.Visible = TicketFieldsConfig.InstanceOf().StatusField.IsVisible;
        m_pnlCategory.Visible = TicketFieldsConfig.InstanceOf().CategoryField.IsVisible;
        m_pnlSubject.Visible = TicketFieldsConfig.InstanceOf().SubjectField.IsVisible;
        m_pnlReplies.Visible = TicketFieldsConfig.InstanceOf().RepliesField.IsVisible;

        // The reply control gets a view model built from the ticket plus the global status and
        // category lists.
        ctrlTicketReply.Bind(new TicketViewModel(Entity,
            TicketGlobal.TicketStatuses,
            TicketGlobal.TicketCategories));

        // Must run after every visibility choice above, since it sizes and stacks panels from the
        // Visible flags.
        UpdateLayout();
    }

    /// <summary>
    /// Finds the x position where the value editors start from the right edges of the visible tag
    /// labels, clamps it, and lines all editors up there. It also sets config-only visibility for
    /// the optional rows and the links section.
    /// </summary>
    private void ResetOptionalFields()
    {
        // Lower bound: with short labels the editors still start at 100 + 6 = 106.
        int fixedWidth = 100;

        #region <--- Calculate max label width --->

        // The ticket id label is always counted, even when configuration hides its row; the
        // subject label takes no part in this maximum.
        fixedWidth = Math.Max(fixedWidth, lblTicketIdTag.Right);

        m_pnlFirstName.Visible = TicketFieldsConfig.InstanceOf().FirstNameField.IsVisible;
        if (m_pnlFirstName.Visible)
        {
            fixedWidth = Math.Max(fixedWidth, lblFirstNameTag.Right);
        }

        m_pnlLastName.Visible = TicketFieldsConfig.InstanceOf().LastNameField.IsVisible;
        if (m_pnlLastName.Visible)
        {
            fixedWidth = Math.Max(fixedWidth, lblLastNameTag.Right);
        }

        m_pnlCompanyName.Visible = TicketFieldsConfig.InstanceOf().CompanyNameField.IsVisible;
        if (m_pnlCompanyName.Visible)
        {
            fixedWidth = Math.Max(fixedWidth, lblCompanyNameTag.Right);
        }

        m_pnlEmailAddress.Visible = TicketFieldsConfig.InstanceOf().EmailAddressField.IsVisible;
        if (m_pnlEmailAddress.Visible)
        {
            fixedWidth = Math.Max(fixedWidth, lblEmailAddressTag.Right);
        }

        m_pnlPhoneNumber.Visible = TicketFieldsConfig.InstanceOf().PhoneNumberField.IsVisible;
        if (m_pnlPhoneNumber.Visible)
        {
            fixedWidth = Math.Max(fixedWidth, lblPhoneNumberTag.Right);
        }

        m_pnlCategory.Visible = TicketFieldsConfig.InstanceOf().CategoryField.IsVisible;
        if (m_pnlCategory.Visible)
        {
            fixedWidth = Math.Max(fixedWidth,
                lblCategoryTag.Right);
        }

        m_pnlStatus.Visible = TicketFieldsConfig.InstanceOf().StatusField.IsVisible;
        if (m_pnlStatus.Visible)
        {
            fixedWidth = Math.Max(fixedWidth, lblStatusTag.Right);
        }

        #endregion

        // Long translated labels are clamped. Example: a label ending at 270 gives fixedWidth 250,
        // and every tag label is fixed to 250 - 9 = 241 pixels, since lblSubjectTag sits at x 9;
        // the AutoEllipsis set by SetupTagLabel ends the cut text with an ellipsis.
        if (fixedWidth > 250)
        {
            fixedWidth = 250;

            // Switching auto-size off lets the explicit width below hold instead of following the
            // text length.
            lblTicketIdTag.AutoSizeMode = lblFirstNameTag.AutoSizeMode = lblLastNameTag.AutoSizeMode =
                lblCompanyNameTag.AutoSizeMode =
                lblEmailAddressTag.AutoSizeMode = lblPhoneNumberTag.AutoSizeMode =
                lblCategoryTag.AutoSizeMode = lblStatusTag.AutoSizeMode = lblSubjectTag.AutoSizeMode = LabelAutoSizeMode.None;

            lblTicketIdTag.Width = lblFirstNameTag.Width = lblLastNameTag.Width =
                lblCompanyNameTag.Width =
                lblEmailAddressTag.Width = lblPhoneNumberTag.Width =
                lblCategoryTag.Width = lblStatusTag.Width = lblSubjectTag.Width =  fixedWidth - lblSubjectTag.Left;
        }

        #region <--- Calculate position of label and textbox --->

        // Six-pixel gap between the label column and the editors.
        fixedWidth += 6;

        txtTicketId.Left = txtFirstName.Left = txtLastName.Left =
            txtCompanyName.Left = txtEmailAddress.Left =
            txtPhoneNumber.Left = txtCategory.Left = txtStatus.Left = txtSubject.Left = fixedWidth;

        // Editors fill the rest of the row minus a 6-pixel right margin. Example: labels ending at
        // 101 give left 107 and, in a 500-pixel row, width 500 - 107 - 6 = 387.
        txtTicketId.Width = txtFirstName.Width = txtLastName.Width =
            txtCompanyName.Width = txtEmailAddress.Width =
            txtPhoneNumber.Width =
            txtCategory.Width = txtStatus.Width = txtSubject.Width = m_pnlTicketId.Width - fixedWidth - 6;

        // Until a ticket is loaded, the links section follows configuration alone; OnLoaded later
        // also requires list data.
        if (TicketFieldsConfig.InstanceOf().LinksField.IsVisible || TicketFieldsConfig.InstanceOf().AssignedToField.IsVisible)
        {
            m_pnlLinksAndAssignedTo.Visible = true;
            m_pnlLinkedTo.Visible = TicketFieldsConfig.InstanceOf().LinksField.IsVisible;
            m_pnlAssignedTo.Visible = TicketFieldsConfig.InstanceOf().AssignedToField.IsVisible;
        }
        else
        {
            m_pnlLinksAndAssignedTo.Visible = false;
        }

        #endregion
    }

    /// <summary>
    /// Sizes the field block to its visible rows and stacks the comment, links and replies panels
    /// below it with 6-pixel gaps. It only reads Visible flags, so it must run after any visibility
    /// change.
    /// </summary>
    private void UpdateLayout()
    {
        // Each field panel is 25 high with a 1-pixel margin above and below, so the flow layout
        // spends 27 per row. lastY starts at one row for the ticket id line whether or not that
        // line is shown.
        int rowHeight = 27, lastY = rowHeight;

        if (m_pnlFirstName.Visible)
        {
            lastY += rowHeight;
        }

        if (m_pnlLastName.Visible)
        {
            lastY += rowHeight;
        }

        if (m_pnlCompanyName.Visible)
        {
            lastY += rowHeight;
        }

        if (m_pnlEmailAddress.Visible)
        {
            lastY += rowHeight;
        }

        if (m_pnlPhoneNumber.Visible)
        {
            lastY += rowHeight;
        }

        if (m_pnlStatus.Visible)
        {
            lastY += rowHeight;
        }

        if (m_pnlCategory.Visible)
        {
            lastY += rowHeight;
        }

        if (m_pnlSubject.Visible)
        {
            lastY += rowHeight;
        }

        // Example: first name, last name and subject visible give 27 + 3 × 27 = 108, so the block
        // is 111 high.
        m_pnlBuildInFields.Height = lastY + 3;

        // From here on, lastY is a y coordinate in this control: the top of the next panel.
        lastY = m_pnlBuildInFields.Top + m_pnlBuildInFields.Height + 6;

        if (m_pnlComments.Visible)
        {
            m_pnlComments.Top = lastY;
            lastY = m_pnlComments.Top + m_pnlComments.Height + 6;
        }

        if (m_pnlLinksAndAssignedTo.Visible)
        {
            m_pnlLinksAndAssignedTo.Top = lastY;
            lastY = m_pnlLinksAndAssignedTo.Top + m_pnlLinksAndAssignedTo.Height + 6;
        }

        m_pnlReplies.Top = lastY;
        // Replies take the remaining height down to 10 pixels above the bottom, but never less
        // than 134. Example: control height 675 and top 400 give 265; a top of 600 gives 134, and
        // AutoScroll reaches the overflow.
        m_pnlReplies.Height = Math.Max(134, Size.Height - m_pnlReplies.Top - 10);
    }

    /// <summary>
    /// Tag texts come from each field's configuration through ConfigUtils.GetLabelText, and only
    /// the comments caption uses a fixed language key. Nothing here recomputes the label column
    /// that ResetOptionalFields measured from these texts.
    /// </summary>
    protected override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        lblTicketIdTag.Text = ConfigUtils.GetLabelText(TicketFieldsConfig.InstanceOf().TicketIdField);
        lblSubjectTag.Text = ConfigUtils.GetLabelText(TicketFieldsConfig.InstanceOf().SubjectField);
        lblFirstNameTag.Text = ConfigUtils.GetLabelText(TicketFieldsConfig.InstanceOf().FirstNameField);
        lblLastNameTag.Text = ConfigUtils.GetLabelText(TicketFieldsConfig.InstanceOf().LastNameField);
        lblCompanyNameTag.Text = ConfigUtils.GetLabelText(TicketFieldsConfig.InstanceOf().CompanyNameField);
        lblEmailAddressTag.Text = ConfigUtils.GetLabelText(TicketFieldsConfig.InstanceOf().EmailAddressField);
        lblPhoneNumberTag.Text = ConfigUtils.GetLabelText(TicketFieldsConfig.InstanceOf().PhoneNumberField);
        lblCategoryTag.Text = ConfigUtils.GetLabelText(TicketFieldsConfig.InstanceOf().CategoryField);
        lblStatusTag.Text = ConfigUtils.GetLabelText(TicketFieldsConfig.InstanceOf().StatusField);
        label5.Text = LanguageService.GetString("$$Label_CaptionAssignedAndLinkedList");
        // The replies caption reuses its text as the tooltip.
        lblCaptionReplies.Text = lblCaptionReplies.ToolTip = ConfigUtils.GetLabelText(TicketFieldsConfig.InstanceOf().RepliesField);
    }

    /// <summary>
    /// Disposes the component container, which holds bdsReplies, before the base disposal runs.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Returns a new bold 8.25-point font in the system default family on each call, so each tag
    /// label holds its own Font instance.
    /// </summary>
    private static Font CreateTagFont()
    {
        return new Font(SystemFonts.DefaultFont.FontFamily, 8.25f, FontStyle.Bold);
    }

    /// <summary>
    /// Turns an editor into a flat, borderless, read-only display field on a white background that
    /// cannot take focus; dateTimeFormat only switches the display format type to DateTime.
    /// </summary>
    private static void SetupValueEditor(TextEdit editor, string name, Point location, bool dateTimeFormat)
    {
        editor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        editor.Location = location;
        editor.Margin = new Padding(5);
        editor.Name = name;
        editor.Properties.AllowFocused = false;
        editor.Properties.Appearance.BackColor = Color.White;
        editor.Properties.Appearance.Options.UseBackColor = true;
        editor.Properties.BorderStyle = BorderStyles.NoBorder;
        if (dateTimeFormat)
        {
            editor.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        }

        editor.Properties.LookAndFeel.Style = LookAndFeelStyle.Flat;
        editor.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
        editor.Properties.ReadOnly = true;
        editor.Size = new Size(386, 18);
        editor.TabIndex = 1;
    }

    /// <summary>
    /// Styles a caption label bold in dark grey. limitWidth caps it at 250 pixels, the same bound
    /// that ResetOptionalFields clamps the label column to.
    /// </summary>
    private static void SetupTagLabel(LabelControl label, string name, Point location, Size size, bool limitWidth, bool autoEllipsis)
    {
        label.Appearance.Font = CreateTagFont();
        label.Appearance.ForeColor = SystemColors.ControlDarkDark;
        label.Appearance.Options.UseFont = true;
        label.Appearance.Options.UseForeColor = true;
        if (autoEllipsis)
        {
            label.AutoEllipsis = true;
        }

        label.Location = location;
        if (limitWidth)
        {
            label.MaximumSize = new Size(250, 0);
        }

        label.Name = name;
        label.Size = size;
        label.TabIndex = 0;
    }

    /// <summary>
    /// Places an editor and its label in a borderless 500 × 25 row panel. Once the panel sits in
    /// flpBuildInFields, the flow order decides its position rather than top.
    /// </summary>
    private static void SetupFieldPanel(PanelControl panel, TextEdit editor, LabelControl label, string name, int top, int tabIndex)
    {
        panel.BorderStyle = BorderStyles.NoBorder;
        panel.Controls.Add(editor);
        panel.Controls.Add(label);
        panel.Location = new Point(1, top);
        panel.Margin = new Padding(1);
        panel.Name = name;
        panel.Size = new Size(500, 25);
        panel.TabIndex = tabIndex;
    }

    /// <summary>
    /// Gives a panel an explicit white background.
    /// </summary>
    private static void SetupWhiteSection(PanelControl panel)
    {
        panel.Appearance.BackColor = Color.White;
        panel.Appearance.Options.UseBackColor = true;
    }

    /// <summary>
    /// Creates and arranges all child controls between matching BeginInit/SuspendLayout and
    /// EndInit/ResumeLayout calls. The order in which field panels are added to flpBuildInFields
    /// sets the row order: ticket id, first name, last name, company, email, phone, category,
    /// status, subject. bdsReplies is created with the components container, so it is disposed
    /// along with it.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        txtTicketId = new TextEdit();
        m_pnlTicketId = new PanelControl();
        lblTicketIdTag = new LabelControl();
        m_pnlEmailAddress = new PanelControl();
        txtEmailAddress = new TextEdit();
        lblEmailAddressTag = new LabelControl();
        m_pnlCompanyName = new PanelControl();
        txtCompanyName = new TextEdit();
        lblCompanyNameTag = new LabelControl();
        m_pnlLastName = new PanelControl();
        txtLastName = new TextEdit();
        lblLastNameTag = new LabelControl();
        m_pnlPhoneNumber = new PanelControl();
        txtPhoneNumber = new TextEdit();
        lblPhoneNumberTag = new LabelControl();
        m_pnlStatus = new PanelControl();
        txtStatus = new TextEdit();
        lblStatusTag = new LabelControl();
        m_pnlCategory = new PanelControl();
        txtCategory = new TextEdit();
        lblCategoryTag = new LabelControl();
        flpLinksAndAssignedTo = new FlowLayoutPanel();
        m_pnlAssignedTo = new PanelControl();
        ctrlAssignList = new CtrlTicketAssignTo();
        m_pnlLinkedTo = new PanelControl();
        ctrlLinkedList = new CtrlTicketLinkTo();
        m_pnlComments = new PanelControl();
        label5 = new Label();
        txtComment = new MemoEdit();
        m_pnlBuildInFields = new PanelControl();
        flpBuildInFields = new FlowLayoutPanel();
        m_pnlFirstName = new PanelControl();
        txtFirstName = new TextEdit();
        lblFirstNameTag = new LabelControl();
        m_pnlSubject = new PanelControl();
        txtSubject = new TextEdit();
        lblSubjectTag = new LabelControl();
        m_pnlLinksAndAssignedTo = new PanelControl();
        lblCaptionReplies = new LabelControl();
        m_pnlReplies = new PanelControl();
        ctrlTicketReply = new CtrlTicketReply();
        bdsReplies = new BindingSource(components);
        ((ISupportInitialize)m_bdsEntity).BeginInit();
        ((ISupportInitialize)txtTicketId.Properties).BeginInit();
        ((ISupportInitialize)m_pnlTicketId).BeginInit();
        m_pnlTicketId.SuspendLayout();
        ((ISupportInitialize)m_pnlEmailAddress).BeginInit();
        m_pnlEmailAddress.SuspendLayout();
        ((ISupportInitialize)txtEmailAddress.Properties).BeginInit();
        ((ISupportInitialize)m_pnlCompanyName).BeginInit();
        m_pnlCompanyName.SuspendLayout();
        ((ISupportInitialize)txtCompanyName.Properties).BeginInit();
        ((ISupportInitialize)m_pnlLastName).BeginInit();
        m_pnlLastName.SuspendLayout();
        ((ISupportInitialize)txtLastName.Properties).BeginInit();
        ((ISupportInitialize)m_pnlPhoneNumber).BeginInit();
        m_pnlPhoneNumber.SuspendLayout();
        ((ISupportInitialize)txtPhoneNumber.Properties).BeginInit();
        ((ISupportInitialize)m_pnlStatus).BeginInit();
        m_pnlStatus.SuspendLayout();
        ((ISupportInitialize)txtStatus.Properties).BeginInit();
        ((ISupportInitialize)m_pnlCategory).BeginInit();
        m_pnlCategory.SuspendLayout();
        ((ISupportInitialize)txtCategory.Properties).BeginInit();
        flpLinksAndAssignedTo.SuspendLayout();
        ((ISupportInitialize)m_pnlAssignedTo).BeginInit();
        m_pnlAssignedTo.SuspendLayout();
        ((ISupportInitialize)m_pnlLinkedTo).BeginInit();
        m_pnlLinkedTo.SuspendLayout();
        ((ISupportInitialize)m_pnlComments).BeginInit();
        m_pnlComments.SuspendLayout();
        ((ISupportInitialize)txtComment.Properties).BeginInit();
        ((ISupportInitialize)m_pnlBuildInFields).BeginInit();
        m_pnlBuildInFields.SuspendLayout();
        flpBuildInFields.SuspendLayout();
        ((ISupportInitialize)m_pnlFirstName).BeginInit();
        m_pnlFirstName.SuspendLayout();
        ((ISupportInitialize)txtFirstName.Properties).BeginInit();
        ((ISupportInitialize)m_pnlSubject).BeginInit();
        m_pnlSubject.SuspendLayout();
        ((ISupportInitialize)txtSubject.Properties).BeginInit();
        ((ISupportInitialize)m_pnlLinksAndAssignedTo).BeginInit();
        m_pnlLinksAndAssignedTo.SuspendLayout();
        ((ISupportInitialize)m_pnlReplies).BeginInit();
        m_pnlReplies.SuspendLayout();
        ((ISupportInitialize)bdsReplies).BeginInit();
        SuspendLayout();

        SetupValueEditor(txtTicketId, nameof(txtTicketId), new Point(109, 4), false);
        SetupFieldPanel(m_pnlTicketId, txtTicketId, lblTicketIdTag, nameof(m_pnlTicketId), 1, 0);
        SetupTagLabel(lblTicketIdTag, nameof(lblTicketIdTag), new Point(10, 6), new Size(53, 13), true, true);

        SetupFieldPanel(m_pnlEmailAddress, txtEmailAddress, lblEmailAddressTag, nameof(m_pnlEmailAddress), 109, 4);
        SetupValueEditor(txtEmailAddress, nameof(txtEmailAddress), new Point(109, 4), false);
        SetupTagLabel(lblEmailAddressTag, nameof(lblEmailAddressTag), new Point(10, 6), new Size(82, 13), true, true);

        SetupFieldPanel(m_pnlCompanyName, txtCompanyName, lblCompanyNameTag, nameof(m_pnlCompanyName), 82, 3);
        SetupValueEditor(txtCompanyName, nameof(txtCompanyName), new Point(109, 4), true);
        SetupTagLabel(lblCompanyNameTag, nameof(lblCompanyNameTag), new Point(10, 6), new Size(91, 13), true, true);

        SetupFieldPanel(m_pnlLastName, txtLastName, lblLastNameTag, nameof(m_pnlLastName), 55, 2);
        SetupValueEditor(txtLastName, nameof(txtLastName), new Point(109, 4), true);
        SetupTagLabel(lblLastNameTag, nameof(lblLastNameTag), new Point(10, 6), new Size(62, 13), true, true);

        SetupFieldPanel(m_pnlPhoneNumber, txtPhoneNumber, lblPhoneNumberTag, nameof(m_pnlPhoneNumber), 136, 5);
        SetupValueEditor(txtPhoneNumber, nameof(txtPhoneNumber), new Point(109, 5), false);
        SetupTagLabel(lblPhoneNumberTag, nameof(lblPhoneNumberTag), new Point(10, 6), new Size(85, 13), true, true);

        SetupFieldPanel(m_pnlStatus, txtStatus, lblStatusTag, nameof(m_pnlStatus), 190, 7);
        SetupValueEditor(txtStatus, nameof(txtStatus), new Point(109, 4), false);
        SetupTagLabel(lblStatusTag, nameof(lblStatusTag), new Point(10, 6), new Size(40, 13), true, true);

        SetupFieldPanel(m_pnlCategory, txtCategory, lblCategoryTag, nameof(m_pnlCategory), 163, 6);
        SetupValueEditor(txtCategory, nameof(txtCategory), new Point(109, 5), false);
        SetupTagLabel(lblCategoryTag, nameof(lblCategoryTag), new Point(10, 6), new Size(55, 13), true, true);

        flpLinksAndAssignedTo.Controls.Add(m_pnlAssignedTo);
        flpLinksAndAssignedTo.Controls.Add(m_pnlLinkedTo);
        flpLinksAndAssignedTo.Dock = DockStyle.Fill;
        flpLinksAndAssignedTo.Location = new Point(2, 2);
        flpLinksAndAssignedTo.Name = nameof(flpLinksAndAssignedTo);
        flpLinksAndAssignedTo.Size = new Size(584, 109);
        flpLinksAndAssignedTo.TabIndex = 0;

        SetupWhiteSection(m_pnlAssignedTo);
        m_pnlAssignedTo.BorderStyle = BorderStyles.NoBorder;
        m_pnlAssignedTo.Controls.Add(ctrlAssignList);
        m_pnlAssignedTo.Location = new Point(3, 3);
        m_pnlAssignedTo.Name = nameof(m_pnlAssignedTo);
        m_pnlAssignedTo.Size = new Size(247, 100);
        m_pnlAssignedTo.TabIndex = 68;

        ctrlAssignList.Dock = DockStyle.Fill;
        ctrlAssignList.Location = new Point(0, 0);
        ctrlAssignList.Name = nameof(ctrlAssignList);
        ctrlAssignList.Size = new Size(247, 100);
        ctrlAssignList.TabIndex = 0;

        SetupWhiteSection(m_pnlLinkedTo);
        m_pnlLinkedTo.BorderStyle = BorderStyles.NoBorder;
        m_pnlLinkedTo.Controls.Add(ctrlLinkedList);
        m_pnlLinkedTo.Location = new Point(256, 3);
        m_pnlLinkedTo.Name = nameof(m_pnlLinkedTo);
        m_pnlLinkedTo.Size = new Size(247, 100);
        m_pnlLinkedTo.TabIndex = 108;

        ctrlLinkedList.Dock = DockStyle.Fill;
        ctrlLinkedList.Location = new Point(0, 0);
        ctrlLinkedList.Name = nameof(ctrlLinkedList);
        ctrlLinkedList.Size = new Size(247, 100);
        ctrlLinkedList.TabIndex = 0;

        m_pnlComments.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        m_pnlComments.Controls.Add(label5);
        m_pnlComments.Controls.Add(txtComment);
        m_pnlComments.Location = new Point(9, 265);
        m_pnlComments.LookAndFeel.UseDefaultLookAndFeel = false;
        m_pnlComments.MinimumSize = new Size(0, 70);
        m_pnlComments.Name = nameof(m_pnlComments);
        m_pnlComments.Size = new Size(586, 108);
        m_pnlComments.TabIndex = 0;

        label5.AutoSize = true;
        label5.Font = CreateTagFont();
        label5.ForeColor = SystemColors.ControlDarkDark;
        label5.Location = new Point(7, 7);
        label5.Margin = new Padding(5);
        label5.Name = nameof(label5);
        label5.Size = new Size(71, 13);
        label5.TabIndex = 0;
        label5.TextAlign = ContentAlignment.MiddleLeft;

        txtComment.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        txtComment.EditValue = "";
        txtComment.Location = new Point(92, 7);
        txtComment.Name = nameof(txtComment);
        txtComment.Properties.Appearance.BackColor = Color.White;
        txtComment.Properties.Appearance.Options.UseBackColor = true;
        txtComment.Properties.BorderStyle = BorderStyles.NoBorder;
        txtComment.Properties.ReadOnly = true;
        txtComment.Size = new Size(489, 98);
        txtComment.TabIndex = 1;

        m_pnlBuildInFields.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        m_pnlBuildInFields.Controls.Add(flpBuildInFields);
        m_pnlBuildInFields.Location = new Point(7, 8);
        m_pnlBuildInFields.LookAndFeel.UseDefaultLookAndFeel = false;
        m_pnlBuildInFields.MinimumSize = new Size(20, 20);
        m_pnlBuildInFields.Name = nameof(m_pnlBuildInFields);
        m_pnlBuildInFields.Size = new Size(588, 253);
        m_pnlBuildInFields.TabIndex = 0;

        flpBuildInFields.BackColor = Color.White;
        flpBuildInFields.Controls.Add(m_pnlTicketId);
        flpBuildInFields.Controls.Add(m_pnlFirstName);
        flpBuildInFields.Controls.Add(m_pnlLastName);
        flpBuildInFields.Controls.Add(m_pnlCompanyName);
        flpBuildInFields.Controls.Add(m_pnlEmailAddress);
        flpBuildInFields.Controls.Add(m_pnlPhoneNumber);
        flpBuildInFields.Controls.Add(m_pnlCategory);
        flpBuildInFields.Controls.Add(m_pnlStatus);
        flpBuildInFields.Controls.Add(m_pnlSubject);
        flpBuildInFields.Dock = DockStyle.Fill;
        flpBuildInFields.Location = new Point(2, 2);
        flpBuildInFields.MaximumSize = new Size(700, 0);
        flpBuildInFields.MinimumSize = new Size(550, 0);
        flpBuildInFields.Name = nameof(flpBuildInFields);
        flpBuildInFields.Size = new Size(584, 249);
        flpBuildInFields.TabIndex = 0;

        SetupFieldPanel(m_pnlFirstName, txtFirstName, lblFirstNameTag, nameof(m_pnlFirstName), 28, 1);
        SetupValueEditor(txtFirstName, nameof(txtFirstName), new Point(109, 4), true);
        SetupTagLabel(lblFirstNameTag, nameof(lblFirstNameTag), new Point(10, 6), new Size(63, 13), true, true);

        SetupFieldPanel(m_pnlSubject, txtSubject, lblSubjectTag, nameof(m_pnlSubject), 217, 8);
        SetupValueEditor(txtSubject, nameof(txtSubject), new Point(109, 4), false);
        SetupTagLabel(lblSubjectTag, nameof(lblSubjectTag), new Point(9, 6), new Size(46, 13), false, true);

        m_pnlLinksAndAssignedTo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        SetupWhiteSection(m_pnlLinksAndAssignedTo);
        m_pnlLinksAndAssignedTo.Controls.Add(flpLinksAndAssignedTo);
        m_pnlLinksAndAssignedTo.Location = new Point(7, 374);
        m_pnlLinksAndAssignedTo.LookAndFeel.UseDefaultLookAndFeel = false;
        m_pnlLinksAndAssignedTo.Name = nameof(m_pnlLinksAndAssignedTo);
        m_pnlLinksAndAssignedTo.Size = new Size(588, 113);
        m_pnlLinksAndAssignedTo.TabIndex = 1;

        SetupTagLabel(lblCaptionReplies, nameof(lblCaptionReplies), new Point(12, 8), new Size(44, 13), false, false);

        m_pnlReplies.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        SetupWhiteSection(m_pnlReplies);
        m_pnlReplies.Controls.Add(ctrlTicketReply);
        m_pnlReplies.Controls.Add(lblCaptionReplies);
        m_pnlReplies.Location = new Point(9, 493);
        m_pnlReplies.LookAndFeel.UseDefaultLookAndFeel = false;
        m_pnlReplies.Name = nameof(m_pnlReplies);
        m_pnlReplies.Size = new Size(588, 173);
        m_pnlReplies.TabIndex = 2;

        ctrlTicketReply.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        ctrlTicketReply.Location = new Point(4, 27);
        ctrlTicketReply.Name = nameof(ctrlTicketReply);
        ctrlTicketReply.Size = new Size(579, 141);
        ctrlTicketReply.TabIndex = 1;

        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScroll = true;
        AutoScrollMinSize = new Size(527, 0);
        Controls.Add(m_pnlReplies);
        Controls.Add(m_pnlBuildInFields);
        Controls.Add(m_pnlComments);
        Controls.Add(m_pnlLinksAndAssignedTo);
        Name = nameof(CtrlTicketPreviewer);
        Size = new Size(606, 675);

        ((ISupportInitialize)m_bdsEntity).EndInit();
        ((ISupportInitialize)txtTicketId.Properties).EndInit();
        ((ISupportInitialize)m_pnlTicketId).EndInit();
        m_pnlTicketId.ResumeLayout(false);
        m_pnlTicketId.PerformLayout();
        ((ISupportInitialize)m_pnlEmailAddress).EndInit();
        m_pnlEmailAddress.ResumeLayout(false);
        m_pnlEmailAddress.PerformLayout();
        ((ISupportInitialize)txtEmailAddress.Properties).EndInit();
        ((ISupportInitialize)m_pnlCompanyName).EndInit();
        m_pnlCompanyName.ResumeLayout(false);
        m_pnlCompanyName.PerformLayout();
        ((ISupportInitialize)txtCompanyName.Properties).EndInit();
        ((ISupportInitialize)m_pnlLastName).EndInit();
        m_pnlLastName.ResumeLayout(false);
        m_pnlLastName.PerformLayout();
        ((ISupportInitialize)txtLastName.Properties).EndInit();
        ((ISupportInitialize)m_pnlPhoneNumber).EndInit();
        m_pnlPhoneNumber.ResumeLayout(false);
        m_pnlPhoneNumber.PerformLayout();
        ((ISupportInitialize)txtPhoneNumber.Properties).EndInit();
        ((ISupportInitialize)m_pnlStatus).EndInit();
        m_pnlStatus.ResumeLayout(false);
        m_pnlStatus.PerformLayout();
        ((ISupportInitialize)txtStatus.Properties).EndInit();
        ((ISupportInitialize)m_pnlCategory).EndInit();
        m_pnlCategory.ResumeLayout(false);
        m_pnlCategory.PerformLayout();
        ((ISupportInitialize)txtCategory.Properties).EndInit();
        flpLinksAndAssignedTo.ResumeLayout(false);
        ((ISupportInitialize)m_pnlAssignedTo).EndInit();
        m_pnlAssignedTo.ResumeLayout(false);
        ((ISupportInitialize)m_pnlLinkedTo).EndInit();
        m_pnlLinkedTo.ResumeLayout(false);
        ((ISupportInitialize)m_pnlComments).EndInit();
        m_pnlComments.ResumeLayout(false);
        m_pnlComments.PerformLayout();
        ((ISupportInitialize)txtComment.Properties).EndInit();
        ((ISupportInitialize)m_pnlBuildInFields).EndInit();
        m_pnlBuildInFields.ResumeLayout(false);
        flpBuildInFields.ResumeLayout(false);
        ((ISupportInitialize)m_pnlFirstName).EndInit();
        m_pnlFirstName.ResumeLayout(false);
        m_pnlFirstName.PerformLayout();
        ((ISupportInitialize)txtFirstName.Properties).EndInit();
        ((ISupportInitialize)m_pnlSubject).EndInit();
        m_pnlSubject.ResumeLayout(false);
        m_pnlSubject.PerformLayout();
        ((ISupportInitialize)txtSubject.Properties).EndInit();
        ((ISupportInitialize)m_pnlLinksAndAssignedTo).EndInit();
        m_pnlLinksAndAssignedTo.ResumeLayout(false);
        ((ISupportInitialize)m_pnlReplies).EndInit();
        m_pnlReplies.ResumeLayout(false);
        m_pnlReplies.PerformLayout();
        ((ISupportInitialize)bdsReplies).EndInit();
        ResumeLayout(false);
    }
}
