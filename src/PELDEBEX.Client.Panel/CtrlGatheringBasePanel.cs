/*
 * A grid panel lists gatherings on top of the generic base panel, which gets its data source,
 * names, item type, row icon and view model from the overrides here. The constructor builds the
 * controls, then sets menu icons and check marks, binds the columns and hooks the two extra
 * toolbar buttons. Both buttons act on the focused row. One switches navigation to rosters and
 * opens that row's roster. The other asks for confirmation, then runs a server sync on a worker
 * thread behind a loading form.
 */
namespace PELDEBEX.Client.Panel
{
  using System;
  using System.Drawing;
  using System.Reflection;
  using System.Threading;
  using System.Threading.Tasks;
  using Task = System.Threading.Tasks.Task;
  using System.Windows.Forms;
  using DevExpress.Utils;
  using DevExpress.XtraBars;
  using Microsoft.Extensions.Logging;
  using PELDEBEX.Client.Access.Proxy;
  using PELDEBEX.Client.Framework;
  using PELDEBEX.Client.Framework.Default.EventArgs;
  using PELDEBEX.Client.Framework.Main.Shell.EventArgs;
  using PELDEBEX.Client.Icon;
  using PELDEBEX.Client.Language;
  using PELDEBEX.Library.FormLibrary;
  using PELDEBEX.ServerCluster.Module;
  using PELDEBEX.ServerCluster.Object;
  using PELDEBEX.Utils.Common;

  public class CtrlGatheringBasePanel : CtrlGatheringBasePanelBase
  {
    private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
    private System.ComponentModel.IContainer components;
    protected DevExpress.XtraBars.BarButtonItem m_mnuFindRoster;
    protected DevExpress.XtraBars.BarButtonItem m_mnuSync;
    private DevExpress.XtraGrid.Columns.GridColumn m_colName;
    private DevExpress.XtraGrid.Columns.GridColumn m_colCreator;
    private DevExpress.XtraGrid.Columns.GridColumn m_colGuid;
    private DevExpress.XtraGrid.Columns.GridColumn m_colCreatedOn;

    /// <summary>
    /// Order matters: InitializeComponent creates the menu items and columns that the next three
    /// calls configure, so running them earlier would hit null fields.
    /// </summary>
    public CtrlGatheringBasePanel()
    {
      InitializeComponent();
      InitializeMenus();
      InitializeColumns();
      AttachEvents();
    }

    private void InitializeMenus()
    {
      base.SuspendLayout();
      m_mnuFindRoster.ImageIndex = ControlIconList.Roster;
      m_mnuSync.ImageIndex = ControlIconList.Sync;
      // Check marks are copied from the base class filter flags once, at construction.
      m_mnuCreatedByMe.Checked = CreatedByMe;
      m_mnuAssignedToMe.Checked = AssignedToMe;
      m_mnuSharedToMe.Checked = SharedWithMe;
      base.ResumeLayout();
      base.PerformLayout();
    }

    private void InitializeColumns()
    {
      // FieldName binds each column by name to a member of the row object.
      m_colName.FieldName = "AXD3a3pzVhIwTDlCYG";
      m_colCreator.FieldName = "XK6IakRpux";
      m_colGuid.FieldName = "ELT0IKVC4a";
      m_colCreatedOn.FieldName = "AFZLLJW6PH";
    }

    private void AttachEvents()
    {
      m_mnuFindRoster.ItemClick += new ItemClickEventHandler(OnMenuItemClick);
      m_mnuSync.ItemClick += new ItemClickEventHandler(OnMenuItemClick);
    }

    /// <summary>
    /// The wait cursor is restored in finally. SyncRoster is async void, so control comes back here
    /// at its first unfinished await, and the wait cursor covers only the work before that point.
    /// </summary>
    private void OnMenuItemClick(object sender, ItemClickEventArgs e)
    {
      Cursor previousCursor = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        if (e.Item == m_mnuFindRoster)
        {
          FindRoster();
          return;
        }

        if (e.Item == m_mnuSync)
        {
          SyncRoster();
        }
      }
      finally
      {
        Cursor.Current = previousCursor;
      }
    }

