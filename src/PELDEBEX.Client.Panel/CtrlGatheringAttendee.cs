/*
 * Shows a gathering's attendees in an editable grid, keeps track of which attendees were edited,
 * and routes toolbar, context-menu and double-click actions to navigation, report events and Excel
 * export. Bind wraps the view model's attendee list as the grid's data source and resets the edit
 * tracking. Cell edits record the attendee by Id, UpdatedAttendees returns those records, and
 * ClearModifiedDictionary empties them. The constructor must call InitializeComponent before the
 * Init methods, because those methods configure the bars, grid and editors it creates.
 */
namespace PELDEBEX.Client.Panel
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Drawing;
   using System.Linq;
   using System.Windows.Forms;
   using Access.Cache.Shared;
   using DevExpress.Data;
   using DevExpress.Utils;
   using DevExpress.XtraBars;
   using DevExpress.XtraEditors.Controls;
   using DevExpress.XtraEditors.Repository;
   using DevExpress.XtraGrid;
   using DevExpress.XtraGrid.Columns;
   using DevExpress.XtraGrid.Views.Base;
   using BaseView = DevExpress.XtraGrid.Views.Base.BaseView;
   using DevExpress.XtraGrid.Views.Grid;
   using DevExpress.XtraGrid.Views.Grid.ViewInfo;
   using Framework;
   using Framework.Business;
   using Framework.Container;
   using Framework.Entity.EntityDetail;
   using Framework.Entity.EntityDetail.EventArgs;
   using Framework.Gathering;
   using Framework.Gathering.EventArgs;
   using Framework.Main.BusinessPanel.EventArgs;
   using Framework.Main.Shell;
   using Framework.Main.Shell.EventArgs;
   using Global.Service.Event;
   using Icon;
   using Language;
   using Library.FormLibrary;
   using Microsoft.Extensions.Logging;
   using ServerCluster.Module;
   using ServerCluster.Object;
   using PELDEBEX.Utils.Common;

   public class CtrlGatheringAttendee : CtrlGatheringAttendeeBase
   {
      /// <summary>
      /// Created once per type in the static constructor from the declaring type, which is found
      /// through reflection. Only the export failure path uses it.
      /// </summary>
      private static readonly ILogger _logger;

      /// <summary>
      /// Edited attendees keyed by Id, so editing several cells of one row keeps a single entry. It
      /// is cleared on each Bind and by ClearModifiedDictionary, and read through UpdatedAttendees.
      /// </summary>
      private readonly IDictionary<Guid, GatheringAttendee> m_dicAttendee;

      /// <summary>
      /// Wrapper over the bound gathering's attendee list that serves as the grid's data source.
      /// Each Bind replaces it.
      /// </summary>
      private BindingList<GatheringAttendee> m_blAttendee;

      static CtrlGatheringAttendee()
      {
         _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
      }

      public CtrlGatheringAttendee()
      {
         InitializeComponent();

         InitFilterComponent();

         InitMainComponent();

         RegisterPrimaryKeys();

         // The dictionary is created after the grid handlers are attached, but those handlers only
         // run on user input after construction, when it already exists.
         m_dicAttendee = new Dictionary<Guid, GatheringAttendee>();
      }

      #region -   Init Methods   -

      private void InitFilterComponent()
      {
         SuspendLayout();
         // Keeps data settings such as sorting and filtering out of saved and restored grid
         // layouts.
         m_gridView.OptionsLayout.StoreDataSettings = false;

         barManager.Images = ControlIconList.ImageList;

         bbiFind.ImageIndex = ControlIconList.FindEntity;

         bbiExport2Excel.ImageIndex = ControlIconList.Excel;
         bbiCustomReport.ImageIndex = ControlIconList.Report;
         bbiGatheringAnalyzeProposal.ImageIndex = ControlIconList.Report;
         bbiParticipant.ImageIndex = ControlIconList.Report;
         btnReport.ImageIndex = ControlIconList.Report;

         ricicEntityType.SmallImages = ControlIconList.ImageList;
         // Each item's value is the icon index itself, so the integer supplied for the unbound
         // column both selects the item and its image. The captions are empty, so only the icon
         // shows.
         ricicEntityType.Items.AddRange(new[]
         {
            new ImageComboBoxItem("", ControlIconList.Company, ControlIconList.Company), new ImageComboBoxItem("", ControlIconList.Contact, ControlIconList.Contact)
         });

         ChangeUILanguage();

         ResumeLayout();
         PerformLayout();
      }

      private void RegisterPrimaryKeys()
      {
      }

      private void InitMainComponent()
      {
         // All five buttons share one handler that dispatches on the clicked item.
         bbiFind.ItemClick += OnBbiItemClick;
         bbiExport2Excel.ItemClick += OnBbiItemClick;
         bbiGatheringAnalyzeProposal.ItemClick += OnBbiItemClick;
         bbiCustomReport.ItemClick += OnBbiItemClick;
         bbiParticipant.ItemClick += OnBbiItemClick;

         m_gridView.PopupMenuShowing += OnGridViewPopupMenuShowing;

         m_gridView.FocusedRowChanged += OnGridView_FocusedRowChanged;

         m_gridView.CellValueChanging += OnGridView_CellValueChanging;

         m_gridView.CustomUnboundColumnData += OnGridView_CustomUnboundColumnData;

         m_gridView.DoubleClick += OnGridView_DoubleClick;
      }

      #endregion

      #region -   Event Handlers   -

      private void OnGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
      {
         UpdateTopBarButtonStatus();
      }

      private void OnGridViewPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
      {
         // Only a right-click over a row opens the menu. The row under the pointer is focused
         // first, so Find, the menu's only item, acts on that row rather than on the row focused
         // before. e.Point is in grid coordinates and is converted to screen coordinates for
         // ShowPopup.
         if (e.HitInfo.InRow)
         {
            GridView view = (GridView)sender;
            view.FocusedRowHandle = e.HitInfo.RowHandle;

            var hitPoint = view.GridControl.PointToScreen(e.Point);

            popupMenu.ShowPopup(hitPoint, view.GridControl);
         }
      }

      private void OnBbiItemClick(object sender, ItemClickEventArgs e)
      {
         // The wait cursor stays on for the whole action, and the finally block restores the
         // previous cursor even if the action throws.
         Cursor crrentCursor = Cursor.Current;
         Cursor.Current = Cursors.WaitCursor;
         try
         {
            if (e.Item == bbiFind)
            {
               OnFindEntityItemClick();
            }
            else if (e.Item == bbiExport2Excel)
            {
               OnExportItemClick();
            }
            else if (e.Item == bbiCustomReport)
            {
               OnBbiCustomReportItemClick();
            }
            else if (e.Item == bbiGatheringAnalyzeProposal)
            {
               OnBbiGatheringAnalyzeProposalItemClick();
            }
            else if (e.Item == bbiParticipant)
            {
               OnbbiParticipantItemClick();
            }
         }
         finally
         {
            Cursor.Current = crrentCursor;
         }
      }

      /// <summary>
      /// The three report handlers differ only in the report type. Each publishes the current
      /// gathering entity through the event service and does nothing when no entity is bound.
      /// </summary>
      private void OnBbiGatheringAnalyzeProposalItemClick()
      {
         if (ViewModel?.Entity == null)
            return;

         ServiceContainer.Resolve<IEventService>().Publish(new CustomReportGatheringArgs(ViewModel?.Entity, CustomReportGatheringType.GatheringAnalyzeProposal));
      }

      private void OnbbiParticipantItemClick()
      {
         if (ViewModel?.Entity == null)
            return;

         ServiceContainer.Resolve<IEventService>().Publish(new CustomReportGatheringArgs(ViewModel?.Entity, CustomReportGatheringType.Participant));
      }

      private void OnBbiCustomReportItemClick()
      {
         if (ViewModel?.Entity == null)
            return;

         ServiceContainer.Resolve<IEventService>().Publish(new CustomReportGatheringArgs(ViewModel?.Entity, CustomReportGatheringType.ProfitAndFeeReport));
      }

      private void OnFindEntityItemClick()
      {
         GatheringAttendee attendee = m_gridView.GetFocusedRow() as GatheringAttendee;
         if (attendee == null)
            return;

         // The attendee's type is converted to EntityType through its name. Enum.Parse throws if
         // the name is not an EntityType member.
         Entity entity = new Entity((EntityType)Enum.Parse(typeof(EntityType), attendee.EntityType.ToString()), attendee.EntityId);
         ShowInNavBar(entity);
      }

      private void OnExportItemClick()
      {
         // Pre-fills the file name with the gathering's name when that name is not blank.
         // Otherwise the dialog keeps whatever name it already holds.
         if (!string.IsNullOrWhiteSpace(ViewModel.Entity?.Name))
         {
            m_SaveFileDialog.FileName = ViewModel.Entity?.Name;
         }

         if (m_SaveFileDialog.ShowDialog(this) == DialogResult.OK)
         {
            try
            {
               // Any failure while writing the file is logged and reported in an information box
               // instead of propagating.
               m_gridView.ExportToXls(m_SaveFileDialog.FileName);
            }
            catch (Exception ex)
            {
               _logger.LogError(ex, "Failed to export Excel file for gathering attendees");
               PELDEBEXMessageBox.Show(LanguageService.GetString("Info.ExcelNotOpen"), LanguageService.GetString("Common.Export"), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
         }
      }

      private void ShowInNavBar(Entity entity)
      {
         // The entity must resolve through CommonDB. If it does not, the user sees a warning and
         // no navigation happens.
         var entityItem = CommonDB.GetEntityItem(entity);
         if (entityItem == null)
         {
            PELDEBEXMessageBox.Show(LanguageService.GetString("Ide.Message.NoFindEntity"), LanguageService.GetString("Common.Tips"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
         }

         SelectItemsArgs args = new SelectItemsArgs(entity.EntityType, new List<IEntityItem>
         {
            entityItem
         });
         // The order matters: the navigation list for the entity's type is loaded first, using the
         // shell's own type converted from EntityType, and the found item is then shown in it.
         Actions.PerformAction("LoadControlItems", "Gathering.Panel.ItemsService", this, new ShowNavBarItemArgs(Framework.Main.Shell.Types.Utils.ConvertEntityType(entity.EntityType)));
         Actions.PerformAction("ShowControlItems", "Gathering.Panel.ItemsService", this, args);
      }

      private void UpdateTopBarButtonStatus()
      {
         barManager.BeginUpdate();
         try
         {
            // Runs on every focus change. Find and Export are hidden when no row is selected and
            // shown otherwise. BeginUpdate and EndUpdate batch both changes.
            if (m_gridView.SelectedRowsCount == 0)
            {
               bbiFind.Visibility =
                   bbiExport2Excel.Visibility =
                       BarItemVisibility.Never;
            }
            else
            {
               bbiFind.Visibility =
                   bbiExport2Excel.Visibility =
                       BarItemVisibility.Always;
            }
         }
         finally
         {
            barManager.EndUpdate();
         }
      }

      private void OnGridView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
      {
         // Supplies the icon column's value on read. For example, a Company attendee yields
         // ControlIconList.Company, which matches the combo item with that value. Any other entity
         // type leaves Value unset, so no icon is shown. Writes are ignored because the column is
         // read-only.
         if (e.Column == gridColIsCompany)
         {
            if (e.IsGetData)
            {
               GatheringAttendee attendee = e.Row as GatheringAttendee;

               if (attendee == null)
                  return;

               if (attendee.EntityType == EntityType.Company)
               {
                  e.Value = ControlIconList.Company;
               }
               else if (attendee.EntityType == EntityType.Contact)
               {
                  e.Value = ControlIconList.Contact;
               }
            }
         }
      }

      private void OnGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
      {
         // Stores the attendee object itself, which is a reference type, so UpdatedAttendees
         // reflects its values at the time it is read. The change notification lets listeners
         // re-query that list.
         GatheringAttendee attendee = m_gridView.GetRow(e.RowHandle) as GatheringAttendee;
         if (attendee == null)
            return;
         m_dicAttendee[attendee.Id] = attendee;
         OnPropertyChanged("UpdatedAttendees");
      }

      private void OnGridView_DoubleClick(object sender, EventArgs e)
      {
         GridView view = (GridView)sender;
         // MousePosition is in screen coordinates and must be made grid-relative for CalcHitInfo.
         // A double-click over headers, footer or empty space opens nothing.
         var mousePos = view.GridControl.PointToClient(Control.MousePosition);

         ShowEntityDetail(view, mousePos);
      }

      private void ShowEntityDetail(GridView view, Point point)
      {
         GridHitInfo info = view.CalcHitInfo(point);
         if (info.InRow || info.InRowCell)
         {
            GatheringAttendee attendee = m_gridView.GetRow(info.RowHandle) as GatheringAttendee;
            if (attendee == null)
               return;

            IEntityItem entityItem;
            // Any type other than Contact is looked up as a company.
            if (attendee.EntityType == EntityType.Contact)
            {
               entityItem = ContactDB.ContactFromContactId(attendee.EntityId);
            }
            else
            {
               entityItem = CompanyDB.CompanyFromCompanyId(attendee.EntityId);
            }

            // When the entity cannot be found, a warning naming the attendee's full name is shown
            // and no form opens.
            if (entityItem == null)
            {
               string caption = LanguageService.GetString("Common.TipsTitle");
               string info2 = string.Format(LanguageService.GetString("Gathering.AttendeeNotExist"), attendee.FullName);

               PELDEBEXMessageBox.Show(this, info2, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
               return;
            }

            LoadFormArgs args = new LoadFormArgs(new Entity((EntityType)Enum.Parse(typeof(EntityType), attendee.EntityType.ToString()), attendee.EntityId));
            Actions.PerformAction("ShowItemForm", "Gathering.Panel.ItemsService", this, args);
         }
      }

      #endregion

      #region -   Override Methods   -

      public override void Bind(GatheringViewModel viewModel)
      {
         // base.Bind runs first so ViewModel is set before the grid is rebound. viewModel.Entity
         // must be non-null here.
         base.Bind(viewModel);

         // BindingList wraps the entity's list rather than copying it, so grid changes land
         // directly in Entity.Attendees.
         m_blAttendee = new BindingList<GatheringAttendee>(viewModel.Entity.Attendees);

         _gridControl.DataSource = m_blAttendee;
         // Edits recorded for the previously bound gathering are discarded.
         m_dicAttendee.Clear();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }

      #endregion

      #region -   Methods   -

      /// <summary>
      /// Returns a new list with one entry per edited Id, in dictionary order. Later edits do not
      /// change which attendees an already returned list contains.
      /// </summary>
      public IList<GatheringAttendee> UpdatedAttendees
      {
         get
         {
            return m_dicAttendee.Values.ToList();
         }
      }

      /// <summary>
      /// Lets the owner reset tracking, for example after saving, so that later edits start from an
      /// empty set.
      /// </summary>
      public void ClearModifiedDictionary()
      {
         m_dicAttendee.Clear();
      }

      #endregion

      #region -   Component Designer generated code   -

      /// <summary>
      /// Container for designer components; Dispose releases it when disposing is true.
      /// </summary>
      private IContainer components;
      private BarManager barManager;
      private Bar barTools;
      private BarButtonItem bbiFind;
      private BarButtonItem bbiExport2Excel;
      private BarEditItem bbiSearch;
      private RepositoryItemSearchControl repositoryItemSearchControl;
      private BarSubItem btnReport;
      private BarButtonItem bbiGatheringAnalyzeProposal;
      private BarButtonItem bbiCustomReport;
      private BarButtonItem bbiParticipant;
      private BarDockControl barDockControlTop;
      private BarDockControl barDockControlBottom;
      private BarDockControl barDockControlLeft;
      private BarDockControl barDockControlRight;
      private PopupMenu popupMenu;
      private SaveFileDialog m_SaveFileDialog;
      private GridControl _gridControl;
      private GridView m_gridView;
      private GridColumn gridColIsCompany;
      private RepositoryItemImageComboBox ricicEntityType;
      private GridColumn gridColName;
      private GridColumn gridColYesNo;
      private RepositoryItemImageComboBox ricicYesNo;
      private GridColumn gridColNumber1;
      private RepositoryItemSpinEdit riseNumber;
      private GridColumn gridColNumber2;
      private GridColumn gridColNumber3;
      private GridColumn gridColNumber4;
      private GridColumn gridColNumber5;
      private GridColumn gridColNumber6;
      private GridColumn gridColAmount1;
      private GridColumn gridColAmount2;
      private GridColumn gridColText;
      private GridColumn gridColHidden1;
      private GridColumn gridColHidden2;
      private GridColumn gridColHidden3;
      private GridColumn gridColHidden4;
      private RepositoryItemComboBox ricbCombo;

      /// <summary>
      /// Builds a toolbar with Find, Export, a search box bound to the grid, and a report submenu
      /// holding the three report buttons. It also builds the grid with an icon column, a count
      /// summary on the name column, sum summaries on the number and amount columns, and four
      /// columns that are not set visible. Every component is wrapped in BeginInit and EndInit so
      /// its settings apply together.
      /// </summary>
      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
         barManager = new BarManager(components);
         barTools = new Bar();
         bbiFind = new BarButtonItem();
         bbiExport2Excel = new BarButtonItem();
         bbiSearch = new BarEditItem();
         repositoryItemSearchControl = new RepositoryItemSearchControl();
         btnReport = new BarSubItem();
         bbiGatheringAnalyzeProposal = new BarButtonItem();
         bbiCustomReport = new BarButtonItem();
         bbiParticipant = new BarButtonItem();
         barDockControlTop = new BarDockControl();
         barDockControlBottom = new BarDockControl();
         barDockControlLeft = new BarDockControl();
         barDockControlRight = new BarDockControl();
         popupMenu = new PopupMenu(components);
         m_SaveFileDialog = new SaveFileDialog();
         _gridControl = new GridControl();
         m_gridView = new GridView();
         gridColIsCompany = new GridColumn();
         ricicEntityType = new RepositoryItemImageComboBox();
         gridColName = new GridColumn();
         gridColYesNo = new GridColumn();
         ricicYesNo = new RepositoryItemImageComboBox();
         gridColNumber1 = new GridColumn();
         riseNumber = new RepositoryItemSpinEdit();
         gridColNumber2 = new GridColumn();
         gridColNumber3 = new GridColumn();
         gridColNumber4 = new GridColumn();
         gridColNumber5 = new GridColumn();
         gridColNumber6 = new GridColumn();
         gridColAmount1 = new GridColumn();
         gridColAmount2 = new GridColumn();
         gridColText = new GridColumn();
         gridColHidden1 = new GridColumn();
         gridColHidden2 = new GridColumn();
         gridColHidden3 = new GridColumn();
         gridColHidden4 = new GridColumn();
         ricbCombo = new RepositoryItemComboBox();
         ((ISupportInitialize)m_bdsViewModel).BeginInit();
         ((ISupportInitialize)m_bdsEntity).BeginInit();
         ((ISupportInitialize)barManager).BeginInit();
         ((ISupportInitialize)repositoryItemSearchControl).BeginInit();
         ((ISupportInitialize)popupMenu).BeginInit();
         ((ISupportInitialize)_gridControl).BeginInit();
         ((ISupportInitialize)m_gridView).BeginInit();
         ((ISupportInitialize)ricicEntityType).BeginInit();
         ((ISupportInitialize)ricicYesNo).BeginInit();
         ((ISupportInitialize)riseNumber).BeginInit();
         ((ISupportInitialize)ricbCombo).BeginInit();
         SuspendLayout();

         // barManager
         barManager.Bars.AddRange(new Bar[] { barTools });
         barManager.DockControls.Add(barDockControlTop);
         barManager.DockControls.Add(barDockControlBottom);
         barManager.DockControls.Add(barDockControlLeft);
         barManager.DockControls.Add(barDockControlRight);
         barManager.Form = this;
         barManager.Items.AddRange(new BarItem[] { bbiSearch, bbiFind, bbiExport2Excel, btnReport, bbiGatheringAnalyzeProposal, bbiCustomReport, bbiParticipant });
         barManager.MaxItemId = 11;
         barManager.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemSearchControl });

         // barTools
         barTools.BarName = LocalizedStrings.Table.Get(1104);
         barTools.CanDockStyle = BarCanDockStyle.Top;
         barTools.DockCol = 0;
         barTools.DockRow = 0;
         barTools.DockStyle = BarDockStyle.Top;
         barTools.FloatLocation = new Point(582, 157);
         barTools.LinksPersistInfo.AddRange(new LinkPersistInfo[]
         {
            new LinkPersistInfo(BarLinkUserDefines.PaintStyle, bbiFind, "", true, true, true, 0, null, BarItemPaintStyle.Standard),
            new LinkPersistInfo(bbiExport2Excel, true),
            new LinkPersistInfo(bbiSearch, true),
            new LinkPersistInfo(btnReport, true)
         });
         barTools.OptionsBar.AllowQuickCustomization = false;
         barTools.OptionsBar.DisableClose = true;
         barTools.OptionsBar.DisableCustomization = true;
         barTools.OptionsBar.RotateWhenVertical = false;
         barTools.OptionsBar.UseWholeRow = true;
         barTools.Text = LocalizedStrings.Table.Get(1104);

         // bbiFind
         bbiFind.Caption = LocalizedStrings.Table.Get(1116);
         bbiFind.Id = 4;
         bbiFind.Name = LocalizedStrings.Table.Get(1128);

         // bbiExport2Excel
         bbiExport2Excel.Caption = LocalizedStrings.Table.Get(1150);
         bbiExport2Excel.Id = 6;
         bbiExport2Excel.Name = LocalizedStrings.Table.Get(1176);

         // bbiSearch
         bbiSearch.Alignment = BarItemLinkAlignment.Right;
         bbiSearch.Caption = LocalizedStrings.Table.Get(1212);
         bbiSearch.Edit = repositoryItemSearchControl;
         bbiSearch.EditWidth = 294;
         bbiSearch.Id = 3;
         bbiSearch.Name = LocalizedStrings.Table.Get(1240);

         // repositoryItemSearchControl
         repositoryItemSearchControl.AutoHeight = false;
         repositoryItemSearchControl.Buttons.AddRange(new EditorButton[] { new ClearButton(), new SearchButton() });
         repositoryItemSearchControl.Client = _gridControl;
         repositoryItemSearchControl.Name = LocalizedStrings.Table.Get(1266);

         // btnReport
         btnReport.Caption = LocalizedStrings.Table.Get(1326);
         btnReport.Id = 7;
         btnReport.LinksPersistInfo.AddRange(new LinkPersistInfo[]
         {
            new LinkPersistInfo(bbiGatheringAnalyzeProposal),
            new LinkPersistInfo(bbiCustomReport),
            new LinkPersistInfo(bbiParticipant)
         });
         btnReport.Name = LocalizedStrings.Table.Get(1342);
         btnReport.PaintStyle = BarItemPaintStyle.CaptionGlyph;

         // bbiGatheringAnalyzeProposal
         bbiGatheringAnalyzeProposal.Caption = LocalizedStrings.Table.Get(1374);
         bbiGatheringAnalyzeProposal.Id = 8;
         bbiGatheringAnalyzeProposal.Name = LocalizedStrings.Table.Get(1402);

         // bbiCustomReport
         bbiCustomReport.Caption = LocalizedStrings.Table.Get(1446);
         bbiCustomReport.Id = 9;
         bbiCustomReport.Name = LocalizedStrings.Table.Get(1492);

         // bbiParticipant
         bbiParticipant.Caption = LocalizedStrings.Table.Get(1546);
         bbiParticipant.Id = 10;
         bbiParticipant.Name = LocalizedStrings.Table.Get(1592);

         // barDockControlTop
         barDockControlTop.CausesValidation = false;
         barDockControlTop.Dock = DockStyle.Top;
         barDockControlTop.Location = new Point(0, 0);
         barDockControlTop.Manager = barManager;
         barDockControlTop.Size = new Size(596, 29);

         // barDockControlBottom
         barDockControlBottom.CausesValidation = false;
         barDockControlBottom.Dock = DockStyle.Bottom;
         barDockControlBottom.Location = new Point(0, 597);
         barDockControlBottom.Manager = barManager;
         barDockControlBottom.Size = new Size(596, 0);

         // barDockControlLeft
         barDockControlLeft.CausesValidation = false;
         barDockControlLeft.Dock = DockStyle.Left;
         barDockControlLeft.Location = new Point(0, 29);
         barDockControlLeft.Manager = barManager;
         barDockControlLeft.Size = new Size(0, 568);

         // barDockControlRight
         barDockControlRight.CausesValidation = false;
         barDockControlRight.Dock = DockStyle.Right;
         barDockControlRight.Location = new Point(596, 29);
         barDockControlRight.Manager = barManager;
         barDockControlRight.Size = new Size(0, 568);

         // popupMenu
         popupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(bbiFind) });
         popupMenu.Manager = barManager;
         popupMenu.Name = LocalizedStrings.Table.Get(1646);

         // m_SaveFileDialog
         m_SaveFileDialog.DefaultExt = LocalizedStrings.Table.Get(1668);
         m_SaveFileDialog.FileName = LocalizedStrings.Table.Get(1678);
         m_SaveFileDialog.Filter = LocalizedStrings.Table.Get(1706);

         // _gridControl
         _gridControl.Dock = DockStyle.Fill;
         _gridControl.Location = new Point(0, 29);
         _gridControl.MainView = m_gridView;
         _gridControl.Name = LocalizedStrings.Table.Get(1744);
         _gridControl.RepositoryItems.AddRange(new RepositoryItem[] { ricbCombo, ricicYesNo, ricicEntityType, riseNumber });
         _gridControl.Size = new Size(596, 568);
         _gridControl.TabIndex = 4;
         _gridControl.ViewCollection.AddRange(new BaseView[] { m_gridView });

         // m_gridView
         m_gridView.BorderStyle = BorderStyles.NoBorder;
         m_gridView.Columns.AddRange(new GridColumn[]
         {
            gridColIsCompany, gridColName, gridColYesNo, gridColNumber1, gridColNumber2, gridColNumber3, gridColNumber4, gridColNumber5,
            gridColNumber6, gridColAmount1, gridColAmount2, gridColText, gridColHidden1, gridColHidden2, gridColHidden3, gridColHidden4
         });
         m_gridView.GridControl = _gridControl;
         m_gridView.Name = LocalizedStrings.Table.Get(1774);
         m_gridView.OptionsCustomization.AllowFilter = false;
         m_gridView.OptionsView.ColumnAutoWidth = false;
         m_gridView.OptionsView.ShowFooter = true;
         m_gridView.OptionsView.ShowGroupPanel = false;
         m_gridView.OptionsView.ShowIndicator = false;

         // gridColIsCompany
         gridColIsCompany.ColumnEdit = ricicEntityType;
         gridColIsCompany.FieldName = LocalizedStrings.Table.Get(1798);
         gridColIsCompany.Name = LocalizedStrings.Table.Get(1798);
         gridColIsCompany.OptionsColumn.AllowEdit = false;
         gridColIsCompany.OptionsColumn.AllowFocus = false;
         gridColIsCompany.OptionsColumn.AllowGroup = DefaultBoolean.False;
         gridColIsCompany.OptionsColumn.AllowIncrementalSearch = false;
         gridColIsCompany.OptionsColumn.AllowMerge = DefaultBoolean.False;
         gridColIsCompany.OptionsColumn.AllowMove = false;
         gridColIsCompany.OptionsColumn.AllowShowHide = false;
         gridColIsCompany.OptionsColumn.AllowSize = false;
         gridColIsCompany.OptionsColumn.ReadOnly = true;
         gridColIsCompany.OptionsColumn.ShowCaption = false;
         gridColIsCompany.OptionsFilter.AllowAutoFilter = false;
         gridColIsCompany.OptionsFilter.AllowFilter = false;
         gridColIsCompany.SortMode = ColumnSortMode.Value;
         gridColIsCompany.UnboundType = UnboundColumnType.Integer;
         gridColIsCompany.Visible = true;
         gridColIsCompany.VisibleIndex = 0;
         gridColIsCompany.Width = 25;

         // ricicEntityType
         ricicEntityType.AutoHeight = false;
         ricicEntityType.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
         ricicEntityType.Name = LocalizedStrings.Table.Get(1820);

         // gridColName
         gridColName.Caption = LocalizedStrings.Table.Get(1842);
         gridColName.FieldName = LocalizedStrings.Table.Get(1864);
         gridColName.MinWidth = 80;
         gridColName.Name = LocalizedStrings.Table.Get(1884);
         gridColName.OptionsColumn.AllowEdit = false;
         gridColName.OptionsColumn.ReadOnly = true;
         gridColName.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Count, LocalizedStrings.Table.Get(1864), LocalizedStrings.Table.Get(1914)) });
         gridColName.Visible = true;
         gridColName.VisibleIndex = 1;
         gridColName.Width = 264;

         // gridColYesNo
         gridColYesNo.Caption = LocalizedStrings.Table.Get(1940);
         gridColYesNo.ColumnEdit = ricicYesNo;
         gridColYesNo.FieldName = LocalizedStrings.Table.Get(1970);
         gridColYesNo.Name = LocalizedStrings.Table.Get(1998);
         gridColYesNo.Visible = true;
         gridColYesNo.VisibleIndex = 2;
         gridColYesNo.Width = 90;

         // ricicYesNo
         ricicYesNo.AutoHeight = false;
         ricicYesNo.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
         ricicYesNo.Items.AddRange(new ImageComboBoxItem[]
         {
            new ImageComboBoxItem(LocalizedStrings.Table.Get(2020), true, -1),
            new ImageComboBoxItem(LocalizedStrings.Table.Get(2030), false, -1)
         });
         ricicYesNo.Name = LocalizedStrings.Table.Get(2038);

         // gridColNumber1
         gridColNumber1.Caption = LocalizedStrings.Table.Get(2098);
         gridColNumber1.ColumnEdit = riseNumber;
         gridColNumber1.FieldName = LocalizedStrings.Table.Get(2130);
         gridColNumber1.Name = LocalizedStrings.Table.Get(2160);
         gridColNumber1.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
         gridColNumber1.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Sum, LocalizedStrings.Table.Get(2130), LocalizedStrings.Table.Get(2198)) });
         gridColNumber1.Visible = true;
         gridColNumber1.VisibleIndex = 3;
         gridColNumber1.Width = 85;

         // riseNumber
         riseNumber.AutoHeight = false;
         riseNumber.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
         riseNumber.IsFloatValue = false;
         riseNumber.Mask.EditMask = LocalizedStrings.Table.Get(2218);
         riseNumber.Name = LocalizedStrings.Table.Get(2228);
         riseNumber.NullText = LocalizedStrings.Table.Get(2278);

         // gridColNumber2
         gridColNumber2.Caption = LocalizedStrings.Table.Get(2284);
         gridColNumber2.ColumnEdit = riseNumber;
         gridColNumber2.FieldName = LocalizedStrings.Table.Get(2306);
         gridColNumber2.Name = LocalizedStrings.Table.Get(2340);
         gridColNumber2.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
         gridColNumber2.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Sum, LocalizedStrings.Table.Get(2306), LocalizedStrings.Table.Get(2198)) });
         gridColNumber2.Visible = true;
         gridColNumber2.VisibleIndex = 4;
         gridColNumber2.Width = 57;

         // gridColNumber3
         gridColNumber3.Caption = LocalizedStrings.Table.Get(2384);
         gridColNumber3.ColumnEdit = riseNumber;
         gridColNumber3.FieldName = LocalizedStrings.Table.Get(2404);
         gridColNumber3.Name = LocalizedStrings.Table.Get(2436);
         gridColNumber3.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
         gridColNumber3.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Sum, LocalizedStrings.Table.Get(2404), LocalizedStrings.Table.Get(2198)) });
         gridColNumber3.Visible = true;
         gridColNumber3.VisibleIndex = 5;
         gridColNumber3.Width = 58;

         // gridColNumber4
         gridColNumber4.Caption = LocalizedStrings.Table.Get(2478);
         gridColNumber4.ColumnEdit = riseNumber;
         gridColNumber4.FieldName = LocalizedStrings.Table.Get(2508);
         gridColNumber4.Name = LocalizedStrings.Table.Get(2542);
         gridColNumber4.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
         gridColNumber4.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Sum, LocalizedStrings.Table.Get(2508), LocalizedStrings.Table.Get(2198)) });
         gridColNumber4.Visible = true;
         gridColNumber4.VisibleIndex = 6;
         gridColNumber4.Width = 74;

         // gridColNumber5
         gridColNumber5.Caption = LocalizedStrings.Table.Get(2284);
         gridColNumber5.ColumnEdit = riseNumber;
         gridColNumber5.FieldName = LocalizedStrings.Table.Get(2580);
         gridColNumber5.Name = LocalizedStrings.Table.Get(2618);
         gridColNumber5.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
         gridColNumber5.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Sum, LocalizedStrings.Table.Get(2580), LocalizedStrings.Table.Get(2198)) });
         gridColNumber5.Visible = true;
         gridColNumber5.VisibleIndex = 7;
         gridColNumber5.Width = 62;

         // gridColNumber6
         gridColNumber6.Caption = LocalizedStrings.Table.Get(2384);
         gridColNumber6.ColumnEdit = riseNumber;
         gridColNumber6.FieldName = LocalizedStrings.Table.Get(2660);
         gridColNumber6.Name = LocalizedStrings.Table.Get(2696);
         gridColNumber6.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
         gridColNumber6.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Sum, LocalizedStrings.Table.Get(2660), LocalizedStrings.Table.Get(2198)) });
         gridColNumber6.Visible = true;
         gridColNumber6.VisibleIndex = 8;
         gridColNumber6.Width = 56;

         // gridColAmount1
         gridColAmount1.Caption = LocalizedStrings.Table.Get(2736);
         gridColAmount1.DisplayFormat.FormatString = LocalizedStrings.Table.Get(2758);
         gridColAmount1.DisplayFormat.FormatType = FormatType.Numeric;
         gridColAmount1.FieldName = LocalizedStrings.Table.Get(2766);
         gridColAmount1.Name = LocalizedStrings.Table.Get(2796);
         gridColAmount1.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Sum, LocalizedStrings.Table.Get(2766), LocalizedStrings.Table.Get(2824)) });
         gridColAmount1.Visible = true;
         gridColAmount1.VisibleIndex = 9;
         gridColAmount1.Width = 80;

         // gridColAmount2
         gridColAmount2.Caption = LocalizedStrings.Table.Get(2840);
         gridColAmount2.DisplayFormat.FormatString = LocalizedStrings.Table.Get(2758);
         gridColAmount2.DisplayFormat.FormatType = FormatType.Numeric;
         gridColAmount2.FieldName = LocalizedStrings.Table.Get(2856);
         gridColAmount2.Name = LocalizedStrings.Table.Get(2880);
         gridColAmount2.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Sum, LocalizedStrings.Table.Get(2856), LocalizedStrings.Table.Get(2824)) });
         gridColAmount2.Visible = true;
         gridColAmount2.VisibleIndex = 10;
         gridColAmount2.Width = 80;

         // gridColText
         gridColText.Caption = LocalizedStrings.Table.Get(2902);
         gridColText.FieldName = LocalizedStrings.Table.Get(2920);
         gridColText.Name = LocalizedStrings.Table.Get(2946);
         gridColText.Visible = true;
         gridColText.VisibleIndex = 11;
         gridColText.Width = 80;

         // gridColHidden1
         gridColHidden1.Caption = LocalizedStrings.Table.Get(2970);
         gridColHidden1.FieldName = LocalizedStrings.Table.Get(2970);
         gridColHidden1.Name = LocalizedStrings.Table.Get(2984);

         // gridColHidden2
         gridColHidden2.Caption = LocalizedStrings.Table.Get(3008);
         gridColHidden2.FieldName = LocalizedStrings.Table.Get(3032);
         gridColHidden2.Name = LocalizedStrings.Table.Get(3054);

         // gridColHidden3
         gridColHidden3.Caption = LocalizedStrings.Table.Get(3086);
         gridColHidden3.FieldName = LocalizedStrings.Table.Get(3112);
         gridColHidden3.Name = LocalizedStrings.Table.Get(3136);

         // gridColHidden4
         gridColHidden4.Caption = LocalizedStrings.Table.Get(3170);
         gridColHidden4.FieldName = LocalizedStrings.Table.Get(3192);
         gridColHidden4.Name = LocalizedStrings.Table.Get(3212);

         // ricbCombo
         ricbCombo.AutoHeight = false;
         ricbCombo.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
         ricbCombo.Name = LocalizedStrings.Table.Get(3242);

         // CtrlGatheringAttendee
         AutoScaleDimensions = new SizeF(6f, 13f);
         AutoScaleMode = AutoScaleMode.Font;
         Controls.Add(_gridControl);
         Controls.Add(barDockControlLeft);
         Controls.Add(barDockControlRight);
         Controls.Add(barDockControlBottom);
         Controls.Add(barDockControlTop);
         Name = LocalizedStrings.Table.Get(3292);
         ((ISupportInitialize)m_bdsViewModel).EndInit();
         ((ISupportInitialize)m_bdsEntity).EndInit();
         ((ISupportInitialize)barManager).EndInit();
         ((ISupportInitialize)repositoryItemSearchControl).EndInit();
         ((ISupportInitialize)popupMenu).EndInit();
         ((ISupportInitialize)_gridControl).EndInit();
         ((ISupportInitialize)m_gridView).EndInit();
         ((ISupportInitialize)ricicEntityType).EndInit();
         ((ISupportInitialize)ricicYesNo).EndInit();
         ((ISupportInitialize)riseNumber).EndInit();
         ((ISupportInitialize)ricbCombo).EndInit();
         ResumeLayout(false);
         PerformLayout();
      }

      #endregion
   }
}
