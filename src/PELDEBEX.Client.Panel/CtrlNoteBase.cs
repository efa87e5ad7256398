/*
 * Provides the note list panel: a grid of notes plus a "New" menu that creates an opportunity,
 * task, schedule or shared-owner schedule linked to the focused note. The generic base panel
 * supplies the grid, bar manager and selection handling; this class supplies the note data source,
 * drop types, icons and captions through overrides. The constructor builds the designer controls
 * first, then sets icons and visibility, fills the shared schedule submenu, binds columns and
 * wires click handlers. The focused note's related entities are fetched once and cached in a field
 * that every create path shares, and each SetButtons call clears that cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Entity;
using AccessRight = PELDEBEX.Client.Access.Cache.Shared.AccessRight;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
	/// <summary>
	/// CtrlNoteBase
	/// </summary>
	public class CtrlNoteBasePanel : CtrlNoteBasePanelBase
	{
		#region Field

        /// <summary>
        /// Related entities of the focused note; null means not yet loaded. The first create action
        /// fills it, and SetButtons resets it so that a new selection reloads.
        /// </summary>
        private IList<Entity> m_linkedEntities;
        private IContainer components = null;
        private GridColumn m_colBody;
        private GridColumn m_colSubject;
        protected BarSubItem m_mnuNewItem;
        private BarButtonItem m_mnuNewOpportunity;
        private BarButtonItem m_mnuNewTask;
        private BarButtonItem m_mnuNewCalendar;
        /// <summary>
        /// Submenu that holds one button per shared schedule owner, added at construction; each
        /// button's Tag holds the owner's Guid.
        /// </summary>
        private BarSubItem m_mnuNewSharedCalendar;

		#endregion

		# region Construction
		public CtrlNoteBasePanel()
            : base()
		{
            // InitializeComponent must run first, because the following steps use the menu items
            // and columns it creates.
            InitializeComponent();
            AddControls();
            SetColumnFieldNames();
            RegisterEvents();
		}

        private void AddControls()
        {
            SuspendLayout();

            m_mnuNewItem.ImageIndex = ControlIconList.NewItems;
            m_mnuNewOpportunity.ImageIndex = ControlIconList.Opportunity;
            m_mnuNewTask.ImageIndex = ControlIconList.Task;
            m_mnuNewCalendar.ImageIndex = ControlIconList.Calendar;

            m_mnuNewSharedCalendar.ImageIndex = ControlIconList.Calendar;

            m_mnuCreatedByMe.Checked = CreatedByMe;
            m_mnuSharedToMe.Checked = SharedWithMe;

            m_colIcon.VisibleIndex = 0;
            m_colSubject.VisibleIndex = 1;
            m_colBody.VisibleIndex = 2;
            m_colCreatedOn.VisibleIndex = 3;
            m_colModifiedOn.VisibleIndex = 4;
            m_colCreatedBy.VisibleIndex = 5;

            // Must run before the visibility check below, which hides the submenu when it has no
            // links.
            LoadSharedCalendars();

            // Check the feature control.
            if (Global.Global.IsEnabled(ClientFeatureType.Calendars))
            {
                // Shown only if the user may view their own calendar. Even then it is hidden when
                // no shared owners were loaded: authorized with zero owners gives Never.
                m_mnuNewSharedCalendar.Visibility = PermissionDB.IsAuthorized(new OwnerItem(ItemType.Calendar,
                    Global.Global.LoginUserId), AccessRight.View) ? BarItemVisibility.Always : BarItemVisibility.Never;

                if (m_mnuNewSharedCalendar.ItemLinks.Count == 0)
                {
                    m_mnuNewSharedCalendar.Visibility = BarItemVisibility.Never;
                }
            }
            else
            {
                m_mnuNewSharedCalendar.Visibility = BarItemVisibility.Never;
            }

            ResumeLayout();

            PerformLayout();
        }

        private void SetColumnFieldNames()
        {
            // The Subject column shows the name of the user who gave ownership, and the Body
            // column shows when it was given. OnLanguageChanged captions them Creator and
            // CreatingTime to match.
            m_colSubject.FieldName = NoteListView.PROPERTY_OWNERSHIPGIVENBYUSERNAME;
            m_colBody.FieldName = NoteListView.PROPERTY_OWNERSHIPGIVENON;
        }

        private void RegisterEvents()
        {
            m_mnuNewOpportunity.ItemClick += CreateNewItem_ItemClick;
            m_mnuNewTask.ItemClick += CreateNewItem_ItemClick;
            m_mnuNewCalendar.ItemClick += CreateNewItem_ItemClick;
        }

		#endregion

		#region Overrid Members

        protected override IList<ItemType> AllowedDropTypes
        {
            get
            {
                // Builds a new list on every read, so callers cannot change a shared instance.
                return new List<ItemType>
                { 
                    ItemType.Account, 
                    ItemType.Contact,
                    ItemType.Document, 
                    ItemType.Opportunity, 
                    ItemType.Calendar, 
                    ItemType.Project, 
                    ItemType.Lead
                };
            }
        }

        protected override IEntityDB<Note, NoteListView> EntityDB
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

        protected override ItemType CurrentItemType
        {
            get { return ItemType.Note; }
        }

        protected override Image GetIcon(NoteListView listView)
        {
            return ControlIconList.ImageList.Images[ControlIconList.Note];
        }

        protected override NoteListViewModel CreateListViewModel(ListResponse<NoteListView> listViews)
        {
            return new NoteListViewModel(listViews);
        }

        /// <summary>
        /// Downloads each note's binary file, then copies it into the temp folder under a name
        /// built from the note subject (length argument 80) plus the downloaded file's extension.
        /// Result index i matches listViews[i]; an empty input returns an empty array.
        /// </summary>
        protected override string[] GetPendingCopyFiles(IList<NoteListView> listViews)
        {
            var files = new string[listViews.Count];

            for (int i = 0; i < listViews.Count; i++)
            {
                NoteListView listView = listViews[i];
                string file = ServerProvider.Server.BinaryFileTransferImpl.DownloadFromServerToClient(listView.BinaryFileId);

                string sDescFileName = Path.Combine(Disk.GetTempFolder(Global.Global.TempPath), Format.GetFriendlyFileName(listView.Subject, 80) + Path.GetExtension(file));

                File.Copy(file, sDescFileName);

                files[i] = sDescFileName;
            }

            return files;
        }

        /// <summary>
        /// The New menu is enabled only when exactly one row is selected and the user holds Edit
        /// rights on the focused note; two selected rows disable it.
        /// </summary>
        protected override void SetButtons()
        {
            base.SetButtons();

            // EndUpdate in the finally block keeps the bar manager's update calls paired even if
            // the permission check throws.
            m_barManager.BeginUpdate();
            m_linkedEntities = null;

            try
            {
                if (m_grvMain.SelectedRowsCount == 1)
                {
                    NoteListView note = GetRow(m_grvMain.FocusedRowHandle);

                    var permission = PermissionDB.IsAuthorized(note, AccessRight.Edit);

                    m_mnuNewItem.Enabled = permission;
                }
                else
                {
                    m_mnuNewItem.Enabled = false;
                }
            }
            finally
            {
                m_barManager.EndUpdate();
            }
        }

        /// <summary>
        /// Dispatches the three fixed menu buttons by item identity; the shared schedule buttons
        /// use their own handler. The previous cursor is restored in finally, even if creation
        /// fails.
        /// </summary>
        private void CreateNewItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (e.Item == m_mnuNewOpportunity)
                {
                    CreateNewOpportunity();
                }
                else if (e.Item == m_mnuNewTask)
                {
                    CreateNewTask();
                }
                else if (e.Item == m_mnuNewCalendar)
                {
                    CreateNewCalendar();
                }
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// An empty Guid means no owner was given; the shared schedule buttons pass the chosen
        /// owner's id.
        /// </summary>
        private void CreateNewCalendar(Guid ownerUserId = default(Guid))
        {
            NoteListView note = GetRow(m_grvMain.FocusedRowHandle);
            // Nothing is created when no row is focused.
            if (note == null) return;

            if (m_linkedEntities == null)
            {
                m_linkedEntities = EntityDB.LoadAllRelatedEntities(note.Id);
            }

            NoteEditor.CreateItem(note, LinkedItemType.Appointment, m_linkedEntities, ownerUserId);
        }

        /// <summary>
        /// Loads the shared calendars.
        /// </summary>
        private void LoadSharedCalendars()
        {
            // If the module has no primary module, the method returns without adding items, so the
            // submenu stays empty and AddControls hides it.
            var module = ModuleInfoCollection.InstanceOf()[ProductConst.IC_ProductPlan].PrimaryModule;
            if (module == null) return;

            var args = (ListSharedCalendarsArgs)module.PerformAction(MiscActionConst.ListSharedCalendars, this, null);

            foreach (UserShort owner in args.SharedCalendarOwners)
            {
                var item = new BarButtonItem { Caption = owner.ToString(), ImageIndex = ControlIconList.User, Tag = owner.Id };
                item.ItemClick += BarButtonItemCreateNewSharedCalendar_ItemClick;
                m_mnuNewSharedCalendar.ItemLinks.Add(item);
            }
        }

        private void BarButtonItemCreateNewSharedCalendar_ItemClick(object sender, ItemClickEventArgs e)
        {
            // LoadSharedCalendars stored owner.Id in Tag, so unboxing to Guid holds for these
            // buttons.
            Guid ownerUserId = (Guid)e.Item.Tag;
            CreateNewCalendar(ownerUserId);
        }

        private void CreateNewOpportunity()
        {
            NoteListView note = GetRow(m_grvMain.FocusedRowHandle);
            if (note == null) return;

            if (m_linkedEntities == null)
            {
                m_linkedEntities = EntityDB.LoadAllRelatedEntities(note.Id);
            }

            // Same lazy load and cache as the schedule path, with an empty owner id.
            NoteEditor.CreateItem(note, LinkedItemType.Opportunity, m_linkedEntities, default(Guid));
        }

        private void CreateNewTask()
        {
            NoteListView note = GetRow(m_grvMain.FocusedRowHandle);
            if (note == null) return;

            if (m_linkedEntities == null)
            {
                m_linkedEntities = EntityDB.LoadAllRelatedEntities(note.Id);
            }

            NoteEditor.CreateItem(note, LinkedItemType.Task, m_linkedEntities, default(Guid));
        }

        /// <summary>
        /// Edits the specified list view.
        /// </summary>
        /// <param name="listView">The list view.</param>
        protected override void Edit(NoteListView listView)
        {
            // Does nothing for a null row; otherwise it sends the note id to the edit note action.
            if (listView == null) return;

            Actions.PerformAction(MiscActionConst.EditNote, MiscIdConst.Edit, this, new IdEventArgs(listView.Id));
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Handles the OnLanguageChanged event.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // Captions follow the bindings set in SetColumnFieldNames, not the column field names.
            m_colSubject.Caption = LanguageService.GetString(LanguageConst.Creator);
            m_colBody.Caption = LanguageService.GetString(LanguageConst.CreatingTime);
            // A trailing space is appended to the localized caption.
            m_mnuNewItem.Caption = LanguageService.GetString(LanguageConst.New) + " ";
            m_mnuNewOpportunity.Caption = ItemName.Opportunity;
            m_mnuNewCalendar.Caption = LanguageService.GetString(LanguageConst.Schedule);
            // The localized NewItemShared pattern takes the schedule word as its format argument.
            m_mnuNewSharedCalendar.Caption = string.Format(LanguageService.GetString(LanguageConst.NewItemShared), LanguageService.GetString(LanguageConst.Schedule));

        }

        #endregion

        #region Hide Method
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.m_colBody = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colSubject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_mnuNewItem = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuNewOpportunity = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewTask = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewCalendar = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNewSharedCalendar = new DevExpress.XtraBars.BarSubItem();

            ((ISupportInitialize)(this.m_grdMain)).BeginInit();
            ((ISupportInitialize)(this.m_barManager)).BeginInit();
            ((ISupportInitialize)(this.m_ppuMain)).BeginInit();
            ((ISupportInitialize)(this.m_bdsMain)).BeginInit();
            ((ISupportInitialize)(this.m_grvMain)).BeginInit();
            ((ISupportInitialize)(this.m_repPictureEdit)).BeginInit();
            ((ISupportInitialize)(this.m_bdsListView)).BeginInit();
            ((ISupportInitialize)(this.m_splMain)).BeginInit();
            ((ISupportInitialize)(this.m_splMain.Panel1)).BeginInit();
            this.m_splMain.Panel1.SuspendLayout();
            ((ISupportInitialize)(this.m_splMain.Panel2)).BeginInit();
            this.m_splMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pucDateBrowser)).BeginInit();
            ((ISupportInitialize)(this.m_pnlTop)).BeginInit();
            SuspendLayout();
            // 
            // m_grdMain
            // 
            this.m_grdMain.Location = new System.Drawing.Point(0, 4);
            this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repPictureEdit});
            this.m_grdMain.Size = new System.Drawing.Size(1204, 689);
            // 
            // m_barMain
            // 
            this.m_barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewItem)});
            this.m_barMain.OptionsBar.AllowQuickCustomization = false;
            this.m_barMain.OptionsBar.DisableClose = true;
            this.m_barMain.OptionsBar.DisableCustomization = true;
            this.m_barMain.OptionsBar.UseWholeRow = true;
            // 
            // m_barManager
            // 
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_mnuNewItem,
            this.m_mnuNewOpportunity,
            this.m_mnuNewTask,
            this.m_mnuNewCalendar,
            this.m_mnuNewSharedCalendar});
            this.m_barManager.MaxItemId = 65;
            // 
            // m_grvMain
            // 
            this.m_grvMain.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.m_grvMain.Appearance.Empty.Options.UseBackColor = true;
            this.m_grvMain.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.m_grvMain.Appearance.EvenRow.Options.UseBackColor = true;
            this.m_grvMain.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(109)))), ((int)(((byte)(189)))));
            this.m_grvMain.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.m_grvMain.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_grvMain.Appearance.FocusedRow.Options.UseFont = true;
            this.m_grvMain.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_grvMain.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(170)))), ((int)(((byte)(225)))));
            this.m_grvMain.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.m_grvMain.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.m_grvMain.Appearance.HorzLine.Options.UseBackColor = true;
            this.m_grvMain.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.m_grvMain.Appearance.OddRow.Options.UseBackColor = true;
            this.m_grvMain.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(155)))), ((int)(((byte)(215)))));
            this.m_grvMain.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_colSubject,
            this.m_colBody});
            this.m_grvMain.OptionsBehavior.Editable = false;
            this.m_grvMain.OptionsBehavior.ReadOnly = true;
            this.m_grvMain.OptionsLayout.StoreDataSettings = false;
            this.m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
            this.m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_grvMain.OptionsSelection.MultiSelect = true;
            this.m_grvMain.OptionsView.EnableAppearanceEvenRow = true;
            this.m_grvMain.OptionsView.EnableAppearanceOddRow = true;
            this.m_grvMain.OptionsView.ShowFooter = true;
            this.m_grvMain.OptionsView.ShowGroupPanel = false;
            this.m_grvMain.OptionsView.ShowIndicator = false;
            this.m_grvMain.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // m_splMain
            // 
            this.m_splMain.Location = new System.Drawing.Point(0, 31);
            this.m_splMain.Size = new System.Drawing.Size(1204, 693);
            // 
            // m_colBody
            // 
            this.m_colBody.Caption = "Body";
            this.m_colBody.Name = "m_colBody";
            this.m_colBody.OptionsColumn.FixedWidth = true;
            this.m_colBody.Visible = true;
            this.m_colBody.VisibleIndex = 2;
            this.m_colBody.Width = 80;
            // 
            // m_colSubject
            // 
            this.m_colSubject.Caption = "Nd";
            this.m_colSubject.Name = "m_colSubject";
            this.m_colSubject.OptionsColumn.FixedWidth = true;
            this.m_colSubject.Visible = true;
            this.m_colSubject.VisibleIndex = 1;
            this.m_colSubject.Width = 120;
            // 
            // m_mnuNewItem
            // 
            this.m_mnuNewItem.Caption = "Add";
            this.m_mnuNewItem.Id = 59;
            this.m_mnuNewItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewOpportunity),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewTask),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewCalendar),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNewSharedCalendar)});
            this.m_mnuNewItem.Name = "m_mnuNewItem";
            this.m_mnuNewItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // m_mnuNewOpportunity
            // 
            this.m_mnuNewOpportunity.Caption = "Opportunity";
            this.m_mnuNewOpportunity.Id = 61;
            this.m_mnuNewOpportunity.Name = "m_mnuNewOpportunity";
            // 
            // m_mnuNewTask
            // 
            this.m_mnuNewTask.Caption = "Task";
            this.m_mnuNewTask.Id = 62;
            this.m_mnuNewTask.Name = "m_mnuNewTask";
            // 
            // m_mnuNewCalendar
            // 
            this.m_mnuNewCalendar.Caption = "Schedule";
            this.m_mnuNewCalendar.Id = 63;
            this.m_mnuNewCalendar.Name = "m_mnuNewCalendar";
            // 
            // m_mnuNewSharedCalendar
            // 
            this.m_mnuNewSharedCalendar.Caption = "Shared schedule";
            this.m_mnuNewSharedCalendar.Id = 64;
            this.m_mnuNewSharedCalendar.Name = "m_mnuNewSharedCalendar";
            // 
            // CtrlNoteBasePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CtrlNoteBasePanel";
            this.Size = new System.Drawing.Size(1204, 724);
            ((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain.Panel1)).EndInit();
            this.m_splMain.Panel1.ResumeLayout(false);
            this.m_splMain.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain.Panel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain)).EndInit();
            this.m_splMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pucDateBrowser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlTop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion Hide Method
	}

    /// <summary>
    /// Closes the generic base panel over the note view model, list view and entity types, and adds
    /// no members of its own.
    /// </summary>
    public class CtrlNoteBasePanelBase : CtrlBasePanel<NoteListViewModel, NoteListView, Note>
    {
        # region Construction

        public CtrlNoteBasePanelBase()
            : base()
        {

        }
        # endregion
    }
}