    /// <summary>
    /// With multi-select on, several rows may be selected, but only the focused row is used. No
    /// selection, or a row without a roster id, does nothing. The navigation bar is switched to the
    /// roster item type first, then the roster id is sent in an IdEventArgs.
    /// </summary>
    private void FindRoster()
    {
      if (m_grvMain.SelectedRowsCount == 0)
      {
        return;
      }

      GatheringListView listView = m_grvMain.GetRow(m_grvMain.FocusedRowHandle) as GatheringListView;
      if (listView?.RosterId == null)
      {
        return;
      }

      Actions.PerformAction("BOSFILDKR2", "SYwShFhLNd", this, new ShowNavBarItemArgs(Framework.Main.Shell.Types.Utils.ConvertEntityType(ItemType.Roster)));
      IdEventArgs args = new IdEventArgs(listView.RosterId.Value);
      Actions.PerformAction("CSpCPd", "BVjC93", this, args);
    }

    /// <summary>
    /// If the token is cancelled before the work starts, awaiting throws
    /// OperationCanceledException, which is swallowed so no error box appears. A server call that
    /// is already running is not interrupted by the token.
    /// </summary>
    private async void SyncRoster()
    {
      if (m_grvMain.SelectedRowsCount == 0)
      {
        return;
      }

      GatheringListView listView = m_grvMain.GetRow(m_grvMain.FocusedRowHandle) as GatheringListView;
      if (listView?.RosterId == null)
      {
        return;
      }

      string message = LanguageService.GetString("RTuIsDcRYMlNxcJqpxG", new object[]
                                                                        {
                                                                          LanguageService.GetString("nHIDeGGjAXModFW"),
                                                                          listView.Name
                                                                        });
      string caption = LanguageService.GetString("OJfOzXnthSblpPwD87X");
      if (PELDEBEXMessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
      {
        return;
      }

      CancellationTokenSource cancellation = new CancellationTokenSource();
      // The using block disposes the loading form only after the awaited task finishes or fails,
      // so the form stays up for the whole server call.
      using (FrmLoading loadingForm = new FrmLoading(cancellation, true))
      {
        cancellation.Token.Register(() => loadingForm.CancellationTokenRegistration());
        loadingForm.Show();

        try
        {
          await Task.Run(() => { ServerProvider.Server.GatheringDB.SyncFromRoster(listView.Id); }, cancellation.Token);
        }
        catch (OperationCanceledException)
        {
        }
        catch (Exception ex)
        {
          // Any other failure is logged with its exception and reported in an error box, reusing
          // the caption variable.
          Logger.LogError(ex, "sKKGAiBGuWADRwrmZAT");
          string errorMessage = LanguageService.GetString("ZrCrHiVd43");
          caption = LanguageService.GetString("dCmgGOw2eVD");
          PELDEBEXMessageBox.Show(errorMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
      }
    }

    /// <summary>
    /// These overrides feed the base panel: the server's gathering store as data source, localized
    /// singular and plural names, and the item type.
    /// </summary>
    protected override IEntityDB<Gathering, GatheringListView> EntityDB
    {
      get
      {
        return ServerProvider.Server.GatheringDB;
      }
    }

    protected override string EntityName
    {
      get
      {
        return LanguageService.GetString("nHIDeGGjAXModFW");
      }
    }

    protected override string EntityNamePlural
    {
      get
      {
        return LanguageService.GetString("hThewiBnZrCs");
      }
    }

    protected override ItemType CurrentItemType
    {
      get
      {
        return ItemType.Gathering;
      }
    }

    /// <summary>
    /// Every row gets the same gathering icon; the argument is not consulted.
    /// </summary>
    protected override Image GetIcon(GatheringListView listView)
    {
      return ControlIconList.ImageList.Images[ControlIconList.Gathering];
    }

    protected override GatheringListViewModel CreateListViewModel(ListResponse<GatheringListView> listViews)
    {
      return new GatheringListViewModel(listViews);
    }

    /// <summary>
    /// Null rows are ignored; otherwise the row id is passed to an action that handles editing.
    /// </summary>
    protected override void Edit(GatheringListView listView)
    {
      if (listView == null)
      {
        return;
      }

      Actions.PerformAction("WPgcTUk6zTYe5FF", "gTm8MqYiE2y8LJt", this, new IdEventArgs(listView.Id));
    }

    /// <summary>
    /// Base buttons are set first. The two extra items are then enabled only when exactly one row
    /// is selected, so 0 or 2 selected rows disable both. EndUpdate sits in finally so an exception
    /// cannot leave bar updates suspended.
    /// </summary>
    protected override void SetButtons()
    {
      base.SetButtons();
      m_barManager.BeginUpdate();
      try
      {
        if (m_grvMain.SelectedRowsCount == 1)
        {
          m_mnuFindRoster.Enabled = m_mnuSync.Enabled = true;
        }
        else
        {
          m_mnuFindRoster.Enabled = m_mnuSync.Enabled = false;
        }
      }
      finally
      {
        m_barManager.EndUpdate();
      }
    }

    /// <summary>
    /// Only the name column and roster menu captions are re-localized here.
    /// </summary>
    protected override void OnLanguageChanged()
    {
      base.OnLanguageChanged();
      m_colName.Caption = LanguageService.GetString("XXD576q7djcCM2SSihS");
      m_mnuFindRoster.Caption = LanguageService.GetString("cmOeQUB6YAgm8mAvANK");
    }

    /// <summary>
    /// Designer components are disposed only on explicit disposal, then the base releases its own
    /// resources.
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
    /// The base controls are held in BeginInit and suspended layout while the two menu items and
    /// four columns are created, added to the bar and grid, and styled. EndInit and ResumeLayout
    /// follow in the same order. The menu items take ids 44 and 45, below the bar manager's
    /// MaxItemId of 46.
    /// </summary>
    private void InitializeComponent()
    {
      m_mnuFindRoster = new DevExpress.XtraBars.BarButtonItem();
      m_mnuSync = new DevExpress.XtraBars.BarButtonItem();
      m_colName = new DevExpress.XtraGrid.Columns.GridColumn();
      m_colCreator = new DevExpress.XtraGrid.Columns.GridColumn();
      m_colGuid = new DevExpress.XtraGrid.Columns.GridColumn();
      m_colCreatedOn = new DevExpress.XtraGrid.Columns.GridColumn();
      ((System.ComponentModel.ISupportInitialize)(m_grdMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(m_barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(m_ppuMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(m_bdsMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(m_grvMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(m_repPictureEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(m_bdsListView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(m_splMain)).BeginInit();
      m_splMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(m_pucDateBrowser)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(m_pnlTop)).BeginInit();
      base.SuspendLayout();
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
      this.m_grdMain.Location = new System.Drawing.Point(0, 4);
      this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.m_repPictureEdit });
      this.m_grdMain.Size = new System.Drawing.Size(1164, 689);
      // 
      // m_barMain
      // 
      this.m_barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuFindRoster), new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSync) });
      this.m_barMain.OptionsBar.AllowQuickCustomization = false;
      this.m_barMain.OptionsBar.DisableClose = true;
      this.m_barMain.OptionsBar.DisableCustomization = true;
      this.m_barMain.OptionsBar.UseWholeRow = true;
      // 
      // m_barManager
      // 
      this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.m_mnuFindRoster, this.m_mnuSync });
      this.m_barManager.MaxItemId = 46;
      // 
      // m_grvMain
      // 
      this.m_grvMain.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(236, 246, 255);
      this.m_grvMain.Appearance.Empty.Options.UseBackColor = true;
      this.m_grvMain.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(236, 246, 255);
      this.m_grvMain.Appearance.EvenRow.Options.UseBackColor = true;
      this.m_grvMain.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(38, 109, 189);
      this.m_grvMain.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
      this.m_grvMain.Appearance.FocusedRow.Options.UseBackColor = true;
      this.m_grvMain.Appearance.FocusedRow.Options.UseFont = true;
      this.m_grvMain.Appearance.FocusedRow.Options.UseForeColor = true;
      this.m_grvMain.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(105, 170, 225);
      this.m_grvMain.Appearance.HideSelectionRow.Options.UseBackColor = true;
      this.m_grvMain.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(104, 184, 251);
      this.m_grvMain.Appearance.HorzLine.Options.UseBackColor = true;
      this.m_grvMain.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(247, 251, 255);
      this.m_grvMain.Appearance.OddRow.Options.UseBackColor = true;
      this.m_grvMain.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(83, 155, 215);
      this.m_grvMain.Appearance.SelectedRow.Options.UseBackColor = true;
      this.m_grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.m_colName, this.m_colCreator, this.m_colGuid, this.m_colCreatedOn });
      this.m_grvMain.OptionsBehavior.Editable = false;
      this.m_grvMain.OptionsBehavior.ReadOnly = true;
      this.m_grvMain.OptionsNavigation.AutoFocusNewRow = true;
      this.m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.m_grvMain.OptionsSelection.MultiSelect = true;
      this.m_grvMain.OptionsView.EnableAppearanceEvenRow = true;
      this.m_grvMain.OptionsView.EnableAppearanceOddRow = true;
      this.m_grvMain.OptionsView.ShowGroupPanel = false;
      this.m_grvMain.OptionsView.ShowIndicator = false;
      this.m_grvMain.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
      // 
      // m_splMain
      // 
      this.m_splMain.Location = new System.Drawing.Point(0, 31);
      this.m_splMain.Size = new System.Drawing.Size(1164, 693);
      // 
      // m_mnuFindRoster
      // 
      this.m_mnuFindRoster.Caption = "ロースター検索";
      this.m_mnuFindRoster.Id = 44;
      this.m_mnuFindRoster.Name = "m_mnuFindRoster";
      // 
      // m_mnuSync
      // 
      this.m_mnuSync.Caption = "同期";
      this.m_mnuSync.Id = 45;
      this.m_mnuSync.Name = "m_mnuSync";
      // 
      // m_colName
      // 
      this.m_colName.Caption = "集合予定名称";
      this.m_colName.Name = "m_colName";
      this.m_colName.OptionsColumn.FixedWidth = true;
      this.m_colName.Visible = true;
      this.m_colName.VisibleIndex = 1;
      // 
      // m_colCreator
      // 
      this.m_colCreator.Caption = "XK6IakRpux";
      this.m_colCreator.Name = "m_colCreator";
      this.m_colCreator.OptionsColumn.FixedWidth = true;
      this.m_colCreator.Visible = true;
      this.m_colCreator.VisibleIndex = 2;
      // 
      // m_colGuid
      // 
      this.m_colGuid.Caption = "ELT0IKVC4a";
      this.m_colGuid.Name = "m_colGuid";
      this.m_colGuid.OptionsColumn.FixedWidth = true;
      this.m_colGuid.Visible = true;
      this.m_colGuid.VisibleIndex = 3;
      // 
      // m_colCreatedOn
      // 
      this.m_colCreatedOn.Caption = "AFZLLJW6PH";
      this.m_colCreatedOn.Name = "m_colCreatedOn";
      this.m_colCreatedOn.OptionsColumn.FixedWidth = true;
      this.m_colCreatedOn.Visible = true;
      this.m_colCreatedOn.VisibleIndex = 4;
      // 
      // CtrlGatheringBasePanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "CtrlGatheringBasePanel";
      ((System.ComponentModel.ISupportInitialize)(m_grdMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(m_barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(m_ppuMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(m_bdsMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(m_grvMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(m_repPictureEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(m_bdsListView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(m_splMain)).EndInit();
      m_splMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(m_pucDateBrowser)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(m_pnlTop)).EndInit();
      base.ResumeLayout(false);
      base.PerformLayout();
    }
  }
}
