/*
 * Shows one note read-only: number, subject, archive date and HTML body are bound to the inherited
 * entity binding source, and a second binding source follows the note's related items. The
 * constructor must run InitializeComponent first, because the later steps bind to and subscribe on
 * the controls it creates. Once a note loads, the linked-items panel is shown only when its
 * feature is on and the note has items. The panels are restacked vertically on load and on every
 * resize.
 */
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PELDEBEX.Client.Panel
{
    [Module("Note.Modules.Previewer", AllowMultipleInstances = true)]
    public class CtrlNotePreviewer : CtrlNotePreviewerBase
    {
        #region Fields

        private IContainer components;
        private LabelControl lbNoNote;
        private TextEdit txtNoteNumber;
        private FlowLayoutPanel m_pnlChangeLog;
        private LabelControl lbArchiveOn;
        private LabelControl lbTitle;
        private TableLayoutPanel m_pnlCurrentEntity;
        private PELDEBEX.Library.FormLibrary.SimpleEditor htmEditor;
        private PopupControlContainer popupControlContainer1;
        private PopupControlContainer popupControlContainer2;
        private PanelControl m_pnlDynamicSize;
        private TextEdit txtTitle;
        private TextEdit txtArchiveOn;
        private BindingSource m_bdsLinkedItem;
        private PanelControl m_pnlLinksItems;
        private CtrlLinkedItem m_ctrlLinkedItem;

        #endregion

        #region Constructors

        public CtrlNotePreviewer()
        {
            InitializeComponent();
            InitializeUI();
            BindEvents();
            RegisterObservers();
        }

        private void InitializeUI()
        {
            SuspendLayout();
            ChangeUILanguage();
            ResumeLayout();
            PerformLayout();
        }

        private void BindEvents()
        {
            txtNoteNumber.DataBindings.Add("EditValue", m_bdsEntity, "Number", true,
                DataSourceUpdateMode.OnPropertyChanged);
            txtTitle.DataBindings.Add("EditValue", m_bdsEntity, "Subject", true,
                DataSourceUpdateMode.OnPropertyChanged);
            txtArchiveOn.DataBindings.Add("EditValue", m_bdsEntity, "ArchiveOn", true,
                DataSourceUpdateMode.OnPropertyChanged);
            // The archive date is formatted through SwitchToLocalTime for display; index 0 is the
            // binding added just above, the only one on this editor.
            txtArchiveOn.DataBindings[0].Format += new ConvertEventHandler(PELDEBEX.Library.FormLibrary.BindingUtils.SwitchToLocalTime);
            htmEditor.DataBindings.Add("Html", m_bdsEntity, "NewHtml");
            // Chaining to m_bdsEntity with the RelatedItems member makes this source follow the
            // related items of whichever note is current.
            m_bdsLinkedItem.DataSource = m_bdsEntity;
            m_bdsLinkedItem.DataMember = "RelatedItems";
        }

        private void RegisterObservers()
        {
            SizeChanged += CtrlNotePreviewer_SizeChanged;
        }

        #endregion

        /// <summary>
        /// A null entity is passed through unchanged; when notes are editable, OriginalHtml is set
        /// to the loaded NewHtml so both start equal.
        /// </summary>
        protected override Note GetEntity(Guid id)
        {
            var entity = base.GetEntity(id);
            if (entity == null)
                return null;
            if (NoteGlobal.NoteSettings.Editable)
            {
                entity.OriginalHtml = entity.NewHtml;
            }
            return entity;
        }

        protected override PELDEBEX.Client.Access.Proxy.IEntityDB<PELDEBEX.ServerCluster.Module.Note, PELDEBEX.ServerCluster.Module.NoteListView> EntityDB
        {
            get { return ServerProvider.Server.NoteDB; }
        }

        protected override string EntityName
        {
            get { return ItemName.Note; }
        }

        protected override string EntityNamePlural
        {
            get { return ItemName.NotePlural; }
        }

        #region Protected Overrides

        protected override void OnLoaded()
        {
            // The && stops before RelatedItems is read when the feature is disabled; the
            // visibility set here also picks the branch AdjustLayout takes.
            var loadRelatedItem = Global.Global.IsEnabled(ClientFeatureType.RelatedItems) && Entity.RelatedItems.Any();
            m_pnlLinksItems.Visible = loadRelatedItem;
            if (loadRelatedItem)
            {
                m_ctrlLinkedItem.Bind(m_bdsLinkedItem);
                m_ctrlLinkedItem.OwnerItem = new OwnerItem(ItemType.Note, Entity.OwnerId);
                m_ctrlLinkedItem.Entity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.Note, Entity.Id);
            }
            AdjustLayout();
        }
        /// <summary>
        /// Stacks header, body panel, change log and, if visible, links panel from top to bottom,
        /// giving the body whatever height is left.
        /// </summary>
        private void AdjustLayout()
        {
            var top = m_pnlCurrentEntity.Top;
            m_pnlCurrentEntity.Top = top;
            top += m_pnlCurrentEntity.Height;
            m_pnlDynamicSize.Top = top;
            if (m_pnlLinksItems.Visible)
            {
                // Links panel height is 30% of the room below the header, clamped to 134..268;
                // e.g. height 597 and top 56 give 519*0.3=155.7, so 155, the body gets
                // 597-19-155-56-22=345, the change log sits at 407 and the links panel at 432.
                var maxHeight = Size.Height - top - 22;
                var height = (int)Math.Min(268, Math.Max((maxHeight * 0.3), 134));
                m_pnlDynamicSize.Height = Size.Height - m_pnlChangeLog.Height - height - top - 12 - 10;
                top = m_pnlDynamicSize.Bottom + 6;
                m_pnlChangeLog.Top = top;
                top = m_pnlChangeLog.Bottom + 6;
                m_pnlLinksItems.Top = top;
                m_pnlLinksItems.Height = height;
            }
            else
            {
                // Without links, e.g. 597 high and top 56, the body gets 597-56-19-12=510 and the
                // change log moves to 572.
                m_pnlDynamicSize.Height = Size.Height - top - m_pnlChangeLog.Height - 12;
                top = m_pnlDynamicSize.Bottom + 6;
                m_pnlChangeLog.Top = top;
            }
        }
        /// <summary>
        /// Positions are computed rather than docked, so each resize reruns AdjustLayout.
        /// </summary>
        private void CtrlNotePreviewer_SizeChanged(object sender, EventArgs e)
        {
            AdjustLayout();
        }

        /// <summary>
        /// Replaces the fixed English captions set in InitializeComponent with localized strings.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            lbNoNote.Text = LanguageService.GetString(Library.FormLibrary.Language.CtrlNotePreviewerNumber);
            lbTitle.Text = LanguageService.GetString(Library.FormLibrary.Language.CtrlNotePreviewerTitle);
            lbArchiveOn.Text = LanguageService.GetString(Library.FormLibrary.Language.CtrlNotePreviewerArchiveDate);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Positions and sizes set here are only starting values; AdjustLayout overwrites the
        /// vertical ones once a note loads or the size changes.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(CtrlNotePreviewer));
            lbNoNote = new LabelControl();
            txtNoteNumber = new TextEdit();
            m_pnlChangeLog = new FlowLayoutPanel();
            lbArchiveOn = new LabelControl();
            txtArchiveOn = new TextEdit();
            lbTitle = new LabelControl();
            m_pnlCurrentEntity = new TableLayoutPanel();
            txtTitle = new TextEdit();
            htmEditor = new PELDEBEX.Library.FormLibrary.SimpleEditor();
            popupControlContainer1 = new PopupControlContainer();
            popupControlContainer2 = new PopupControlContainer();
            m_pnlDynamicSize = new PanelControl();
            m_bdsLinkedItem = new BindingSource();
            m_pnlLinksItems = new PanelControl();
            m_ctrlLinkedItem = new CtrlLinkedItem();
            ((ISupportInitialize)m_bdsEntity).BeginInit();
            ((ISupportInitialize)txtNoteNumber.Properties).BeginInit();
            m_pnlChangeLog.SuspendLayout();
            ((ISupportInitialize)txtArchiveOn.Properties).BeginInit();
            m_pnlCurrentEntity.SuspendLayout();
            ((ISupportInitialize)txtTitle.Properties).BeginInit();
            htmEditor.SuspendLayout();
            ((ISupportInitialize)popupControlContainer1).BeginInit();
            ((ISupportInitialize)popupControlContainer2).BeginInit();
            ((ISupportInitialize)m_pnlDynamicSize).BeginInit();
            m_pnlDynamicSize.SuspendLayout();
            ((ISupportInitialize)m_bdsLinkedItem).BeginInit();
            ((ISupportInitialize)m_pnlLinksItems).BeginInit();
            m_pnlLinksItems.SuspendLayout();
            SuspendLayout();
            // 
            // lbNoNote
            // 
            lbNoNote.Anchor = AnchorStyles.Left;
            lbNoNote.Location = new Point(3, 5);
            lbNoNote.Name = "lbNoNote";
            lbNoNote.Size = new Size(40, 13);
            lbNoNote.TabIndex = 0;
            lbNoNote.Text = "Number";
            // 
            // txtNoteNumber
            // 
            txtNoteNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txtNoteNumber.Location = new Point(49, 3);
            txtNoteNumber.Name = "txtNoteNumber";
            txtNoteNumber.Properties.Appearance.BackColor = SystemColors.ButtonFace;
            txtNoteNumber.Properties.Appearance.Options.UseBackColor = true;
            txtNoteNumber.Properties.BorderStyle = BorderStyles.NoBorder;
            txtNoteNumber.Properties.ReadOnly = true;
            txtNoteNumber.Size = new Size(544, 18);
            txtNoteNumber.TabIndex = 0;
            // 
            // m_pnlChangeLog
            // 
            m_pnlChangeLog.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            m_pnlChangeLog.Controls.Add(lbArchiveOn);
            m_pnlChangeLog.Controls.Add(txtArchiveOn);
            m_pnlChangeLog.Location = new Point(0, 432);
            m_pnlChangeLog.Margin = new Padding(0);
            m_pnlChangeLog.Name = "m_pnlChangeLog";
            m_pnlChangeLog.Padding = new Padding(0, 0, 0, 10);
            m_pnlChangeLog.Size = new Size(596, 19);
            m_pnlChangeLog.TabIndex = 5;
            // 
            // lbArchiveOn
            // 
            lbArchiveOn.Anchor = AnchorStyles.None;
            lbArchiveOn.Location = new Point(3, 5);
            lbArchiveOn.Name = "lbArchiveOn";
            lbArchiveOn.Size = new Size(60, 13);
            lbArchiveOn.TabIndex = 0;
            lbArchiveOn.Text = "Archived on";
            // 
            // txtArchiveOn
            // 
            txtArchiveOn.Anchor = AnchorStyles.None;
            txtArchiveOn.Location = new Point(69, 3);
            txtArchiveOn.Name = "txtArchiveOn";
            txtArchiveOn.Properties.Appearance.BackColor = SystemColors.ButtonFace;
            txtArchiveOn.Properties.Appearance.Options.UseBackColor = true;
            txtArchiveOn.Properties.BorderStyle = BorderStyles.NoBorder;
            txtArchiveOn.Properties.ReadOnly = true;
            txtArchiveOn.Properties.ShowNullValuePromptWhenFocused = true;
            txtArchiveOn.Size = new Size(206, 18);
            txtArchiveOn.TabIndex = 2;
            // 
            // lbTitle
            // 
            lbTitle.Anchor = AnchorStyles.Left;
            lbTitle.Location = new Point(3, 33);
            lbTitle.Name = "lbTitle";
            lbTitle.Size = new Size(28, 13);
            lbTitle.TabIndex = 1;
            lbTitle.Text = "Title";
            // 
            // m_pnlCurrentEntity
            // 
            m_pnlCurrentEntity.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlCurrentEntity.BackColor = Color.Transparent;
            m_pnlCurrentEntity.ColumnCount = 2;
            m_pnlCurrentEntity.ColumnStyles.Add(new ColumnStyle());
            m_pnlCurrentEntity.ColumnStyles.Add(new ColumnStyle());
            m_pnlCurrentEntity.Controls.Add(txtTitle, 1, 1);
            m_pnlCurrentEntity.Controls.Add(lbNoNote, 0, 0);
            m_pnlCurrentEntity.Controls.Add(txtNoteNumber, 1, 0);
            m_pnlCurrentEntity.Controls.Add(lbTitle, 0, 1);
            m_pnlCurrentEntity.Location = new Point(0, 0);
            m_pnlCurrentEntity.Name = "m_pnlCurrentEntity";
            m_pnlCurrentEntity.RowCount = 2;
            m_pnlCurrentEntity.RowStyles.Add(new RowStyle());
            m_pnlCurrentEntity.RowStyles.Add(new RowStyle());
            m_pnlCurrentEntity.Size = new Size(596, 56);
            m_pnlCurrentEntity.TabIndex = 4;
            // 
            // txtTitle
            // 
            txtTitle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txtTitle.Location = new Point(49, 31);
            txtTitle.Name = "txtTitle";
            txtTitle.Properties.Appearance.BackColor = SystemColors.ButtonFace;
            txtTitle.Properties.Appearance.Options.UseBackColor = true;
            txtTitle.Properties.BorderStyle = BorderStyles.NoBorder;
            txtTitle.Properties.ReadOnly = true;
            txtTitle.Size = new Size(544, 18);
            txtTitle.TabIndex = 2;
            // 
            // htmEditor
            // 
            htmEditor.AllowDrop = true;
            htmEditor.BackColor = Color.Transparent;
            htmEditor.Controls.Add(popupControlContainer1);
            htmEditor.Controls.Add(popupControlContainer2);
            htmEditor.Dock = DockStyle.Fill;
            htmEditor.Html = resources.GetString("htmEditor.Html");
            htmEditor.Location = new Point(0, 0);
            htmEditor.Margin = new Padding(3, 3, 3, 0);
            htmEditor.Name = "htmEditor";
            htmEditor.ReadOnly = true;
            htmEditor.Size = new Size(596, 370);
            htmEditor.TabIndex = 7;
            // 
            // popupControlContainer1
            // 
            popupControlContainer1.BorderStyle = BorderStyles.NoBorder;
            popupControlContainer1.Location = new Point(381, 245);
            popupControlContainer1.Name = "popupControlContainer1";
            popupControlContainer1.Size = new Size(44, 40);
            popupControlContainer1.TabIndex = 1;
            popupControlContainer1.Visible = false;
            // 
            // popupControlContainer2
            // 
            popupControlContainer2.BorderStyle = BorderStyles.NoBorder;
            popupControlContainer2.Location = new Point(373, 237);
            popupControlContainer2.Name = "popupControlContainer2";
            popupControlContainer2.Size = new Size(44, 40);
            popupControlContainer2.TabIndex = 0;
            popupControlContainer2.Visible = false;
            // 
            // m_pnlDynamicSize
            // 
            m_pnlDynamicSize.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlDynamicSize.Appearance.BackColor = Color.Transparent;
            m_pnlDynamicSize.Appearance.Options.UseBackColor = true;
            m_pnlDynamicSize.BorderStyle = BorderStyles.NoBorder;
            m_pnlDynamicSize.Controls.Add(htmEditor);
            m_pnlDynamicSize.Location = new Point(0, 56);
            m_pnlDynamicSize.Name = "m_pnlDynamicSize";
            m_pnlDynamicSize.Size = new Size(596, 370);
            m_pnlDynamicSize.TabIndex = 8;
            // 
            // m_pnlLinksItems
            // 
            m_pnlLinksItems.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_pnlLinksItems.Appearance.BackColor = Color.White;
            m_pnlLinksItems.Appearance.Options.UseBackColor = true;
            m_pnlLinksItems.Controls.Add(m_ctrlLinkedItem);
            m_pnlLinksItems.Location = new Point(0, 459);
            m_pnlLinksItems.LookAndFeel.SkinName = "DevExpress Style";
            m_pnlLinksItems.LookAndFeel.UseDefaultLookAndFeel = false;
            m_pnlLinksItems.Name = "m_pnlLinksItems";
            m_pnlLinksItems.Size = new Size(596, 131);
            m_pnlLinksItems.TabIndex = 83;
            // 
            // m_ctrlLinkedItem
            // 
            m_ctrlLinkedItem.Dock = DockStyle.Fill;
            m_ctrlLinkedItem.Location = new Point(2, 2);
            m_ctrlLinkedItem.Name = "m_ctrlLinkedItem";
            m_ctrlLinkedItem.Size = new Size(592, 127);
            m_ctrlLinkedItem.TabIndex = 0;
            // 
            // CtrlNotePreviewer
            // 
            Appearance.BackColor = SystemColors.Control;
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_pnlLinksItems);
            Controls.Add(m_pnlDynamicSize);
            Controls.Add(m_pnlChangeLog);
            Controls.Add(m_pnlCurrentEntity);
            Name = "CtrlNotePreviewer";
            Size = new Size(596, 597);
            ((ISupportInitialize)m_bdsEntity).EndInit();
            ((ISupportInitialize)txtNoteNumber.Properties).EndInit();
            m_pnlChangeLog.ResumeLayout(false);
            m_pnlChangeLog.PerformLayout();
            ((ISupportInitialize)txtArchiveOn.Properties).EndInit();
            m_pnlCurrentEntity.ResumeLayout(false);
            m_pnlCurrentEntity.PerformLayout();
            ((ISupportInitialize)txtTitle.Properties).EndInit();
            htmEditor.ResumeLayout(false);
            htmEditor.PerformLayout();
            ((ISupportInitialize)popupControlContainer1).EndInit();
            ((ISupportInitialize)popupControlContainer2).EndInit();
            ((ISupportInitialize)m_pnlDynamicSize).EndInit();
            m_pnlDynamicSize.ResumeLayout(false);
            ((ISupportInitialize)m_bdsLinkedItem).EndInit();
            ((ISupportInitialize)m_pnlLinksItems).EndInit();
            m_pnlLinksItems.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Fixes the generic previewer to NoteListView and Note; it adds no members.
    /// </summary>
    public class CtrlNotePreviewerBase : CtrlBasePreviewer<NoteListView, Note>
    {
    }
}
