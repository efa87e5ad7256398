/*
 * Shows rosters in a grid and adds five toolbar commands: merge, new event, print label, duplicate
 * and sync. The constructor builds the designer controls first, then sets layout, the name column
 * binding and click wiring. All five buttons go through one click handler, which shows a wait
 * cursor and dispatches on which item was clicked. SetButtons turns the commands on or off from
 * the selected row count. Print label and sync load from the server on a background task while a
 * cancellable progress form is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using MergeRosterWindows;
using Microsoft.Extensions.Logging;
using PrintLabelWindows;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Roster;
using PELDEBEX.Client.Framework.Roster.EventArgs;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Gathering.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Panel
{
    public class CtrlRosterBasePanel : CtrlRosterBasePanelBase
    {
        /// <summary>
        /// The new modifier hides the base class logger, so entries from this panel are tagged with
        /// this type.
        /// </summary>
        private static readonly new ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// InitializeComponent must run first, because the later steps use the bar items and column
        /// it creates.
        /// </summary>
        public CtrlRosterBasePanel() : base()
        {
            InitializeComponent();
            InitializeLayout();
            InitializeData();
            InitializeEvent();
        }

        private void InitializeLayout()
        {
            SuspendLayout();
            m_grdMain.BeginInit();
            m_mnuMerge.ImageIndex = ControlIconList.AllView;
            m_mnuEvent.ImageIndex = ControlIconList.Gathering;
            m_mnuPrintLabel.ImageIndex = ControlIconList.Print;
            m_mnuDuplicate.ImageIndex = ControlIconList.Copy;
            m_mnuSync.ImageIndex = ControlIconList.Sync;
            // The created-by and created-on columns go after the name column, which the designer
            // puts at visible index 1.
            m_colCreatedBy.VisibleIndex = 2;
            m_colCreatedOn.VisibleIndex = 3;
            // When the Gathering feature is off, the event button stays hidden even though
            // SetButtons may still enable it.
            m_mnuEvent.Visibility = Global.Global.IsEnabled(ClientFeatureType.Gathering) ? BarItemVisibility.Always : BarItemVisibility.Never;
            // The filter menu check marks are set from the base class filter properties, so they
            // match the current filter when the panel opens.
            m_mnuCreatedByMe.Checked = CreatedByMe;
            m_mnuAssignedToMe.Checked = AssignedToMe;
            m_mnuSharedToMe.Checked = SharedWithMe;
            m_grdMain.EndInit();
            ResumeLayout();
            PerformLayout();
        }

        private void InitializeData()
        {
            // nameof keeps the column bound to RosterListView.Name if that property is renamed.
            m_colName.FieldName = nameof(RosterListView.Name);
        }

        private void InitializeEvent()
        {
            // One handler serves every command button and uses the clicked item to choose the
            // command.
            m_mnuMerge.ItemClick += new ItemClickEventHandler(m_mnu_ItemClick);
            m_mnuEvent.ItemClick += new ItemClickEventHandler(m_mnu_ItemClick);
            m_mnuPrintLabel.ItemClick += new ItemClickEventHandler(m_mnu_ItemClick);
            m_mnuDuplicate.ItemClick += new ItemClickEventHandler(m_mnu_ItemClick);
            m_mnuSync.ItemClick += new ItemClickEventHandler(m_mnu_ItemClick);
        }

        private void m_mnu_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The old cursor is restored in finally, even when a command throws. PrintLabel and
            // Sync are async void, so they return at their first await and the cursor comes back
            // before their server work ends.
            var cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (e.Item == m_mnuMerge)
                {
                    Merge();
                }
                else if (e.Item == m_mnuEvent)
                {
                    NewEvent();
                }
                else if (e.Item == m_mnuPrintLabel)
                {
                    PrintLabel();
                }
                else if (e.Item == m_mnuDuplicate)
                {
                    Duplicate();
                }
                else if (e.Item == m_mnuSync)
                {
                    Sync();
                }
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Collects every selected row and skips rows whose object is not a RosterListView. With 3
        /// selected rows you get a list of 3.
        /// </summary>
        private void Merge()
        {
            IList<RosterListView> listViews = new List<RosterListView>();

            foreach (int rowHandle in m_grvMain.GetSelectedRows())
            {
                RosterListView listView = m_grvMain.GetRow(rowHandle) as RosterListView;
                if (listView != null)
                {
                    listViews.Add(listView);
                }
            }

            MergeRosterWindowManager.ShowMergeRoster(new MergeRosterArgs(listViews), false);
        }

        private void NewEvent()
        {
            // The command needs exactly one selected row. It then reads the focused row, which the
            // grid's multi-select treats separately from the selection.
            if (m_grvMain.SelectedRowsCount != 1)
            {
                return;
            }

            RosterListView listView = m_grvMain.GetRow(m_grvMain.FocusedRowHandle) as RosterListView;
            if (listView == null)
            {
                return;
            }

            // Passes the roster id and name, plus this panel, to a new gathering opened over the
            // main form.
            Actions.PerformAction(ActionType.CreateEvent, ActionItemType.Gathering, Global.Global.FrmMain, new ComposeNewGatheringArgs(listView.Id, listView.Name, this));
        }

        private async void PrintLabel()
        {
            RosterListView listView = m_grvMain.GetRow(m_grvMain.FocusedRowHandle) as RosterListView;
            if (listView == null)
            {
                return;
            }

            var cts = new CancellationTokenSource();
            FrmProgress frmProgress = new FrmProgress(cts, true);
            Common.CenterFormStartPosition(frmProgress, Global.Global.FrmMain);
            // Cancelling from the progress form trips the token, and this callback closes the
            // form.
            cts.Token.Register(() => frmProgress.InvokeClose());
            frmProgress.Show();

            Roster roster = null;
            try
            {
                // If the token is cancelled, the await throws OperationCanceledException. That
                // exception is ignored, roster stays null, and the method returns without showing
                // the label window.
                roster = await System.Threading.Tasks.Task.Factory.StartNew(() => ServerProvider.Server.RosterDB.Get(listView.Id, false, cts.Token), cts.Token);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error loading roster");
                PELDEBEXMessageBox.Show(LanguageService.GetString("An error occurred during operation. Please try again later."), LanguageService.GetString("Operation Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The progress form closes on success, on cancel and on error.
                frmProgress.Close();
            }

            // Reached as null after a cancel or a logged error, and also when the server returns
            // no roster.
            if (roster == null)
            {
                return;
            }

            PrintLabelWindowCache.ShowPrintLabel(new PrintLabelArgs(roster), false);
        }

        private void Duplicate()
        {
            IList<RosterListView> listViews = new List<RosterListView>();

            foreach (int rowHandle in m_grvMain.GetSelectedRows())
            {
                RosterListView listView = m_grvMain.GetRow(rowHandle) as RosterListView;
                if (listView != null)
                {
                    listViews.Add(listView);
                }
            }

            // Uses the same selection gathering as Merge but opens the duplicate window.
            MergeRosterWindowManager.ShowDuplicateRoster(new MergeRosterArgs(listViews), false);
        }

        private async void Sync()
        {
            // This only rejects an empty selection. SetButtons already limits the button to
            // exactly one selected row, and the focused row is the one synced.
            if (m_grvMain.SelectedRowsCount == 0)
            {
                return;
            }

            RosterListView listView = m_grvMain.GetRow(m_grvMain.FocusedRowHandle) as RosterListView;
            if (listView == null)
            {
                return;
            }

            string strMessage = LanguageService.GetString("{0} '{1}' will be updated. This action cannot be undone.\nDo you wish to proceed?", LanguageService.GetString("Roster"), listView.Name);
            string strTitle = LanguageService.GetString("Sync");
            // Only an explicit No stops here. Any other result goes on to the sync.
            if (PELDEBEXMessageBox.Show(strMessage, strTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            var cts = new CancellationTokenSource();
            FrmProgress frmProgress = new FrmProgress(cts, true);

            try
            {
                cts.Token.Register(() => frmProgress.InvokeClose());
                frmProgress.Show(this);

                try
                {
                    // The first server call finds which roster members were deleted, so the user
                    // can choose whether to drop them before the sync runs.
                    IList<RosterMember> deletedMembers = await System.Threading.Tasks.Task.Run(() => ServerProvider.Server.RosterDB.FindDeletedRosterMembers(listView.Id), cts.Token);
                    // ids stays null when there are no deleted members, and SyncRosterMembers gets
                    // that null as it is.
                    IList<Guid> ids = null;
                    if (deletedMembers.Count > 0)
                    {
                        FrmConfirmSyncDelete frmConfirmSyncDelete = new FrmConfirmSyncDelete(deletedMembers, listView.Name);
                        Common.CenterFormStartPosition(frmConfirmSyncDelete, Global.Global.FrmMain);
                        if (frmConfirmSyncDelete.ShowDialog(this) != DialogResult.OK)
                        {
                            // Returning here still runs the outer finally, so the progress form is
                            // disposed even if the user declines the delete confirmation.
                            return;
                        }

                        ids = frmConfirmSyncDelete.SelectedIds;
                    }

                    // The progress form is passed to the server call along with the token, and
                    // cancelling closes the form through the registered callback.
                    await System.Threading.Tasks.Task.Run(() => ServerProvider.Server.RosterDB.SyncRosterMembers(listView.Id, ids, frmProgress, cts.Token), cts.Token);
                }
                catch (OperationCanceledException)
                {
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, "Error syncing roster");
                    string title = LanguageService.GetString("Operation Error");
                    string message = LanguageService.GetString("An error occurred during operation. Please try again later.");
                    PELDEBEXMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // Dispose runs on every exit path, whether the sync succeeds, is declined,
                // cancelled or fails.
                frmProgress.Dispose();
            }
        }

        /// <summary>
        /// These overrides give the base class its data source, display names and item type for
        /// rosters.
        /// </summary>
        protected override IEntityDB<Roster, RosterListView> EntityDB => ServerProvider.Server.RosterDB;

        protected override string EntityName => LanguageService.GetString("Roster");

        protected override string EntityNamePlural => LanguageService.GetString("Rosters");

        protected override ItemType CurrentItemType => ItemType.Roster;

        /// <summary>
        /// Every row gets the same roster icon, whatever the list view holds.
        /// </summary>
        protected override Image GetIcon(RosterListView listView)
        {
            return ControlIconList.ImageList.Images[ControlIconList.Roster];
        }

        protected override RosterListViewModel CreateListViewModel(ListResponse<RosterListView> listViews)
        {
            return new RosterListViewModel(listViews);
        }

        protected override void Edit(RosterListView listView)
        {
            if (listView == null)
            {
                return;
            }

            // Unlike NewEvent, this opens the editor with this panel as owner, not the main form.
            Actions.PerformAction(ActionType.EditRoster, ActionItemType.Roster, this, new IdEventArgs(listView.Id));
        }

        /// <summary>
        /// Base buttons are set first, then the roster commands are applied on top.
        /// </summary>
        protected override void SetButtons()
        {
            base.SetButtons();

            // BeginUpdate and EndUpdate group the Enabled changes so the bar redraws once.
            m_barManager.BeginUpdate();

            try
            {
                // Examples: 1 selected row enables the four single-row commands and disables
                // Merge. 3 selected rows disable those four and enable Merge. 0 rows disable all
                // five.
                if (m_grvMain.SelectedRowsCount == 1)
                {
                    m_mnuPrintLabel.Enabled = m_mnuDuplicate.Enabled = m_mnuSync.Enabled = m_mnuEvent.Enabled = true;
                }
                else
                {
                    m_mnuPrintLabel.Enabled = m_mnuDuplicate.Enabled = m_mnuSync.Enabled = m_mnuEvent.Enabled = false;
                }

                m_mnuMerge.Enabled = m_grvMain.SelectedRowsCount > 1;
            }
            finally
            {
                m_barManager.EndUpdate();
            }
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // These localized captions replace the designer captions. Merge and Duplicate also get
            // matching hints.
            m_colName.Caption = LanguageService.GetString("Roster Name");
            m_mnuPrintLabel.Caption = LanguageService.GetString("Print Label");
            m_mnuMerge.Caption = m_mnuMerge.Hint = LanguageService.GetString("Merge Roster...");
            m_mnuDuplicate.Caption = m_mnuDuplicate.Hint = LanguageService.GetString("Duplicate Roster...");
            m_mnuEvent.Caption = LanguageService.GetString("New {0} With Roster", LanguageService.GetString("Event"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        #region Component Designer generated code
        /// <summary>
        /// Protected so derived panels can reach these bar items.
        /// </summary>
        protected DevExpress.XtraBars.BarButtonItem m_mnuMerge;
        protected DevExpress.XtraBars.BarButtonItem m_mnuEvent;
        protected DevExpress.XtraBars.BarButtonItem m_mnuSync;
        protected DevExpress.XtraBars.BarButtonItem m_mnuPrintLabel;
        protected DevExpress.XtraBars.BarButtonItem m_mnuDuplicate;
        private DevExpress.XtraGrid.Columns.GridColumn m_colName;

        /// <summary>
        /// Designer setup for the bar items and name column, wrapped in BeginInit/EndInit on the
        /// base controls. Item Ids 43 to 47 must stay below MaxItemId 48, and any new item needs a
        /// higher Id with MaxItemId raised to match.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_mnuMerge = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuEvent = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuSync = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuPrintLabel = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuDuplicate = new DevExpress.XtraBars.BarButtonItem();
            this.m_colName = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain)).BeginInit();
            this.m_splMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pucDateBrowser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlTop)).BeginInit();
            this.SuspendLayout();
            // 
            // m_colIcon
            // 
            this.m_colIcon.OptionsColumn.AllowSize = false;
            this.m_colIcon.OptionsColumn.AllowSort = DefaultBoolean.True;
            this.m_colIcon.OptionsColumn.FixedWidth = true;
            this.m_colIcon.OptionsColumn.ShowCaption = false;
            this.m_colIcon.OptionsFilter.AllowFilter = false;
            // 
            // m_grdMain
            // 
            this.m_grdMain.Location = new Point(0, 4);
            this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repPictureEdit});
            this.m_grdMain.Size = new Size(1164, 689);
            // 
            // m_barMain
            // 
            this.m_barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuMerge),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEvent),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSync),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPrintLabel),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuDuplicate)});
            this.m_barMain.OptionsBar.AllowQuickCustomization = false;
            this.m_barMain.OptionsBar.DisableClose = true;
            this.m_barMain.OptionsBar.DisableCustomization = true;
            this.m_barMain.OptionsBar.UseWholeRow = true;
            // 
            // m_barManager
            // 
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_mnuMerge,
            this.m_mnuEvent,
            this.m_mnuSync,
            this.m_mnuPrintLabel,
            this.m_mnuDuplicate});
            this.m_barManager.MaxItemId = 48;
            // 
            // m_grvMain
            // 
            this.m_grvMain.Appearance.Empty.BackColor = Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.m_grvMain.Appearance.Empty.Options.UseBackColor = true;
            this.m_grvMain.Appearance.EvenRow.BackColor = Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(246)))), ((int)(((byte)(255)))));
            this.m_grvMain.Appearance.EvenRow.Options.UseBackColor = true;
            this.m_grvMain.Appearance.FocusedRow.BackColor = Color.FromArgb(((int)(((byte)(38)))), ((int)(((byte)(109)))), ((int)(((byte)(189)))));
            this.m_grvMain.Appearance.FocusedRow.ForeColor = Color.White;
            this.m_grvMain.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_grvMain.Appearance.FocusedRow.Options.UseFont = true;
            this.m_grvMain.Appearance.FocusedRow.Options.UseForeColor = true;
            this.m_grvMain.Appearance.HideSelectionRow.BackColor = Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(170)))), ((int)(((byte)(225)))));
            this.m_grvMain.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.m_grvMain.Appearance.HorzLine.BackColor = Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(184)))), ((int)(((byte)(251)))));
            this.m_grvMain.Appearance.HorzLine.Options.UseBackColor = true;
            this.m_grvMain.Appearance.OddRow.BackColor = Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.m_grvMain.Appearance.OddRow.Options.UseBackColor = true;
            this.m_grvMain.Appearance.SelectedRow.BackColor = Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(155)))), ((int)(((byte)(215)))));
            this.m_grvMain.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_grvMain.Columns.AddRange(new GridColumn[] {
            this.m_colName});
            this.m_grvMain.OptionsBehavior.Editable = false;
            this.m_grvMain.OptionsBehavior.ReadOnly = true;
            this.m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
            this.m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_grvMain.OptionsSelection.MultiSelect = true;
            this.m_grvMain.OptionsView.EnableAppearanceEvenRow = true;
            this.m_grvMain.OptionsView.EnableAppearanceOddRow = true;
            this.m_grvMain.OptionsView.ShowGroupPanel = false;
            this.m_grvMain.OptionsView.ShowIndicator = false;
            this.m_grvMain.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            // 
            // m_splMain
            // 
            this.m_splMain.Location = new Point(0, 31);
            this.m_splMain.Size = new Size(1164, 693);
            // 
            // m_mnuMerge
            // 
            this.m_mnuMerge.Caption = "Merge Roster...";
            this.m_mnuMerge.Id = 43;
            this.m_mnuMerge.Name = "m_mnuMerge";
            // 
            // m_mnuEvent
            // 
            this.m_mnuEvent.Caption = "New &Event With Roster";
            this.m_mnuEvent.Id = 44;
            this.m_mnuEvent.Name = "m_mnuEvent";
            // 
            // m_mnuSync
            // 
            this.m_mnuSync.Caption = "&Sync";
            this.m_mnuSync.Id = 45;
            this.m_mnuSync.Name = "m_mnuSync";
            // 
            // m_mnuPrintLabel
            // 
            this.m_mnuPrintLabel.Caption = "P&rint Label";
            this.m_mnuPrintLabel.Id = 46;
            this.m_mnuPrintLabel.Name = "m_mnuPrintLabel";
            // 
            // m_mnuDuplicate
            // 
            this.m_mnuDuplicate.Caption = "Duplicate Roster...";
            this.m_mnuDuplicate.Id = 47;
            this.m_mnuDuplicate.Name = "m_mnuDuplicate";
            // 
            // m_colName
            // 
            this.m_colName.Caption = "Roster Name";
            this.m_colName.Name = "m_colName";
            this.m_colName.OptionsColumn.FixedWidth = true;
            this.m_colName.Visible = true;
            this.m_colName.VisibleIndex = 1;
            // 
            // CtrlRosterBasePanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "CtrlRosterBasePanel";
            ((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain)).EndInit();
            this.m_splMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pucDateBrowser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlTop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
