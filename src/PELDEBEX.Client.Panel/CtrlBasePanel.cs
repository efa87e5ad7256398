/*
 * Shows a generic grid of list views for one item type, loaded page by page for the entity chosen
 * elsewhere and narrowed by date range, level, ownership, direction and known/unknown filters. A
 * reload is requested by signalling an event. A background thread then invokes BeginInvokeAction
 * on the UI thread. That method binds an empty model, awaits LoadModel on a pool thread, binds the
 * result and signals back so the thread can wait for the next request. While _bLoading is set,
 * item and link events and current-row changes are ignored. _listViewDic maps each row id to its
 * list index; it is rebuilt on every bind and shifted on deletes. Derived panels fill in virtual
 * hooks, and copy, cut, paste and drag-drop link or move items between entities through the
 * relation store.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Action = System.Action;
using Task = System.Threading.Tasks.Task;
using Keys = System.Windows.Forms.Keys;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using PELDEBEX.Client.Access.Cache;
using Shared = PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Calendar.Action.EventArgs;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.Client.Framework.DateBrowser.EventArgs;
using PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs;
using PELDEBEX.Client.Framework.Email.Action.EventArgs;
using PELDEBEX.Client.Framework.Main.NewItemPanel.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Utils;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Library.WindowsAPI;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster;
using PELDEBEX.ServerCluster.Default.EventArgs;
using PELDEBEX.ServerCluster.Entity;
using AccessRight = PELDEBEX.Client.Access.Cache.Shared.AccessRight;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Object.Mail;
using DefaultBoolean = DevExpress.Utils.DefaultBoolean;
using DragDropEffects = System.Windows.Forms.DragDropEffects;
using DragDropFacade = PELDEBEX.Client.DragDrop.Facade;
using DrawFocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle;
using Image = System.Drawing.Image;
using Microsoft.Extensions.Logging;

// A panel is a UI component which holds the entity specific stuff, e.g. TaskPanel contains List<Task>, and Task specific
// methods such as Reload, DoFilter, etc. 
namespace PELDEBEX.Client.Panel
{
    public partial class CtrlBasePanel<TListViewModel, TListView, TEntity> : BaseUserControl
        where TListViewModel : ListViewModelBase<TListView>
        where TListView : EntityListView
        where TEntity : IEntityBase
    {
        private readonly ILogger _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
        private bool m_bEventHandled;

        /// <summary>
        /// Created in Initialize before RegisterHandlers subscribes to its DateChanged and
        /// HidePopupContainer events, so that order must be kept.
        /// </summary>
        protected IModule m_modDateBrowser;
        /// <summary>
        /// Delete drops the entry for each removed id, whether or not that id had a row in the
        /// grid.
        /// </summary>
        private readonly IDictionary<Guid, TListView> m_ListViewCache = new ConcurrentDictionary<Guid, TListView>();

        /// <summary>
        /// Set once the binding's current row changes outside a load; until then, navigation key
        /// releases and mouse-up leave the preview timer alone.
        /// </summary>
        private bool bCaptionBarSelectionChanged = false;

        /// <summary>
        /// Cleared while a navigation key is held down and set again on key release or mouse-up.
        /// </summary>
        private bool m_bCurItemNeedUpdateWithDelayForPreview = true;
        /// <summary>
        /// One-shot delay for the current-item refresh. KeyDown stops it and KeyUp starts it again,
        /// so in a burst of Down presses only the last release is followed by one tick 300 ms
        /// later.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_tmrCurItemChange = new System.Windows.Forms.Timer();

        protected FrmProgressWithWaitingViewModel m_frmProgressWithWaitingViewModel;
        /// <summary>
        /// Position is zero based, so LoadModel adds one to get the page number; SetViewModel
        /// resets RecordCount from the model's PageCount.
        /// </summary>
        private PageNavigatableControl _pageNavigatable;
        /// <summary>
        /// Started at the end of Initialize and marked as background, so it does not keep the
        /// process alive; it loops waiting for load requests.
        /// </summary>
        private Thread? _loadingThread;
        /// <summary>
        /// Latest arguments from Main_Loading; the selected entity it carries is the target for
        /// loads, pastes, relation deletes and link checks. It stays null until the first
        /// Main_Loading, and LoadModel then falls back to LoadAll.
        /// </summary>
        protected LoadingEventArgs m_lastLoadingArgs;
        /// <summary>
        /// True from the start of BeginInvokeAction until its finally block; item and link events,
        /// CurrentChanged and focus grabs are skipped while it is set.
        /// </summary>
        private bool _bLoading = false;
        /// <summary>
        /// Id of the row to focus once rows exist; Guid.Empty means none. It is set by
        /// Main_GotFocus and by SetViewModel and is consumed by GrabIDFocus.
        /// </summary>
        private Guid _pendingId;
        /// <summary>
        /// Load request signal. An AutoResetEvent stays set at most once, so three StartLoading
        /// calls made during one load produce just one further load, and that load reads the newest
        /// m_lastLoadingArgs.
        /// </summary>
        private readonly AutoResetEvent _callToRefreshAreaEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set in the finally of BeginInvokeAction; the loading thread waits on it because Invoke
        /// already returns at the first await, long before the rows arrive.
        /// </summary>
        private readonly AutoResetEvent _areaRefreshedEvent = new AutoResetEvent(false);
        /// <summary>
        /// Built lazily on the loading thread, so each Invoke reuses the same delegate.
        /// </summary>
        private Action<LoadingEventArgs> _beginInvokeAction;

        /// <summary>
        /// Starts as all dates; Initialize replaces it from the saved config and DateChanged from
        /// the date browser. DateFrom and DateTo clamp it before it reaches a query.
        /// </summary>
        private DateValue m_dateCriteria = new DateValue(DateRangeType.AllDates);

        private EntityLevel _entityLevelShowOptions = EntityLevel.Deep;//全局值，界面上选择了“深度”或者“本级”保存到当前这个变量里

        /// <summary>
        /// Row id to index in ListViews. SetViewModel rebuilds it, Delete shifts the indexes after
        /// a removed row, and GrabIDFocus uses it to move the binding position.
        /// </summary>
        private readonly IDictionary<Guid, int> _listViewDic = new Dictionary<Guid, int>();
        private readonly ItemListConfig _itemListConfig = new ItemListConfig();
        private readonly IEntityDB<TEntity, TListView> _entityDB;
        /// <summary>
        /// Ownership filters read by IsVisible for log panels: created and shared start on,
        /// assigned starts off.
        /// </summary>
        private bool _createdByMe = true;
        private bool _sharedWithMe = true;
        private bool _assignedToMe;
        private ItemDirection _directionShowOptions;
        private KnownUnknown _incomingUnknownShowOptions;

        //=============GENERATED==============
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colIcon;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colCreatedBy;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colCreatedOn;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colModifiedBy;
        protected DevExpress.XtraGrid.Columns.GridColumn m_colModifiedOn;
        protected DevExpress.XtraBars.BarButtonItem m_mnuEdit;
        protected DevExpress.XtraBars.BarButtonItem m_mnuCopy;
        protected DevExpress.XtraBars.BarButtonItem m_mnuFind;
        protected DevExpress.XtraBars.BarButtonItem m_mnuDelete;
        protected DevExpress.XtraBars.BarEditItem m_mnuSearch;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchControl m_rscSearchControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit m_rscSearchLookUpEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemSearchLookUpEdit1View;
        protected DevExpress.XtraGrid.GridControl m_grdMain;
        protected DevExpress.XtraBars.Bar m_barMain;
        protected DevExpress.XtraBars.BarManager m_barManager;
        protected DevExpress.XtraBars.PopupMenu m_ppuMain;
        protected System.Windows.Forms.BindingSource m_bdsMain;
        protected DevExpress.XtraGrid.Views.Grid.GridView m_grvMain;
        protected DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit m_repPictureEdit;
        protected System.Windows.Forms.BindingSource m_bdsListView;
        private DevExpress.XtraEditors.ControlNavigator m_conNav;
        protected DevExpress.XtraBars.BarButtonItem m_mnuShowPreview;
        protected DevExpress.XtraEditors.SplitContainerControl m_splMain;
        protected DevExpress.XtraBars.BarButtonItem m_mnuDateBrowser;
        protected DevExpress.XtraBars.PopupControlContainer m_pucDateBrowser;
        protected DevExpress.XtraBars.BarSubItem m_mnuLevel;
        protected DevExpress.XtraBars.BarCheckItem m_mnuLevelLocal;
        protected DevExpress.XtraBars.BarCheckItem m_mnuLevelDeep;
        protected DevExpress.XtraSplashScreen.SplashScreenManager m_ssmMain;
        protected DevExpress.XtraBars.BarSubItem m_mnuFilter;
        protected DevExpress.XtraBars.BarCheckItem m_mnuCreatedByMe;
        protected DevExpress.XtraBars.BarCheckItem m_mnuAssignedToMe;
        protected DevExpress.XtraBars.BarCheckItem m_mnuSharedToMe;
        protected DevExpress.XtraBars.BarButtonItem m_mnuPaste;
        protected DevExpress.XtraBars.BarButtonItem m_mnuCut;
        protected DevExpress.XtraEditors.PanelControl m_pnlTop;
        protected DevExpress.XtraBars.BarCheckItem m_mnuShowTop;
        protected DevExpress.XtraBars.BarButtonItem m_mnuPasteItem;
        protected DevExpress.XtraBars.BarButtonItem m_mnuAssign;
        protected DevExpress.XtraBars.BarButtonItem m_mnuPopulate;
        protected DevExpress.XtraBars.BarSubItem m_mnuKnownUnknown;
        protected DevExpress.XtraBars.BarSubItem m_mnuDirection;
        protected DevExpress.XtraBars.BarButtonItem m_mnuPlay;
        protected DevExpress.XtraBars.BarCheckItem m_mnuKnownBoth;
        protected DevExpress.XtraBars.BarCheckItem m_mnuKnown;
        protected DevExpress.XtraBars.BarCheckItem m_mnuUnknown;
        protected DevExpress.XtraBars.BarCheckItem m_mnuDirectionBoth;
        protected DevExpress.XtraBars.BarCheckItem m_mnuIncoming;
        protected DevExpress.XtraBars.BarCheckItem m_mnuOutgoing;
        protected DevExpress.XtraBars.BarButtonItem m_mnuColumnChooser;
        protected DevExpress.XtraBars.BarButtonItem m_mnuRunSearch;
        protected DevExpress.XtraBars.BarButtonItem m_mnuNew;

        //=============GENERATED==============

        //+++++++++++
        protected CtrlBasePanel()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Designer controls must exist before the UI settings touch them. Events are hooked
            // after the sources are bound, so the initial binding does not reach the ListChanged
            // and CurrentChanged handlers.
            InitializeComponent_UI();
            InitializeComponent_Data();
            InitializeComponent_Event();
        }

        //Set the UI properites, this must be called in the constructor, because it has to wait the UI is initialized
        private void InitializeComponent_UI()
        {
            this.SuspendLayout();

            //Caption bar images

            m_barManager.Images = ControlIconList.ImageList;
            // Indexes point into ControlIconList.ImageList, which is given to the bar manager just
            // above.
            m_mnuNew.ImageIndex = ControlIconList.NewItem;
            m_mnuEdit.ImageIndex = ControlIconList.EditItem;
            m_mnuCopy.ImageIndex = ControlIconList.Copy;
            m_mnuCut.ImageIndex = ControlIconList.Cut;
            m_mnuPaste.ImageIndex = ControlIconList.Paste;
            m_mnuPasteItem.ImageIndex = ControlIconList.Paste;
            m_mnuFind.ImageIndex = ControlIconList.FindEntity;
            m_mnuDelete.ImageIndex = ControlIconList.Remove;
            m_mnuShowPreview.ImageIndex = ControlIconList.MoveDown;

            m_mnuDateBrowser.ImageIndex = ControlIconList.Date;

            m_mnuLevelLocal.ImageIndex = ControlIconList.Minus;
            m_mnuLevelDeep.ImageIndex = ControlIconList.Plus;

            m_mnuAssign.ImageIndex = ControlIconList.Assign;
            m_mnuFilter.ImageIndex = ControlIconList.Filter;
            m_mnuPopulate.ImageIndex = ControlIconList.Star;

            m_mnuPlay.ImageIndex = ControlIconList.Play;

            m_mnuDirection.ImageIndex = ControlIconList.IncomingOutgoing;
            m_mnuDirectionBoth.ImageIndex = ControlIconList.IncomingOutgoing;
            m_mnuIncoming.ImageIndex = ControlIconList.Incoming;
            m_mnuOutgoing.ImageIndex = ControlIconList.Outgoing;
            m_mnuKnownUnknown.ImageIndex = ControlIconList.KnownUnknown;
            m_mnuKnownBoth.ImageIndex = ControlIconList.KnownUnknown;
            m_mnuKnown.ImageIndex = ControlIconList.Known;
            m_mnuUnknown.ImageIndex = ControlIconList.Unknown;

            m_mnuColumnChooser.ImageIndex = ControlIconList.ColumnChooser;

            m_mnuRunSearch.ImageIndex = ControlIconList.Search;

            // This is just a space to place the status icon
            m_colIcon.Image = GetIcon(default);
            m_colIcon.ImageAlignment = StringAlignment.Center;

            // Must be created here, before InitializeComponent_Event subscribes to its
            // PageChanging event.
            _pageNavigatable = new PageNavigatableControl();
            m_conNav.NavigatableControl = _pageNavigatable; // The custom pagination

            //By default, it is not AllowDrop
            m_grdMain.AllowDrop = true;

            // Layouts saved from the view leave out its data settings such as sorting, grouping
            // and filters.
            m_grvMain.OptionsLayout.StoreDataSettings = false;

            m_pnlTop.AutoSize = true; //We need the content inside the m_pnlTop to decide the m_pnlTop's height
            // The top panel starts hidden with its menu unchecked; CreateTopContent runs only when
            // the menu shows it.
            m_pnlTop.Visible = m_mnuShowTop.Checked = false;

            // Debounce delay for refreshing the current item after keyboard navigation.
            m_tmrCurItemChange.Interval = 300;

            // Each model's WaitingViewModel is attached to this form in SetViewModel.
            m_frmProgressWithWaitingViewModel = new FrmProgressWithWaitingViewModel();

            this.ResumeLayout();
            this.PerformLayout();
        }

        /// <summary>
        /// fill the data source and initialize view columns
        /// </summary>
        private void InitializeComponent_Data()
        {
            // An empty model is bound before any data exists, so the grid can build its columns and the bound
            // position is valid when a loaded model replaces it (Mono's binding reads the parent's current item
            // before it moves off an empty list). ListViews is the bound member.
            m_bdsMain.DataSource = ListViewModel;
            m_bdsListView.DataSource = m_bdsMain;
            m_bdsListView.DataMember = "ListViews";
            m_grdMain.DataSource = m_bdsListView;

            // Each date column shows its UTC value in local time, and each user id column shows a
            // user name, through m_grvMain_CustomColumnDisplayText.
            m_colCreatedOn.FieldName = "CreatedOn";
            m_colModifiedOn.FieldName = "ModifiedOn";
            m_colCreatedBy.FieldName = "OwnerId";
            m_colModifiedBy.FieldName = "ModifierId";
        }

        private void InitializeComponent_Event()
        {
            //Bindingsource
            m_bdsMain.ListChanged += BindingSource_ListChanged;
            m_bdsListView.ListChanged += m_bdsListView_ListChanged;
            m_bdsListView.CurrentChanged += m_bdsListView_CurrentChanged;

            //Grid:
            m_grvMain.CustomColumnDisplayText += m_grvMain_CustomColumnDisplayText;

            m_grvMain.SelectionChanged += GridView_SelectionChanged;

            m_grvMain.CustomUnboundColumnData += m_grvMain_CustomUnboundColumnData;

            m_grvMain.DoubleClick += GridView_DoubleClick;
            m_grvMain.KeyDown += m_grvMain_KeyDown;
            m_grvMain.KeyUp += m_grvMain_KeyUp;
            m_grvMain.CustomRowFilter += m_grvMain_CustomRowFilter;
            // m_grdMain_MouseDown and m_grdMain_MouseMove cast their sender to GridView, so they
            // must stay attached to the view rather than the grid control.
            m_grvMain.MouseDown += m_grdMain_MouseDown;
            m_grvMain.MouseMove += m_grdMain_MouseMove;
            m_grdMain.MouseUp += m_grvMain_MouseUp;

            m_grdMain.DragOver += m_grvMain_DragOver;
            m_grdMain.DragDrop += m_grvMain_DragDrop;

            //PageNavigatable
            _pageNavigatable.PageChanging += _pageNavigatable_PageChanging;

            //Actions
            m_mnuNew.ItemClick += m_mnuNew_ItemClick;
            m_mnuEdit.ItemClick += m_mnuEdit_ItemClick;
            m_mnuDelete.ItemClick += m_mnuDelete_ItemClick;
            m_mnuFind.ItemClick += m_mnuFind_ItemClick;

            m_mnuCopy.ItemClick += m_mnuCopy_ItemClick;
            m_mnuCut.ItemClick += m_mnuCut_ItemClick;
            m_mnuPaste.ItemClick += m_mnuPaste_ItemClick;
            m_mnuPasteItem.ItemClick += m_mnuPasteItem_ItemClick;

            m_mnuShowPreview.ItemClick += m_mnuShowPreview_ItemClick;
            m_mnuLevelLocal.ItemClick += m_mnuLevel_ItemClick;
            m_mnuLevelDeep.ItemClick += m_mnuLevel_ItemClick;

            m_mnuCreatedByMe.ItemClick += m_mnuMyItem_ItemClick;
            m_mnuAssignedToMe.ItemClick += m_mnuMyItem_ItemClick;
            m_mnuSharedToMe.ItemClick += m_mnuMyItem_ItemClick;

            m_mnuIncoming.ItemClick += m_mnuDirection_ItemClick;
            m_mnuOutgoing.ItemClick += m_mnuDirection_ItemClick;
            m_mnuDirectionBoth.ItemClick += m_mnuDirection_ItemClick;

            m_mnuKnown.ItemClick += m_mnuIncomingUnknown_ItemClick;
            m_mnuUnknown.ItemClick += m_mnuIncomingUnknown_ItemClick;
            m_mnuKnownBoth.ItemClick += m_mnuIncomingUnknown_ItemClick;

            m_mnuColumnChooser.ItemClick += m_mnuColumnChooser_ItemClick;

            m_mnuPopulate.ItemClick += m_mnuPopulate_ItemClick;

            //Other events
            m_mnuShowTop.CheckedChanged += m_mnuShowTop_CheckedChanged;

            m_ppuMain.BeforePopup += m_ppuMain_BeforePopup;

            m_tmrCurItemChange.Tick += m_tmrCurItemChange_Tick;
            // Removed again in Dispose.
            LanguageService.LanguageChanged += CtrlBasePanel_LanguageChanged;
        }

        /// <summary>
        /// Must run after construction. It creates the date browser before RegisterHandlers
        /// subscribes to it and starts the loading thread last. No load happens until something
        /// calls StartLoading.
        /// </summary>
        public override void Initialize()
        {
            this.SuspendLayout();
            m_modDateBrowser = ModuleInfoCollection.InstanceOf()["DateBrowser"].CreateModule(this);
            m_modDateBrowser.ShowUI(false, this.m_pucDateBrowser, true);
            m_modDateBrowser.PerformAction("SetProperties", this, null);
            if (ItemListConfig != null)
            {
                m_dateCriteria = ItemListConfig.DateValue;
                // A custom range shows its own text, while a named range's ToString is used as a
                // key for the translated caption.
                m_mnuDateBrowser.Caption = m_dateCriteria.Type == DateRangeType.Custom
                    ? m_dateCriteria.ToString()
                    : LanguageService.GetString(m_dateCriteria.ToString());
            }
            this.ResumeLayout();
            this.PerformLayout();

            RegisterDrag();

            RegisterHandlers();

            // For a non-log panel whose CurrentItemType is Task, the name comes out as "Task "
            // with a trailing space.
            _loadingThread = new Thread(LoadingThread_Execute) { Name = GetLoadingThreadName(), IsBackground = true };
            _loadingThread.Start();
        }

        #region RegisterHandlers
        /// <summary>
        /// Subscribes to item and link changes broadcast by the default module and to the date
        /// browser's events. It also exposes Main_Loading, Main_GotFocus and PasteItemAction as
        /// actions callable from outside.
        /// </summary>
        public override void RegisterHandlers()
        {
            base.RegisterHandlers();

            ModuleInfoCollection.DefaultModule.AddSupportedEvent("NewItem_Updated", Item_Updated, false);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent("NewItem_Deleted", Item_Deleted, false);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent("NewLink_Saved", Link_Saved, false);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent("NewLink_Moved", Link_Moved, false);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent("NewLink_Deleted", Link_Deleted, false);

            m_modDateBrowser.AddSupportedEvent("DateChanged", DateChanged, false);
            m_modDateBrowser.AddSupportedEvent("HidePopupContainer", HidePopupContainer, false);

            AddSupportedAction("Main_Loading", Main_Loading, false);
            AddSupportedAction("Main_GotFocus", Main_GotFocus, false);
            AddSupportedAction("PasteItemAction", PasteItemAction, false);
        }

        /// <summary>
        /// Unhooks the module events and actions, then stops the loading thread. The abort surfaces
        /// in LoadingThread_Execute as ThreadAbortException, which is logged and ends the loop, so
        /// Join returns once the thread exits.
        /// </summary>
        protected override void DisposeModule()
        {
            base.DisposeModule();

            ModuleInfoCollection.DefaultModule.RemoveSupportedEvent("NewItem_Updated", Item_Updated);
            ModuleInfoCollection.DefaultModule.RemoveSupportedEvent("NewItem_Deleted", Item_Deleted);
            ModuleInfoCollection.DefaultModule.RemoveSupportedEvent("NewLink_Saved", Link_Saved);
            ModuleInfoCollection.DefaultModule.RemoveSupportedEvent("NewLink_Moved", Link_Moved);

            m_modDateBrowser.RemoveSupportedEvent("DateChanged", DateChanged);
            m_modDateBrowser.RemoveSupportedEvent("HidePopupContainer", HidePopupContainer);

            RemoveSupportedAction("Main_Loading");
            RemoveSupportedAction("Main_GotFocus");
            // Clean up thread
            var loadingThreadName = _loadingThread.Name;
            _loadingThread.Abort();
            _loadingThread.Join();

            _logger.LogDebug("Kill {Thread}", loadingThreadName);
        }

        /// <summary>
        /// Applies updated items to the shown rows. It is skipped during a load, for args whose
        /// list view type is not TListView, and before any model exists. The list views go to
        /// RefreshItems, then the OnUpdated hook runs.
        /// </summary>
        private EventArgs Item_Updated(string eventName, object sender, EventArgs e)
        {
            if (_bLoading)
                return EventArgs.Empty;

            var args = e as ListViewEventArgs<TListView>;
            if (args == null)
                return EventArgs.Empty;

            if (ListViews == null)
                return EventArgs.Empty;

            RefreshItems(args.ListViews, true);

            OnUpdated();

            return EventArgs.Empty;
        }

        /// <summary>
        /// Removes deleted items from the grid under the same guards as Item_Updated, then runs
        /// OnUpdated.
        /// </summary>
        private EventArgs Item_Deleted(string eventName, object sender, EventArgs e)
        {
            if (_bLoading)
                return EventArgs.Empty;

            var args = e as ListViewEventArgs<TListView>;
            if (args == null)
                return EventArgs.Empty;

            if (ListViews == null)
                return EventArgs.Empty;

            Delete(args.ListViews.Select(l => l.Id));

            OnUpdated();

            return EventArgs.Empty;
        }

        /// <summary>
        /// Removes each id's row and shifts the later indexes. With rows A=0, B=1, C=2, D=3,
        /// deleting B calls RemoveAt(1) and drops B's key. The loop then rewrites C=1 and D=2 from
        /// ListViews, which no longer holds B. Null ids do nothing, and finally the selection
        /// collapses to the focused row.
        /// </summary>
        private void Delete(IEnumerable<Guid>? ids)
        {
            if (ids == null)
                return;

            foreach (var id in ids)
            {
                if (_listViewDic.TryGetValue(id, out var rowHandle))
                {
                    m_bdsListView.RemoveAt(rowHandle);
                    _listViewDic.Remove(id);

                    for (int i = rowHandle; i < ListViews.Count; i++)
                    {
                        _listViewDic[ListViews[i].Id] = i;
                    }
                }
                m_ListViewCache.Remove(id);
            }
            ClearSelectionAndSelectFocused();
        }

        /// <summary>
        /// Handles items moved between entities. If the relation's entity is the focused row
        /// itself, only the current item is refreshed. Otherwise only moves of this panel's item
        /// type count. A log panel reloads the moved items and drops those no longer returned. A
        /// panel showing the entity the items left removes them. Any other panel refreshes the
        /// current item when it was among those moved.
        /// </summary>
        private EventArgs Link_Moved(string eventName, object sender, EventArgs e)
        {
            if (_bLoading)
                return EventArgs.Empty;

            var args = e as RelationEventArgs;
            // With null args both comparisons are false, and the item type check below then
            // returns early.
            if (args?.Entity.EntityType == CurrentEntityType && args.Entity.Id == GetRow(m_grvMain.FocusedRowHandle)?.Id)
            {
                HandleCurrentChanged();
                return EventArgs.Empty;
            }

            if (args?.ItemType != CurrentItemType)
                return EventArgs.Empty;

            if (IsLogPanel)
            {
                var listViews = EntityDB.LoadAllListView(args.ItemIds);
                RefreshItems(listViews, true);

                // Items that are no longer returned are removed from the list
                IList<Guid> removedIds = args.ItemIds.Except(listViews.Select(l => l.Id)).ToList();
                Delete(removedIds);
            }
            else if (args.Entity == this.m_lastLoadingArgs?.SelectedEntity)
            {
                Delete(args.ItemIds);
            }
            else
            {
                var row = GetRow(m_grvMain.FocusedRowHandle);

                // If the moved item is the current item, refresh the current item
                if (row != null && args.ItemIds.Contains(row.Id))
                    HandleCurrentChanged();
            }

            OnUpdated();

            return EventArgs.Empty;
        }

        /// <summary>
        /// Handles new links. A link on the focused row only refreshes the current item. For this
        /// item type, log panels and panels showing the linked entity reload just the linked items.
        /// Other panels only refresh the current item.
        /// </summary>
        private EventArgs Link_Saved(string eventName, object sender, EventArgs e)
        {
            if (_bLoading)
                return EventArgs.Empty;

            var args = e as RelationEventArgs;
            if (args?.Entity.EntityType == CurrentEntityType && args.Entity.Id == GetRow(m_grvMain.FocusedRowHandle)?.Id)
            {
                HandleCurrentChanged();
                return EventArgs.Empty;
            }

            if (args?.ItemType != CurrentItemType)
                return EventArgs.Empty;

            if (IsLogPanel)
            {
                var listViews = EntityDB.LoadAllListView(args.ItemIds);
                RefreshItems(listViews, true);

                OnUpdated();
            }
            else if (args.Entity == this.m_lastLoadingArgs?.SelectedEntity)
            {
                var listViews = EntityDB.LoadAllListView(args.ItemIds);
                RefreshItems(listViews, true);

                OnUpdated();
            }
            else
            {
                // When an item linked to a new entity, not necessary to refresh the all listview
                HandleCurrentChanged();
                return EventArgs.Empty;
            }

            return EventArgs.Empty;
        }

        /// <summary>
        /// Only log panels react, with a full reload; the event carries nothing that other panels
        /// use here.
        /// </summary>
        private EventArgs Link_Deleted(string eventName, object sender, EventArgs e)
        {
            if (IsLogPanel)
                StartLoading();

            return EventArgs.Empty;
        }

        /// <summary>
        /// Stores the args for the next load. It shows the level menu only for group entities,
        /// restores the level saved for the entity type, and requests a load.
        /// </summary>
        private EventArgs Main_Loading(string eventName, object sender, EventArgs e)
        {
            if (e is not LoadingEventArgs loadingEventArgs)
                return EventArgs.Empty;

            m_lastLoadingArgs = loadingEventArgs;

            var selectedEntity = m_lastLoadingArgs.SelectedEntity;

            if (selectedEntity != null)
            {
                var entityType = selectedEntity.EntityType;

                m_mnuLevel.Visibility = entityType == EntityType.Group ? BarItemVisibility.Always : BarItemVisibility.Never;

                // The setter saves the level under m_lastLoadingArgs, which already holds the new
                // args, so the value is written back under the new entity type.
                EntityLevelShowOptions = ItemListConfig.GetEntityLevel(entityType);
            }

            StartLoading();

            return EventArgs.Empty;
        }

        /// <summary>
        /// Records the id to focus. While a load runs it is only stored; otherwise it is applied at
        /// once.
        /// </summary>
        private EventArgs Main_GotFocus(string eventName, object sender, EventArgs e)
        {
            if (e is not IdEventArgs args)
                return EventArgs.Empty;

            this._pendingId = args.Id;

            if (_bLoading)
                return EventArgs.Empty;

            GrabIDFocus();

            return EventArgs.Empty;
        }


        /// <summary>
        /// With no pending id it only collapses the selection to the focused row. Otherwise it
        /// moves the binding position to the id's index and clears the pending id, even when the id
        /// is not among the rows.
        /// </summary>
        private void GrabIDFocus()
        {
            if (_pendingId == Guid.Empty)
            {
                ClearSelectionAndSelectFocused();

                return;
            }

            if (_listViewDic.TryGetValue(this._pendingId, out var row))
            {
                this.m_bdsListView.Position = row;
                ClearSelectionAndSelectFocused();
            }
            _pendingId = Guid.Empty;
        }

        /// <summary>
        /// Pastes a dragged item into the entity named by the args; other argument types are
        /// ignored.
        /// </summary>
        private EventArgs PasteItemAction(string eventName, object sender, EventArgs e)
        {
            if (e is not PasteEventArgs<TListView> args)
                return EventArgs.Empty;

            this.Paste(args.DragItem, args.TargetEntity);

            return EventArgs.Empty;
        }
        #endregion

        #region Loading data
        private string GetLoadingThreadName()
        {
            return $"{CurrentItemType} {(IsLogPanel ? "and log emails" : "")}";
        }

        /// <summary>
        /// Waits for a request, then has the UI thread run the load and waits until it finishes.
        /// When the control has no handle, the signal is used up with nothing loaded, so a later
        /// StartLoading is needed. Any other exception is logged, and after 100 ms the request is
        /// signalled again for a retry.
        /// </summary>
        private void LoadingThread_Execute()
        {
            while (true)
            {
                try
                {
                    _callToRefreshAreaEvent.WaitOne();

                    // By default the listview uses the GridView1_CustomUnboundColumnData event to get cell value,
                    // so do not need to build the dataset before data source is set
                    _beginInvokeAction ??= BeginInvokeAction;
                    // Invoke throws if the control has no window handle, so the load is skipped
                    // until one exists.
                    if (IsHandleCreated)
                    {
                        // m_lastLoadingArgs is read here at call time and may still be null, for
                        // example after a page or date change before the first Main_Loading;
                        // LoadModel then uses LoadAll.
                        Invoke(_beginInvokeAction, m_lastLoadingArgs!);

                        _areaRefreshedEvent.WaitOne();
                    }
                }
                catch (ThreadAbortException abortException)
                {
                    Thread.ResetAbort();
                    this._logger.LogError(abortException, "{Thread} cannot be terminated", GetLoadingThreadName());
                    break;
                }
                catch (Exception e)
                {
                    this._logger.LogError(e, "Exception occurred in {Thread}", GetLoadingThreadName());

                    Thread.Sleep(TimeSpan.FromMilliseconds(100));

                    _callToRefreshAreaEvent.Set();
                }
            }
        }

        /// <summary>
        /// Only sets the request event, so it returns at once from any thread; the load itself
        /// happens later on the UI thread.
        /// </summary>
        protected void StartLoading()
        {
            _callToRefreshAreaEvent.Set();
        }

        /// <summary>
        /// With link items enabled, registers a drop for each allowed item type; dropping those
        /// links them to the row under the cursor. Non-log panels also accept their own list views,
        /// as a link or as a move, handled by Paste. Log panels skip that last pair.
        /// </summary>
        private void RegisterDrag()
        {
            if (Global.Global.IsEnabled(ClientFeatureType.LinkItems))
            {
                if (AllowedDropTypes.Contains(ItemType.Email))
                    DragDropFacade.AddSupportedDrop(this, typeof(DragItem<NewEmailEventArgs>), 10, ItemName.Email?.ToLower(), ItemName.EmailPlural?.ToLower(), new DropEffectDelegate(GetItemDropEffect), new DropActionDelegate(DropItem));

                if (AllowedDropTypes.Contains(ItemType.Roster))
                    DragDropFacade.AddSupportedDrop(this, typeof(DragItem<RosterListView>), 10, ItemName.Roster?.ToLower(), ItemName.RosterPlural?.ToLower(), new DropEffectDelegate(GetItemDropEffect), new DropActionDelegate(DropItem));

                if (AllowedDropTypes.Contains(ItemType.Gathering))
                    DragDropFacade.AddSupportedDrop(this, typeof(DragItem<GatheringListView>), 10, ItemName.Gathering?.ToLower(), ItemName.GatheringPlural?.ToLower(), new DropEffectDelegate(GetItemDropEffect), new DropActionDelegate(DropItem));

                if (AllowedDropTypes.Contains(ItemType.Document))
                    DragDropFacade.AddSupportedDrop(this, typeof(DragItem<DepotItem>), 10, ItemName.Document?.ToLower(), ItemName.DocumentPlural?.ToLower(), new DropEffectDelegate(GetItemDropEffect), new DropActionDelegate(DropItem));

                if (AllowedDropTypes.Contains(ItemType.Appointment))
                    DragDropFacade.AddSupportedDrop(this, typeof(DragItem<NewCalendarEventArgs>), 10, ItemName.Appointment?.ToLower(), ItemName.AppointmentPlural?.ToLower(), new DropEffectDelegate(GetItemDropEffect), new DropActionDelegate(DropItem));

                if (AllowedDropTypes.Contains(ItemType.Note))
                    DragDropFacade.AddSupportedDrop(this, typeof(DragItem<NoteListView>), 10, ItemName.Note?.ToLower(), ItemName.NotePlural?.ToLower(), new DropEffectDelegate(GetItemDropEffect), new DropActionDelegate(DropItem));

                if (AllowedDropTypes.Contains(ItemType.Task))
                    DragDropFacade.AddSupportedDrop(this, typeof(DragItem<TaskListView>), 10, ItemName.Task?.ToLower(), ItemName.TaskPlural?.ToLower(), new DropEffectDelegate(GetItemDropEffect), new DropActionDelegate(DropItem));

                if (AllowedDropTypes.Contains(ItemType.Opportunity))
                    DragDropFacade.AddSupportedDrop(this, typeof(DragItem<OpportunityListView>), 10, ItemName.Opportunity?.ToLower(), ItemName.OpportunityPlural?.ToLower(), new DropEffectDelegate(GetItemDropEffect), new DropActionDelegate(DropItem));

                if (AllowedDropTypes.Contains(ItemType.Invoice))
                    DragDropFacade.AddSupportedDrop(this, typeof(DragItem<InvoiceBaseListView>), 10, ItemName.Invoice?.ToLower(), ItemName.InvoicePlural?.ToLower(), new DropEffectDelegate(GetItemDropEffect), new DropActionDelegate(DropItem));

                if (AllowedDropTypes.Contains(ItemType.Call))
                    DragDropFacade.AddSupportedDrop(this, typeof(DragItem<PhoneListView>), 10, ItemName.Call?.ToLower(), ItemName.CallPlural?.ToLower(), new DropEffectDelegate(GetItemDropEffect), new DropActionDelegate(DropItem));

                if (AllowedDropTypes.Contains(ItemType.Ticket))
                    DragDropFacade.AddSupportedDrop(this, typeof(DragItem<TicketListView>), 10, ItemName.Call?.ToLower(), ItemName.CallPlural?.ToLower(), new DropEffectDelegate(GetItemDropEffect), new DropActionDelegate(DropItem));

                if (AllowedDropTypes.Contains(ItemType.SMS))
                    DragDropFacade.AddSupportedDrop(this, typeof(DragItem<SMSMainListView>), 10, ItemName.Call?.ToLower(), ItemName.CallPlural?.ToLower(), new DropEffectDelegate(GetItemDropEffect), new DropActionDelegate(DropItem));
            }

            if (IsLogPanel)
                return;

            DragDropFacade.AddSupportedDrop(this, typeof(DragItem<TListView>), 10, EntityName?.ToLower(), EntityNamePlural?.ToLower(), new DropEffectDelegate(GetListViewDropEffect), new DropActionDelegate(Paste));
            DragDropFacade.AddSupportedDrop(this, typeof(DragItem<TListView>), DragDropAction.Move, 10, EntityName?.ToLower(), EntityNamePlural?.ToLower(), new DropEffectDelegate(GetListViewDropEffect), new DropActionDelegate(Paste));
        }

        /// <summary>
        /// Own list view drags always report Link, whatever row is under the cursor.
        /// </summary>
        private DragDropEffects GetListViewDropEffect(object dragObject, IDragParam param)
        {
            if (dragObject is not DragItem<TListView>)
                return DragDropEffects.None;

            return DragDropEffects.Link;
        }

        /// <summary>
        /// The destination comes from a PasteParam when present, else Paste falls back to the
        /// selected entity.
        /// </summary>
        private void Paste(object obj, IDragParam param)
        {
            if (obj is not DragItem<TListView> dragItem)
                return;

            var pasteParam = param as PasteParam;
            Paste(dragItem, pasteParam?.DestEntity);
        }

        /// <summary>
        /// A move relinks the ids from the drag's source entity to the destination and clears the
        /// clipboard, so a cut pastes once. A copy only saves new links.
        /// </summary>
        protected virtual void Paste(DragItem<TListView> dragItem, Entity destEntity)
        {
            IList<Guid> ids = dragItem.ListViews.Select(l => l.Id).ToList();
            var entity = destEntity ?? m_lastLoadingArgs.SelectedEntity;

            if (dragItem.DragDropAction == DragDropAction.Move)
            {
                ServerProvider.Server.RelationDB.Move(dragItem.SrcEntity, entity, CurrentItemType, ids);
                PELDEBEX.Library.WindowsAPI.Clipboard.Clear();
                return;
            }

            ServerProvider.Server.RelationDB.Save(entity, CurrentItemType, ids);
        }

        /// <summary>
        /// A new list each call; the base allows nothing, so no item-type drops are registered
        /// unless a derived panel overrides this.
        /// </summary>
        protected virtual IList<ItemType> AllowedDropTypes => new List<ItemType>();

        /// <summary>
        /// Returns None when the item type is not allowed or the cursor is not over a row, since
        /// CreateDragParam then gives null.
        /// </summary>
        private DragDropEffects GetItemDropEffect(object dragObject, IDragParam param)
        {
            if (dragObject is not IDragItem dragItem)
                return DragDropEffects.None;

            if (!AllowedDropTypes.Contains(dragItem.ItemType))
                return DragDropEffects.None;

            if (param == null)
                return DragDropEffects.None;

            return DragDropEffects.Link;
        }

        /// <summary>
        /// Drops only onto an entity parameter, which CreateDragParam builds for the row under the
        /// cursor.
        /// </summary>
        private void DropItem(object dragObject, IDragParam param)
        {
            if (dragObject is not IDragItem dragItem)
                return;

            if (param is not EntityDragParam entityParam)
                return;

            LinkItems(entityParam.DestEntity, dragItem.ItemType, dragItem.ItemIds);
        }

        private void LinkItems(Entity entity, ItemType itemType, IList<Guid> ids)
        {
            ServerProvider.Server.RelationDB.Save(entity, itemType, ids);
        }

        /// <summary>
        /// Clamped to the lower bound of SQL Server's datetime type; a FromUtc of DateTime.MinValue
        /// becomes SqlDateTime.MinValue.Value.
        /// </summary>
        protected DateTime DateFrom
        {
            get
            {
                var from = m_dateCriteria.FromUtc;
                if (from < SqlDateTime.MinValue.Value)
                    from = SqlDateTime.MinValue.Value;
                return from;
            }
        }

        /// <summary>
        /// Clamped to the upper bound of SQL Server's datetime type, for the same reason as
        /// DateFrom.
        /// </summary>
        protected DateTime DateTo
        {
            get
            {
                var to = m_dateCriteria.ToUtc;
                if (to > SqlDateTime.MaxValue.Value)
                    to = SqlDateTime.MaxValue.Value;
                return to;
            }
        }

        private EventArgs HidePopupContainer(string eventName, object sender, EventArgs e)
        {
            m_pucDateBrowser.HidePopup();
            return EventArgs.Empty;
        }

        /// <summary>
        /// Reacts only to this panel's own date browser. It updates the caption, saves the range in
        /// the config and requests a reload.
        /// </summary>
        private EventArgs DateChanged(string eventName, object sender, EventArgs e)
        {
            if (sender != m_modDateBrowser)
                return EventArgs.Empty;

            var args = (DateChangedEventArgs)e;
            m_mnuDateBrowser.Caption = args.Value.Type == DateRangeType.Custom
                ? args.Value.ToString()
                : LanguageService.GetString(args.Value.ToString());
            m_dateCriteria = args.Value;
            ItemListConfig.DateValue = m_dateCriteria;
            SaveItemListConfig();

            StartLoading();

            return EventArgs.Empty;
        }

        /// <summary>
        /// Setting it updates the level menu and saves the level for the selected entity's type.
        /// </summary>
        private EntityLevel EntityLevelShowOptions
        {
            get => _entityLevelShowOptions;
            set
            {
                _entityLevelShowOptions = value;
                SetLevelMenu(_entityLevelShowOptions);
                SaveEntityLevel(m_lastLoadingArgs?.SelectedEntity?.EntityType, _entityLevelShowOptions);
            }
        }

        private void m_mnuLevel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The Deep item picks Deep and any other item picks Local.
            EntityLevelShowOptions = e.Item == m_mnuLevelDeep ? EntityLevel.Deep : EntityLevel.Local;
            SaveEntityLevel(m_lastLoadingArgs?.SelectedEntity?.EntityType, EntityLevelShowOptions);
            StartLoading();
        }

        /// <summary>
        /// The submenu caption and icon mirror the checked choice; values other than Local and Deep
        /// change nothing.
        /// </summary>
        private void SetLevelMenu(EntityLevel level)
        {
            if (level == EntityLevel.Local)
            {
                m_mnuLevelLocal.Checked = true;
                m_mnuLevelDeep.Checked = false;
                m_mnuLevel.Caption = m_mnuLevelLocal.Caption;
                m_mnuLevel.ImageIndex = m_mnuLevelLocal.ImageIndex;
                return;
            }

            if (level == EntityLevel.Deep)
            {
                m_mnuLevelLocal.Checked = false;
                m_mnuLevelDeep.Checked = true;
                m_mnuLevel.Caption = m_mnuLevelDeep.Caption;
                m_mnuLevel.ImageIndex = m_mnuLevelDeep.ImageIndex;
            }
        }

        /// <summary>
        /// Nothing is saved while no entity is selected.
        /// </summary>
        private void SaveEntityLevel(EntityType? entityType, EntityLevel level)
        {
            if (!entityType.HasValue)
                return;

            ItemListConfig.SetEntityLevel(entityType.Value, level);
            SaveItemListConfig();
        }

        /// <summary>
        /// asynchronous mode, the form shows as soon as it can and the list box is loaded in the background
        /// </summary>
        /// <param name="loadingEventArgs"></param>
        private async void BeginInvokeAction(LoadingEventArgs loadingEventArgs)
        {
            try
            {
                // Re-entrant calls are risky. DevExpress controls aren’t designed to handle multiple nested actions at the same time.
                _bLoading = true;

                ShowGridInProgress();

                // Derived panels turn an empty response into the placeholder model.
                var listViewModel = CreateListViewModel(new ListResponse<TListView>());

                SetViewModel(listViewModel);

                HandleCurrentChanged();

                // Off-load model load to background thread
                var vm = await Task.Factory.StartNew(() => LoadModel(loadingEventArgs));

                SetViewModel(vm);
                GrabIDFocus();
                HandleCurrentChanged();

                // Log panels report their row count to the status bar.
                if (IsLogPanel)
                    Actions.PerformAction("Main_SetStatusCount", this, new SetItemCountArgs(this.CurrentItemType, vm.ListViews.Count));

                OnLoaded();
            }
            finally
            {
                HideProgressForList();

                _bLoading = false;

                _areaRefreshedEvent.Set();
            }
        }

        /// <summary>
        /// The page number is Position plus one, so the first page, Position 0, requests page 1.
        /// With args it loads for the selected entity with the deep flag and clamped dates; without
        /// args it calls LoadAll. It runs on a pool thread.
        /// </summary>
        private TListViewModel LoadModel(LoadingEventArgs a)
        {
            ListResponse<TListView> listView;
            if (a != null)
            {
                bool bDeep = EntityLevelShowOptions == EntityLevel.Deep;
                int pageNumber = _pageNavigatable.Position + 1;
                listView = EntityDB.LoadAllListView(a.SelectedEntity, bDeep, DateFrom, DateTo, pageNumber);
            }
            else
            {
                int pageNumber = _pageNavigatable.Position + 1;
                listView = LoadAll(pageNumber);
            }
            var listViewModel = CreateListViewModel(listView);
            return listViewModel;
        }

        /// <summary>
        /// Load used when no entity has been selected yet; derived panels may narrow it.
        /// </summary>
        protected virtual ListResponse<TListView> LoadAll(int pageNumber)
        {
            return EntityDB.LoadAllListView(pageNumber);
        }
        #endregion

        /// <summary>
        /// Notes: in this virtual function, the derived class has to call base if the action on the base wants to be done.
        /// </summary>
        protected virtual void ShowPreview(bool showPreview)
        {
            m_splMain.PanelVisibility = showPreview ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel1;
            if (showPreview)
                HandleCurrentChanged();
        }

        private IList<TListView> GetSelectedListViews()
        {
            return m_grvMain.GetSelectedRows().Select(GetRow).ToList();
        }

        /// <summary>
        /// int.MinValue is the grid's invalid row handle; for a valid focus, any multi-row
        /// selection shrinks to the focused row.
        /// </summary>
        private void ClearSelectionAndSelectFocused()
        {
            if (m_grvMain.FocusedRowHandle != int.MinValue)
            {
                m_grvMain.ClearSelection();
                m_grvMain.SelectRow(m_grvMain.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Show progress indicator if not already showing
        /// </summary>
        private void ShowGridInProgress()
        {
            if (!m_grvMain.LoadingPanelVisible)
                m_grvMain.ShowLoadingPanel();
        }

        private void HideProgressForList()
        {
            if (m_grvMain.LoadingPanelVisible)
                m_grvMain.HideLoadingPanel();
        }

        /// <summary>
        /// Shows the wait form once. In manual mode it is placed by fixed offsets from the panel's
        /// centre. The description defaults to the translated processing message.
        /// </summary>
        private void ShowProgressForm(SplashFormStartPosition splashLocation = SplashFormStartPosition.Default, string? message = null)
        {
            if (m_ssmMain.IsSplashFormVisible == false)
            {
                m_ssmMain.SplashFormStartPosition = splashLocation;
                if (splashLocation == SplashFormStartPosition.Manual)
                {
                    // center over the panel
                    var parentLoc = PointToScreen(this.Location);
                    var parentMiddle = new Point(parentLoc.X + this.Width / 2, parentLoc.Y + this.Height / 2);
                    var spashLoc = new Point(parentMiddle.X - 123, parentMiddle.Y - 36);
                    m_ssmMain.SplashFormStartPosition = SplashFormStartPosition.Manual;
                    m_ssmMain.SplashFormLocation = spashLoc;
                }
                m_ssmMain.ShowWaitForm();
                m_ssmMain.SetWaitFormCaption(LanguageService.GetString("MsgWaitRetrieving"));
                m_ssmMain.SetWaitFormDescription(message ?? LanguageService.GetString("MsgProcessing"));
            }
        }

        private void CloseProgressForm()
        {
            if (m_ssmMain.IsSplashFormVisible)
                m_ssmMain.CloseWaitForm();
        }

        #region Menu handler

        #region New,Edit,Find,Delete
        private void m_mnuNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            New();
        }

        private void m_mnuEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            Edit();
        }

        private void m_mnuDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            Delete();
        }
        #endregion

        private void Edit()
        {
            // Every selected row is opened, not only the focused one.
            IList<TListView> listViews = m_grvMain.GetSelectedRows().Select(GetRow).ToList();
            OpenItems(listViews);
        }

        /// <summary>
        /// Asks first when more rows than ObjectGlobal.OpenItemWarningThreshold are selected; with
        /// a threshold of 10, opening 12 rows prompts, and No cancels. The per-row Edit calls then
        /// run on a pool thread. The finally block closes the wait form, which CloseProgressForm
        /// skips when it never appeared.
        /// </summary>
        private async void OpenItems(IList<TListView> listViews)
        {
            try
            {
                if (listViews.Count > ObjectGlobal.OpenItemWarningThreshold)
                {
                    var message = string.Format(LanguageService.GetString("MsgOpenTabCountWarning"), listViews.Count, EntityNamePlural.ToLower());
                    const string caption = "MsgCaptionWarning";
                    if (PELDEBEXMessageBox.Show(message, LanguageService.GetString(caption), MessageBoxButtons.YesNo,
                            MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }

                ShowProgressForm(SplashFormStartPosition.Default);
                await Task.Factory.StartNew(() => Edit(listViews));
            }
            finally
            {
                CloseProgressForm();
            }
        }

        /// <summary>
        /// Opens the rows one after another on the calling thread.
        /// </summary>
        void Edit(IList<TListView> listViews)
        {
            foreach (var listView in listViews)
                Edit(listView);
        }

        /// <summary>
        /// Confirms, then deletes the selected rows on a pool thread with a wait form over the
        /// panel. A single row is named in the prompt together with EntityName. Log panels then
        /// report the new count.
        /// </summary>
        private async void Delete()
        {
            try
            {
                int[] gridSelects = m_grvMain.GetSelectedRows();

                if (gridSelects.Length == 0)
                    return;

                IList<TListView> listViews = gridSelects.Select(GetRow).ToList();

                string msg = listViews.Count > 1 ? LanguageService.GetString("MsgDeleteAllItem") : LanguageService.GetString("MsgDeleteItem", new object[] { EntityName, listViews[0] });
                if (PELDEBEXMessageBox.Show(this, msg, LanguageService.GetString("MsgCaptionConfirmation"), MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                ShowProgressForm(SplashFormStartPosition.Manual, LanguageService.GetString("MsgDeletingProgress"));
                // Delete actions will cause RefreshList
                await Task.Factory.StartNew(() => Delete(listViews));

                if (IsLogPanel && ListViews != null)
                    Actions.PerformAction("Main_SetStatusCount", this,
                        new SetItemCountArgs(this.CurrentItemType, ListViews.Count));
            }
            finally
            {
                CloseProgressForm();
            }
        }

        #region Copy, Cut, Paste
        private void m_mnuCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Puts the drag item on the clipboard alongside the files from GetPendingCopyFiles,
            // which the base leaves empty.
            var dragItem = CreateDragItem(out var listViews, DragDropAction.Copy);
            if (dragItem == null)
                return;

            var dataObject = new DataObject();
            dataObject.SetData(typeof(DragItem<TListView>), dragItem);
            string[] files = GetPendingCopyFiles(listViews);
            PELDEBEX.Library.WindowsAPI.Clipboard.SetFileDrop(dataObject, files);
        }

        private void m_mnuCut_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same as Copy but marked Move, so a later Paste relinks instead of adding links.
            var dragItem = CreateDragItem(out var listViews, DragDropAction.Move);
            if (dragItem == null)
                return;

            var dataObject = new DataObject();
            dataObject.SetData(typeof(DragItem<TListView>), dragItem);
            string[] files = GetPendingCopyFiles(listViews);
            PELDEBEX.Library.WindowsAPI.Clipboard.SetFileDrop(dataObject, files);
        }

        /// <summary>
        /// Returns null, with listViews null, when nothing is selected. A selected entity with an
        /// empty id is treated as no source.
        /// </summary>
        private DragItem<TListView>? CreateDragItem(out IList<TListView>? listViews, DragDropAction action)
        {
            listViews = null;
            int[] rows = m_grvMain.GetSelectedRows();
            if (rows.Length == 0)
                return null;

            listViews = rows.Select(GetRow).ToList();

            var srcEntity = m_lastLoadingArgs?.SelectedEntity?.Id == Guid.Empty ? null : m_lastLoadingArgs?.SelectedEntity;
            return new DragItem<TListView>(listViews, srcEntity, action, CurrentItemType);
        }

        private void m_mnuPaste_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only a drag item of this panel's list view type is pasted; anything else on the
            // clipboard is ignored.
            var dragItem = System.Windows.Forms.Clipboard.GetDataObject()?.GetData(typeof(DragItem<TListView>)) as DragItem<TListView>;
            if (dragItem == null)
                return;

            Paste(dragItem, m_lastLoadingArgs.SelectedEntity);
        }

        private void m_mnuPasteItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Links the clipboard items to the focused row, treated as an entity of
            // CurrentEntityType.
            var row = GetRow(m_grvMain.FocusedRowHandle);
            if (row == null)
                return;

            var param = new EntityDragParam(new Entity(CurrentEntityType, row.Id));
            var dragItem = (IDragItem)DragDropFacade.GetClipBoardObject(this, param);
            if (dragItem == null)
                return;

            LinkItems(param.DestEntity, dragItem.ItemType, dragItem.ItemIds);
        }
        #endregion

        private void m_mnuShowPreview_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The button's pressed state is saved in the config before the pane changes.
            bool showPreview = m_mnuShowPreview.Down;
            ItemListConfig.ShowPreview = showPreview;
            SaveItemListConfig();
            ShowPreview(showPreview);
        }

        /// <summary>
        /// Stores the toggled ownership flag, saves the filters and calls RefreshData.
        /// </summary>
        private void m_mnuMyItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item is not BarCheckItem item)
                return;

            if (item == m_mnuCreatedByMe)
                CreatedByMe = item.Checked;
            else if (item == m_mnuAssignedToMe)
                AssignedToMe = item.Checked;
            else if (item == m_mnuSharedToMe)
                SharedWithMe = item.Checked;

            SaveFilterConfig();
            RefreshData();
        }

        /// <summary>
        /// Hook for derived panels to apply the chosen direction to their data.
        /// </summary>
        protected virtual void SetDirectionDataFilter()
        {
        }

        /// <summary>
        /// Sets both DirectionShowOptions and Direction to the choice. It then runs the filter
        /// hook, saves, updates the caption and calls RefreshData.
        /// </summary>
        private void m_mnuDirection_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item is not BarCheckItem item)
                return;

            if (item == m_mnuIncoming)
                DirectionShowOptions = ItemDirection.Incoming;
            else if (item == m_mnuOutgoing)
                DirectionShowOptions = ItemDirection.Outgoing;
            else if (item == m_mnuDirectionBoth)
                DirectionShowOptions = ItemDirection.Both;

            Direction = DirectionShowOptions;
            SetDirectionDataFilter();
            SaveFilterConfig();
            SetIncomingOutgoingCaption();
            RefreshData();
        }

        /// <summary>
        /// Checks the item matching the current option and copies its caption and image to the
        /// submenu; if none match, the caption is blank and the image index is -1.
        /// </summary>
        private void SetIncomingOutgoingCaption()
        {
            string caption = "";
            int imageIndex = -1;

            m_mnuIncoming.Checked = DirectionShowOptions == ItemDirection.Incoming;
            m_mnuOutgoing.Checked = DirectionShowOptions == ItemDirection.Outgoing;
            m_mnuDirectionBoth.Checked = DirectionShowOptions == ItemDirection.Both;

            if (m_mnuIncoming.Checked)
            {
                caption = m_mnuIncoming.Caption;
                imageIndex = m_mnuIncoming.ImageIndex;
            }
            else if (m_mnuOutgoing.Checked)
            {
                caption = m_mnuOutgoing.Caption;
                imageIndex = m_mnuOutgoing.ImageIndex;
            }
            else if (m_mnuDirectionBoth.Checked)
            {
                caption = m_mnuDirectionBoth.Caption;
                imageIndex = m_mnuDirectionBoth.ImageIndex;
            }

            m_mnuDirection.Caption = caption;
            m_mnuDirection.ImageIndex = imageIndex;
        }

        /// <summary>
        /// Stores the known/unknown choice, saves it, updates the submenu caption and calls
        /// RefreshData.
        /// </summary>
        private void m_mnuIncomingUnknown_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Item is not BarCheckItem item)
                return;

            if (item == m_mnuKnown)
                KnownUnknownShowOptions = KnownUnknown.Known;
            else if (item == m_mnuUnknown)
                KnownUnknownShowOptions = KnownUnknown.Unknown;
            else if (item == m_mnuKnownBoth)
                KnownUnknownShowOptions = KnownUnknown.Both;

            SaveFilterConfig();
            SetKnownUnknownCaption();
            RefreshData();
        }

        private void m_mnuColumnChooser_ItemClick(object sender, ItemClickEventArgs e)
        {
            m_grvMain.ShowCustomization();
        }

        /// <summary>
        /// Same pattern as SetIncomingOutgoingCaption, for the known/unknown submenu.
        /// </summary>
        private void SetKnownUnknownCaption()
        {
            string caption = "";
            int imageIndex = -1;

            m_mnuKnown.Checked = KnownUnknownShowOptions == KnownUnknown.Known;
            m_mnuUnknown.Checked = KnownUnknownShowOptions == KnownUnknown.Unknown;
            m_mnuKnownBoth.Checked = KnownUnknownShowOptions == KnownUnknown.Both;

            if (m_mnuKnown.Checked)
            {
                caption = m_mnuKnown.Caption;
                imageIndex = m_mnuKnown.ImageIndex;
            }
            else if (m_mnuUnknown.Checked)
            {
                caption = m_mnuUnknown.Caption;
                imageIndex = m_mnuUnknown.ImageIndex;
            }
            else if (m_mnuKnownBoth.Checked)
            {
                caption = m_mnuKnownBoth.Caption;
                imageIndex = m_mnuKnownBoth.ImageIndex;
            }

            m_mnuKnownUnknown.Caption = caption;
            m_mnuKnownUnknown.ImageIndex = imageIndex;
        }

        private void m_mnuShowTop_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            m_pnlTop.Visible = m_mnuShowTop.Checked;
            if (m_pnlTop.Visible)
                CreateTopContent();
        }

        /// <summary>
        /// Stops first so each start gives one refresh.
        /// </summary>
        private void m_tmrCurItemChange_Tick(object sender, EventArgs e)
        {
            m_tmrCurItemChange.Stop();
            HandleCurrentChanged();
        }

        #region Shortcut
        //Shortcut
        void m_grvMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                m_tmrCurItemChange.Stop();
                m_bCurItemNeedUpdateWithDelayForPreview = false;
            }

            if (e.KeyCode == Keys.Return)
                Edit();
            else if (e.KeyCode == Keys.Delete)
            {
                if (m_mnuDelete.Enabled)
                    Delete();
            }
        }

        /// <summary>
        /// Restarts the delay on release of a navigation key, once the current row has changed
        /// outside a load.
        /// </summary>
        void m_grvMain_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
            {
                if (bCaptionBarSelectionChanged)
                {
                    m_tmrCurItemChange.Start();
                    m_bCurItemNeedUpdateWithDelayForPreview = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Cancels a pending delayed refresh. A right click outside the column header opens the
        /// context menu at the cursor.
        /// </summary>
        private void m_grvMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (bCaptionBarSelectionChanged)
            {
                m_tmrCurItemChange.Stop();
                m_bCurItemNeedUpdateWithDelayForPreview = true;
            }

            if (e.Button == MouseButtons.Right && !m_grvMain.CalcHitInfo(e.Location).InColumnPanel)
                m_ppuMain.ShowPopup(Cursor.Position);
        }

        //All filters, similar to what Outlook does
        void m_grvMain_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            var listView = GetRow(e.ListSourceRow);
            if (listView == null)
                return;

            if (!IsVisible(listView))
            {
                e.Visible = false;
                e.Handled = true;
            }
            else
                e.Visible = true;
        }

        // This is for drag and drop purpose.
        GridHitInfo m_hitInfo = null!;
        private void m_grdMain_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = (GridView)sender;

            m_hitInfo = null!;
            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            // Any modifier key, such as Ctrl or Shift during a multi-select click, prevents a drag
            // from starting.
            if (ModifierKeys != Keys.None)
                return;
            if (e.Button == MouseButtons.Left && hitInfo.RowHandle >= 0)
                m_hitInfo = hitInfo;
        }

        /// <summary>
        /// A drag starts once the cursor leaves a SystemInformation.DragSize box centred on the
        /// press point; with a 4 by 4 box that is more than 2 pixels away. It carries all selected
        /// rows. Log panels offer only copy and link, other panels also offer move.
        /// </summary>
        private void m_grdMain_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = (GridView)sender;
            if (e.Button == MouseButtons.Left && m_hitInfo != null)
            {
                // Get the drag region's dimensions
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(m_hitInfo.HitPoint.X - dragSize.Width / 2, m_hitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                // If the mouse cursor isn't in the drag rectangle, drag it
                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    var action = IsLogPanel ? DragDropAction.Copy : DragDropAction.Copy | DragDropAction.Move;
                    var dragItem = CreateDragItem(out _, action);

                    if (dragItem == null)
                        return;

                    var dragDropEffect = IsLogPanel
                        ? DragDropEffects.Link
                        : DragDropEffects.Link | DragDropEffects.Move;

                    view.GridControl.DoDragDrop(dragItem, dragDropEffect);

                    // Cleared so later moves with the button still held do not start a second
                    // drag.
                    m_hitInfo = null;
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        /// <summary>
        /// Asks the facade for the effect that fits the row under the cursor.
        /// </summary>
        void m_grvMain_DragOver(object sender, DragEventArgs e)
        {
            IDragParam param = CreateDragParam(e.X, e.Y);

            e.Effect = DragDropFacade.GetDropEffect(this, e, param);
        }

        void m_grvMain_DragDrop(object sender, DragEventArgs e)
        {
            IDragParam param = CreateDragParam(e.X, e.Y);

            DragDropFacade.DoDropAction(this, e, param);
        }

        /// <summary>
        /// Converts screen coordinates to grid coordinates and returns a parameter for the row
        /// there, or null when not over a row.
        /// </summary>
        private IDragParam CreateDragParam(int x, int y)
        {
            EntityDragParam param = null;

            // Convert to the client's own coordinate, because the e.X, e.Y is from the parent's coordinate
            Point pt = m_grdMain.PointToClient(new Point(x, y));
            GridView? view = m_grdMain.GetViewAt(pt) as GridView;

            if (view != null)
            {
                GridHitInfo info = view.CalcHitInfo(pt);
                if (info.RowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle)
                {
                    TListView row = GetRow(info.RowHandle);

                    param = new EntityDragParam(new Entity(CurrentEntityType, row.Id));
                }
            }

            return param;
        }
        #endregion

        #region Context menu

        /// <summary>
        /// Updates button states first. Paste needs paste text for the panel and create rights for
        /// this item type. Paste as child also needs a row under the cursor, the link items feature
        /// and a clipboard item of an allowed type.
        /// </summary>
        private void m_ppuMain_BeforePopup(object sender, CancelEventArgs e)
        {
            SetButtons();

            string pasteText = DragDropFacade.GetPasteText(this, null);
            bool canCreate = Shared.PermissionDB.IsAuthorized(new OwnerItem(CurrentItemType, Global.Global.LoginUserId), AccessRight.Create);

            m_mnuPaste.Visibility = pasteText != null && canCreate ? BarItemVisibility.Always : BarItemVisibility.Never;
            m_mnuPaste.Caption = pasteText ?? LanguageService.GetString("MsgPaste");

            IDragParam param = CreateDragParam(Control.MousePosition.X, Control.MousePosition.Y);
            string pasteItemText = DragDropFacade.GetPasteText(this, param);
            var clipboardItem = DragDropFacade.GetClipBoardObject(this, param) as IDragItem;

            m_mnuPasteItem.Visibility = pasteItemText != null && canCreate
                                        && Global.Global.IsEnabled(ClientFeatureType.LinkItems)
                                        && clipboardItem != null
                                        && AllowedDropTypes.Contains(clipboardItem.ItemType)
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;
            m_mnuPasteItem.Caption = pasteItemText ?? LanguageService.GetString("MsgPaste");
        }

        /// <summary>
        /// With nothing selected, the item actions are off. With one row, copy and cut are on, and
        /// edit, delete and run search follow the focused row's rights. With several rows, find and
        /// run search are off, and edit and delete need the right for the whole set.
        /// </summary>
        protected virtual void SetButtons()
        {
            m_barManager.BeginUpdate(); //prevent whole menu to blink when pop up the menu

            try
            {
                //By default set all the buttons to Disabled, if meet some conditions then set them to true manually
                if (m_grvMain.SelectedRowsCount == 0)
                {
                    m_mnuEdit.Enabled = m_mnuCopy.Enabled = m_mnuCut.Enabled = m_mnuDelete.Enabled = m_mnuFind.Enabled = m_mnuRunSearch.Enabled = false;
                } //only one item selected
                else if (m_grvMain.SelectedRowsCount == 1)
                {
                    m_mnuCopy.Enabled = m_mnuCut.Enabled = true;
                    m_mnuFind.Enabled = m_mnuRunSearch.Enabled = true;

                    var row = GetRow(m_grvMain.FocusedRowHandle);
                    m_mnuEdit.Enabled = row != null && Shared.PermissionDB.IsAuthorized((IOwnerItem)row, AccessRight.Update);
                    m_mnuDelete.Enabled = row != null && Shared.PermissionDB.IsAuthorized((IOwnerItem)row, AccessRight.Delete);
                    m_mnuRunSearch.Enabled = row != null && Shared.PermissionDB.IsAuthorized((IOwnerItem)row, AccessRight.Read);
                }
                else //more than 1 items are selected
                {
                    m_mnuCopy.Enabled = m_mnuCut.Enabled = true;
                    m_mnuFind.Enabled = m_mnuRunSearch.Enabled = false;

                    var items = GetSelectedItems();
                    m_mnuEdit.Enabled = items.Count > 0 && Shared.PermissionDB.IsAuthorized(items, AccessRight.Update);
                    m_mnuDelete.Enabled = items.Count > 0 && Shared.PermissionDB.IsAuthorized(items, AccessRight.Delete);
                }
            }
            finally
            {
                m_barManager.EndUpdate();
            }
        }
        /// <summary>
        /// Rows that resolve to null are skipped, so the count can be below the selection count.
        /// </summary>
        protected IList<IOwnerItem> GetSelectedItems()
        {
            IList<IOwnerItem> items = new List<IOwnerItem>();

            foreach (int handle in m_grvMain.GetSelectedRows())
            {
                TListView row = GetRow(handle);
                if (row != null)
                    items.Add((IOwnerItem)row);
            }
            return items;
        }
        #endregion

        /// <summary>
        /// After rebinding it resets the page count and rebuilds the id index; rows [x, y, z] give
        /// x=0, y=1, z=2. A duplicate id makes Dictionary.Add throw. It then takes the pending id
        /// from the load's selecting item and applies it.
        /// </summary>
        private void SetViewModel(TListViewModel listViewModel)
        {
            // The rows' source is detached while the view model is replaced: Mono's BindingSource reads the main
            // source's current item in between, when it has none. Its member is set before it is attached again, so
            // the grid never lists the main source itself (one row, the model) on the way.
            m_bdsListView.DataSource = null;
            m_bdsMain.DataSource = listViewModel;
            m_bdsListView.DataMember = "ListViews";
            m_bdsListView.DataSource = m_bdsMain;
            m_frmProgressWithWaitingViewModel.SetViewModel(listViewModel.WaitingViewModel, this);

            // Reset the navigation bar and pagenavigator
            _pageNavigatable.RecordCount = listViewModel.PageCount;

            // Indexes from the previous model are stale once it is replaced.
            _listViewDic.Clear();

            for (var i = 0; i < listViewModel.ListViews.Count; i++)
            {
                var listView = listViewModel.ListViews[i];
                _listViewDic.Add(listView.Id, i);
            }

            // The selecting item from the load args replaces any earlier pending id.
            this._pendingId = this.m_lastLoadingArgs?.SelectingItem?.ItemId ?? Guid.Empty;

            GrabIDFocus();
        }

        #region Properties
        protected virtual string EntityName => null;

        protected virtual string EntityNamePlural => null;

        protected virtual ItemType CurrentItemType => ItemType.Entity;

        /// <summary>
        /// Derived by enum member name, so it relies on CurrentItemType having a matching
        /// EntityType name.
        /// </summary>
        protected virtual EntityType CurrentEntityType => EquatableUtils.ParseEnum<EntityType>(CurrentItemType.ToString(), false);

        /// <summary>
        /// Config holding the date range, preview flag and per-type levels; SaveItemListConfig
        /// writes it.
        /// </summary>
        protected virtual ItemListConfig ItemListConfig => _itemListConfig;

        protected virtual IEntityDB<TEntity, TListView> EntityDB => _entityDB;

        protected virtual bool CreatedByMe
        {
            get => _createdByMe;
            set => _createdByMe = value;
        }

        protected virtual bool SharedWithMe
        {
            get => _sharedWithMe;
            set => _sharedWithMe = value;
        }

        protected virtual bool AssignedToMe
        {
            get => _assignedToMe;
            set => _assignedToMe = value;
        }

        protected virtual ItemDirection DirectionShowOptions
        {
            get => _directionShowOptions;
            set => _directionShowOptions = value;
        }

        /// <summary>
        /// Set to the same value as DirectionShowOptions by the direction menu.
        /// </summary>
        protected ItemDirection Direction { get; set; }

        protected virtual KnownUnknown KnownUnknownShowOptions
        {
            get => _incomingUnknownShowOptions;
            set => _incomingUnknownShowOptions = value;
        }
        #endregion

        #region Visual customization methods
        /// <summary>
        /// Hook for derived panels to persist the ownership, direction and known/unknown choices.
        /// </summary>
        protected virtual void SaveFilterConfig()
        {
        }

        //By default, it returns null.
        protected virtual Image? GetIcon(TListView? listView)
        {
            return null;
        }
        #endregion

        #region CRUD, customized from DataRelation methods
        /// <summary>
        /// Derived panels build the bound model here; SetViewModel reads its ListViews, PageCount
        /// and WaitingViewModel.
        /// </summary>
        protected virtual TListViewModel CreateListViewModel(ListResponse<TListView> listViews)
        {
            return default;
        }

        protected virtual void New()
        {
        }
        /// <summary>
        /// Called for each row on a pool thread by OpenItems.
        /// </summary>
        protected virtual void Edit(TListView listView)
        {
        }

        /// <summary>
        /// Log panels delete the items themselves; other panels only unlink them from the selected
        /// entity.
        /// </summary>
        private void Delete(IList<TListView> listViews)
        {
            if (IsLogPanel)
                EntityDB.Delete(listViews);
            else
                ServerProvider.Server.RelationDB.Delete(this.m_lastLoadingArgs.SelectedEntity, CurrentItemType, listViews.Select(l => l.Id).ToList());
        }

        #endregion

        #region Drag and drop
        /// <summary>
        /// Files to place on the clipboard with a copied or cut selection; none in the base.
        /// </summary>
        protected virtual string[] GetPendingCopyFiles(IList<TListView> listViews)
        {
            return Array.Empty<string>();
        }

        #endregion
        /// <summary>
        /// Log panels match everything. Otherwise a real selected entity with a relation to the
        /// item is required.
        /// </summary>
        private bool MatchesCurrentEntity(TListView listView)
        {
            if (IsLogPanel)
                return true;

            if (m_lastLoadingArgs?.SelectedEntity == null || m_lastLoadingArgs.SelectedEntity.Id == Guid.Empty)
                return false;

            return EntityDB.HasRelation(m_lastLoadingArgs.SelectedEntity, listView.Id);
        }

        #region Virtual preview method
        protected virtual void OnFocusedRowChanged(TListView listView)
        {

        }
        #endregion

        /// <summary>
        /// Non-log panels show every non-null row. Log panels show a row that matches any enabled
        /// ownership filter: with CreatedByMe on and SharedWithMe off, another user's row shows
        /// only when AssignedToMe is on and IsAssignedToMe accepts it.
        /// </summary>
        protected virtual bool IsVisible(TListView listView)
        {
            if (listView == null)
                return false;

            if (IsLogPanel)
            {
                if (CreatedByMe && listView.OwnerId == Global.Global.LoginUserId ||
                    SharedWithMe && listView.OwnerId != Global.Global.LoginUserId ||
                    AssignedToMe && IsAssignedToMe(listView))
                    return true;

                return false;
            }

            return true;
        }

        protected virtual bool ShouldCurrentItemKeepFocus => false;

        /// <summary>
        /// The base accepts every row.
        /// </summary>
        protected virtual bool IsAssignedToMe(TListView listView)
        {
            return true;
        }

        protected virtual void CreateTopContent()
        {
        }

        protected virtual void OnLoaded()
        {
            
        }

        protected virtual void OnUpdated()
        {

        }


        #region Layout

        /// <summary>
        /// Stored under the list view type name and the panel name, so panels with the same list
        /// view type share it unless they pass different names.
        /// </summary>
        protected void SaveLayout(string panelName = "LogPanel")
        {
            Client.Config.Layout.InstanceOf().SaveLayout(typeof(TListView).Name, panelName, this);
        }

        protected void LoadLayout(string panelName = "LogPanel")
        {
            Client.Config.Layout.InstanceOf().LoadLayout(typeof(TListView).Name, panelName, this);
        }

        #endregion Layout

        protected virtual bool IsLogPanel => false;

        #region Saving config
        /// <summary>
        /// Writes the whole item list configuration, so edits to ItemListConfig are stored only
        /// once this runs.
        /// </summary>
        private void SaveItemListConfig()
        {
            ItemList.InstanceOf().SaveConfig();
        }

        #endregion

        #region User related

        /// <summary>
        /// An empty id shows as an empty string and an unresolved id as "(Unknown)".
        /// </summary>
        private string GetUserName(Guid creator)
        {
            if (creator == Guid.Empty) return string.Empty;
            var user = Shared.UserDB.UserFromUserId(creator);
            return user?.Name ?? "(Unknown)";
        }
        #endregion

        /// <summary>
        /// A new service instance is returned on each access.
        /// </summary>
        protected virtual IBasePanelCommandService<TListView> PanelCommandService
        {
            get
            {
                return new BasePanelCommandService<TListView>();
            }
        }

        /// <summary>
        /// Populates from the first selected row only; it does nothing without a model or a
        /// selection.
        /// </summary>
        private async void m_mnuPopulate_ItemClick(object sender, ItemClickEventArgs e)
        {
            var listViewModel = this.ListViewModel;
            if (listViewModel == null)
                return;

            var listViews = GetSelectedListViews();

            if (listViews.Count == 0)
                return;

            await this.PanelCommandService.Populate(listViewModel.WaitingViewModel, listViews[0]);
        }
        #region Shared


        #region Event handler

        /// <summary>
        /// The event may come from another thread, so the UI update is posted to this control's
        /// thread.
        /// </summary>
        private void CtrlBasePanel_LanguageChanged(object sender, string language)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(ChangeUILanguage));
                return;
            }

            ChangeUILanguage();
        }
        protected void ChangeUILanguage()
        {
            OnLanguageChanged();
        }

        /// <summary>
        /// Overrides should call base. It ends by rebuilding the direction and known/unknown
        /// submenu captions from the checked items, so they take the translated item captions.
        /// </summary>
        protected virtual void OnLanguageChanged()
        {
            m_mnuEdit.Caption = LanguageService.GetString("MsgEdit");
            m_mnuCopy.Caption = LanguageService.GetString("MsgCopy");
            m_mnuFind.Caption = LanguageService.GetString("MsgFind");
            m_mnuDelete.Caption = LanguageService.GetString("MsgDelete");
            m_mnuShowPreview.Caption = LanguageService.GetString("LblPreview");

            m_mnuLevel.Caption = LanguageService.GetString("MnuLevel");
            m_mnuLevelLocal.Caption = LanguageService.GetString("MnuLocal");
            m_mnuLevelDeep.Caption = LanguageService.GetString("MnuDeep");

            m_mnuCreatedByMe.Caption = LanguageService.GetString("MnuCreatedByMe");
            m_mnuAssignedToMe.Caption = LanguageService.GetString("MnuAssignedToMe");
            m_mnuSharedToMe.Caption = LanguageService.GetString("MnuSharedToMe");
            m_mnuFilter.Caption = LanguageService.GetString("MsgFilter");

            m_mnuIncoming.Caption = LanguageService.GetString("MsgIncoming");
            m_mnuOutgoing.Caption = LanguageService.GetString("MsgOutgoing");
            m_mnuDirection.Caption = LanguageService.GetString("MsgIncomingOutgoing");
            m_mnuIncoming.Caption = m_mnuIncoming.Hint = LanguageService.GetString("MsgIncoming");
            m_mnuOutgoing.Caption = m_mnuOutgoing.Hint = LanguageService.GetString("MsgOutgoing");
            m_mnuDirectionBoth.Caption = m_mnuDirectionBoth.Hint = LanguageService.GetString("MsgIncomingOutgoing");

            m_mnuKnownUnknown.Caption = LanguageService.GetString("MsgIncomingOutgoing");

            m_mnuPopulate.Caption = LanguageService.GetString("MsgPopulateWidget");

            m_mnuPlay.Caption = LanguageService.GetString("MsgPlay");
            m_mnuColumnChooser.Caption = LanguageService.GetString("MsgColumnChooser");
            m_mnuRunSearch.Caption = LanguageService.GetString("MsgRunSearch");
            m_mnuNew.Caption = LanguageService.GetString("CbtnCaptionNew");
            //Hint
            m_mnuEdit.Hint = LanguageService.GetString("MsgEditModifyAnItem");
            m_mnuCopy.Hint = LanguageService.GetString("MsgCopyAnItem");
            m_mnuFind.Hint = LanguageService.GetString("MsgFindForItemsSharingCriteria.");
            m_mnuDelete.Hint = LanguageService.GetString("MsgDeleteAnItemSharedByListOnlyWhenClickedInListPanel");
            m_mnuShowPreview.Hint = LanguageService.GetString("MsgTogglePreviewItem.pressCtrlEnterKeyToTogglePreview");
            m_mnuLevel.Hint = LanguageService.GetString("MnuAdvancedMenuLevelFiltering");
            m_mnuLevelLocal.Hint = LanguageService.GetString("MnuShowLocal-ItemsDirectlyConnectedToTheSelectedWidget");
            m_mnuLevelDeep.Hint = LanguageService.GetString("MnuShowDeep-ItemsConnectedToTheSelectedWidgetOrToItsLinkedWidgets/Items");
            m_mnuCreatedByMe.Hint = LanguageService.GetString("MnuShowItemsCreatedByMeInCurTabOnly");
            m_mnuAssignedToMe.Hint = LanguageService.GetString("MnuShowItemsAssignedbyMeInCurTabOnly");
            m_mnuSharedToMe.Hint = LanguageService.GetString("MnuShowItemsSharedwithMeInCurTabOnly");
            m_mnuFilter.Hint = LanguageService.GetString("MsgAdvancedMenuItemFiltering");
            m_mnuColumnChooser.Hint = LanguageService.GetString("MsgAdvancedMenuColumnArrangement");
            m_rscSearchControl.NullValuePrompt = LanguageService.GetString("MsgSearch");
            m_colCreatedBy.Caption = LanguageService.GetString("MnuCreatedBy");
            m_colCreatedOn.Caption = LanguageService.GetString("MsgCreatedOn");
            m_colModifiedBy.Caption = LanguageService.GetString("MnuModifiedBy");
            m_colModifiedOn.Caption = LanguageService.GetString("MsgModifiedOn");
            SetIncomingOutgoingCaption();
            SetKnownUnknownCaption();
        }
        #endregion

        #endregion

        #region Component Designer generated code

        #region Event hanlder

        /// <summary>
        /// Only requests a reload; LoadModel reads the new position when it runs.
        /// </summary>
        private void _pageNavigatable_PageChanging(object sender, PageChangingEventArgs e)
        {
            StartLoading();
        }

        /// <summary>
        /// A reset follows each model swap. The footer shows when the model asks for it or there is
        /// more than one page; the navigator shows only with more than one page.
        /// </summary>
        private void BindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset)
            {
                m_grvMain.OptionsView.ShowFooter = ListViewModel.ShowFooter || ListViewModel.PageCount > 1;
                m_conNav.Visible = ListViewModel.PageCount > 1;
            }
        }

        /// <summary>
        /// Ignored during a load, since BeginInvokeAction refreshes the current item itself.
        /// </summary>
        private void m_bdsListView_CurrentChanged(object sender, EventArgs e)
        {
            if (_bLoading)
                return;

            bCaptionBarSelectionChanged = true;

            HandleCurrentChanged();
        }

        void m_grvMain_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // int.MinValue marks a cell with no source row.
            if (e.ListSourceRowIndex == int.MinValue)
                return;

            if (e.Value == null)
                return;

            if (e.Column == m_colCreatedOn || e.Column == m_colModifiedOn)
            {
                DateTime time = (DateTime)e.Value;
                // Stored values are UTC; they show in local time as yyyy-MM-dd HH:mm:ss.
                e.DisplayText = time.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (e.Column == m_colCreatedBy || e.Column == m_colModifiedBy)
            {
                Guid id = (Guid)e.Value;
                e.DisplayText = GetUserName(id);
            }
        }

        /// <summary>
        /// Uses the current cursor position to find the row and opens only that row through
        /// OpenItems. Double clicks that land outside a row or cell do nothing.
        /// </summary>
        void GridView_DoubleClick(object sender, EventArgs e)
        {
            MouseEventArgs me = (MouseEventArgs)e;
            if (me.Button != MouseButtons.Left) return;

            // Get the clicked row
            var gridView = (GridView)sender;
            var point = gridView.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo hitInfo = gridView.CalcHitInfo(point);

            // Do edit action
            if (!hitInfo.InRow && !hitInfo.InRowCell) return;
            OpenItems(new List<TListView> { GetRow(hitInfo.RowHandle) });
        }

        #endregion

        #region Generated Methods
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_grdMain = new DevExpress.XtraGrid.GridControl();
            this.m_grvMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_colIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.m_colCreatedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colCreatedOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colModifiedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colModifiedOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.m_barMain = new DevExpress.XtraBars.Bar();
            this.m_mnuFilter = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuCreatedByMe = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuAssignedToMe = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuSharedToMe = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuLevel = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuLevelLocal = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuLevelDeep = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuDateBrowser = new DevExpress.XtraBars.BarButtonItem();
            this.m_pucDateBrowser = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.m_mnuDirection = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuDirectionBoth = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuIncoming = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuOutgoing = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuKnownUnknown = new DevExpress.XtraBars.BarSubItem();
            this.m_mnuKnownBoth = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuKnown = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuUnknown = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuColumnChooser = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuEdit = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuCopy = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuCut = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuPaste = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuPasteItem = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuFind = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuDelete = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuSearch = new DevExpress.XtraBars.BarEditItem();
            this.m_rscSearchControl = new DevExpress.XtraEditors.Repository.RepositoryItemSearchControl();
            this.m_mnuShowPreview = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuShowTop = new DevExpress.XtraBars.BarCheckItem();
            this.m_mnuAssign = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuPopulate = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuPlay = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuRunSearch = new DevExpress.XtraBars.BarButtonItem();
            this.m_mnuNew = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_rscSearchLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSearchLookUpEdit();
            this.repositoryItemSearchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_ppuMain = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_bdsMain = new System.Windows.Forms.BindingSource(this.components);
            this.m_bdsListView = new System.Windows.Forms.BindingSource(this.components);
            this.m_conNav = new DevExpress.XtraEditors.ControlNavigator();
            this.m_splMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.m_pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.m_ssmMain = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::PELDEBEX.Client.Panel.ProgressForm), true, true, DevExpress.XtraSplashScreen.SplashFormStartPosition.Manual, new System.Drawing.Point(0, 0), typeof(System.Windows.Forms.UserControl));
            ((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pucDateBrowser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rscSearchControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rscSearchLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain)).BeginInit();
            this.m_splMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlTop)).BeginInit();
            this.SuspendLayout();
            // 
            // m_grdMain
            // 
            this.m_grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grdMain.Location = new System.Drawing.Point(0, 245);
            this.m_grdMain.MainView = this.m_grvMain;
            this.m_grdMain.Name = "m_grdMain";
            this.m_grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repPictureEdit});
            this.m_grdMain.Size = new System.Drawing.Size(1164, 450);
            this.m_grdMain.TabIndex = 0;
            this.m_grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_grvMain});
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
            this.m_colIcon,
            this.m_colCreatedBy,
            this.m_colCreatedOn,
            this.m_colModifiedBy,
            this.m_colModifiedOn});
            this.m_grvMain.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.m_grvMain.GridControl = this.m_grdMain;
            this.m_grvMain.Name = "m_grvMain";
            this.m_grvMain.OptionsBehavior.Editable = false;
            this.m_grvMain.OptionsBehavior.ReadOnly = true;
            this.m_grvMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_grvMain.OptionsSelection.MultiSelect = true;
            this.m_grvMain.OptionsView.EnableAppearanceEvenRow = true;
            this.m_grvMain.OptionsView.EnableAppearanceOddRow = true;
            this.m_grvMain.OptionsView.ShowGroupPanel = false;
            this.m_grvMain.OptionsView.ShowIndicator = false;
            this.m_grvMain.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            // 
            // m_colIcon
            // 
            this.m_colIcon.ColumnEdit = this.m_repPictureEdit;
            this.m_colIcon.FieldName = "Id";
            this.m_colIcon.Name = "m_colIcon";
            this.m_colIcon.OptionsColumn.AllowSize = false;
            this.m_colIcon.OptionsColumn.AllowSort = DefaultBoolean.True;
            this.m_colIcon.OptionsColumn.FixedWidth = true;
            this.m_colIcon.OptionsColumn.ShowCaption = false;
            this.m_colIcon.OptionsFilter.AllowFilter = false;
            this.m_colIcon.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.m_colIcon.Visible = true;
            this.m_colIcon.VisibleIndex = 0;
            this.m_colIcon.Width = 26;
            // 
            // m_repPictureEdit
            // 
            this.m_repPictureEdit.Name = "m_repPictureEdit";
            this.m_repPictureEdit.ZoomAccelerationFactor = 1D;
            // 
            // m_colCreatedBy
            // 
            this.m_colCreatedBy.Caption = "Created By";
            this.m_colCreatedBy.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.m_colCreatedBy.Name = "m_colCreatedBy";
            this.m_colCreatedBy.OptionsColumn.FixedWidth = true;
            // 
            // m_colCreatedOn
            // 
            this.m_colCreatedOn.Caption = "Created On";
            this.m_colCreatedOn.Name = "m_colCreatedOn";
            this.m_colCreatedOn.OptionsColumn.FixedWidth = true;
            this.m_colCreatedOn.Width = 120;
            // 
            // m_colModifiedBy
            // 
            this.m_colModifiedBy.Caption = "Modified By";
            this.m_colModifiedBy.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.m_colModifiedBy.Name = "m_colModifiedBy";
            this.m_colModifiedBy.OptionsColumn.FixedWidth = true;
            // 
            // m_colModifiedOn
            // 
            this.m_colModifiedOn.Caption = "Modified On";
            this.m_colModifiedOn.Name = "m_colModifiedOn";
            this.m_colModifiedOn.OptionsColumn.FixedWidth = true;
            this.m_colModifiedOn.Width = 120;
            // 
            // m_barManager
            // 
            this.m_barManager.AllowCustomization = false;
            this.m_barManager.AllowMoveBarOnToolbar = false;
            this.m_barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.m_barMain});
            this.m_barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("Home", new System.Guid("0c684f62-f892-4848-8a71-603d0701b7f2")),
            new DevExpress.XtraBars.BarManagerCategory("Default", new System.Guid("1b355c51-a7b6-4acb-b828-f7c92cff5b76"))});
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_mnuEdit,
            this.m_mnuCopy,
            this.m_mnuFind,
            this.m_mnuDelete,
            this.m_mnuSearch,
            this.m_mnuShowPreview,
            this.m_mnuDateBrowser,
            this.m_mnuLevel,
            this.m_mnuLevelLocal,
            this.m_mnuLevelDeep,
            this.m_mnuFilter,
            this.m_mnuCreatedByMe,
            this.m_mnuAssignedToMe,
            this.m_mnuSharedToMe,
            this.m_mnuPaste,
            this.m_mnuCut,
            this.m_mnuShowTop,
            this.m_mnuPasteItem,
            this.m_mnuAssign,
            this.m_mnuPopulate,
            this.m_mnuKnownUnknown,
            this.m_mnuDirection,
            this.m_mnuPlay,
            this.m_mnuKnownBoth,
            this.m_mnuKnown,
            this.m_mnuUnknown,
            this.m_mnuDirectionBoth,
            this.m_mnuIncoming,
            this.m_mnuOutgoing,
            this.m_mnuColumnChooser,
            this.m_mnuRunSearch,
            this.m_mnuNew});
            this.m_barManager.MaxItemId = 59;
            this.m_barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_rscSearchLookUpEdit,
            this.m_rscSearchControl});
            // 
            // m_barMain
            // 
            this.m_barMain.BarName = "Tools";
            this.m_barMain.DockCol = 0;
            this.m_barMain.DockRow = 0;
            this.m_barMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.m_barMain.FloatLocation = new System.Drawing.Point(259, 139);
            this.m_barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuFilter, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuLevel, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuDateBrowser, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuDirection, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuKnownUnknown, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuColumnChooser, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEdit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCut),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPasteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuFind),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSearch),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuShowPreview, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuShowTop),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuAssign),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPopulate),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPlay),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuRunSearch),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuNew)});
            this.m_barMain.OptionsBar.AllowQuickCustomization = false;
            this.m_barMain.OptionsBar.DisableClose = true;
            this.m_barMain.OptionsBar.DisableCustomization = true;
            this.m_barMain.OptionsBar.UseWholeRow = true;
            this.m_barMain.Text = "Tools";
            // 
            // m_mnuFilter
            // 
            this.m_mnuFilter.Caption = "&Filter";
            this.m_mnuFilter.CategoryGuid = new System.Guid("0c684f62-f892-4848-8a71-603d0701b7f2");
            this.m_mnuFilter.Id = 20;
            this.m_mnuFilter.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCreatedByMe),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuAssignedToMe),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuSharedToMe)});
            this.m_mnuFilter.Name = "m_mnuFilter";
            this.m_mnuFilter.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // m_mnuCreatedByMe
            // 
            this.m_mnuCreatedByMe.Caption = "Created by me";
            this.m_mnuCreatedByMe.CategoryGuid = new System.Guid("0c684f62-f892-4848-8a71-603d0701b7f2");
            this.m_mnuCreatedByMe.Id = 27;
            this.m_mnuCreatedByMe.Name = "m_mnuCreatedByMe";
            // 
            // m_mnuAssignedToMe
            // 
            this.m_mnuAssignedToMe.Caption = "Assigned to me";
            this.m_mnuAssignedToMe.CategoryGuid = new System.Guid("0c684f62-f892-4848-8a71-603d0701b7f2");
            this.m_mnuAssignedToMe.Id = 28;
            this.m_mnuAssignedToMe.Name = "m_mnuAssignedToMe";
            // 
            // m_mnuSharedToMe
            // 
            this.m_mnuSharedToMe.Caption = "Shared with me";
            this.m_mnuSharedToMe.CategoryGuid = new System.Guid("0c684f62-f892-4848-8a71-603d0701b7f2");
            this.m_mnuSharedToMe.Id = 29;
            this.m_mnuSharedToMe.Name = "m_mnuSharedToMe";
            // 
            // m_mnuLevel
            // 
            this.m_mnuLevel.Caption = "Selected Widget(s)";
            this.m_mnuLevel.CategoryGuid = new System.Guid("1b355c51-a7b6-4acb-b828-f7c92cff5b76");
            this.m_mnuLevel.Id = 16;
            this.m_mnuLevel.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuLevelLocal, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.m_mnuLevelDeep, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.m_mnuLevel.Name = "m_mnuLevel";
            this.m_mnuLevel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // m_mnuLevelLocal
            // 
            this.m_mnuLevelLocal.Caption = "Local";
            this.m_mnuLevelLocal.CategoryGuid = new System.Guid("1b355c51-a7b6-4acb-b828-f7c92cff5b76");
            this.m_mnuLevelLocal.Id = 17;
            this.m_mnuLevelLocal.Name = "m_mnuLevelLocal";
            // 
            // m_mnuLevelDeep
            // 
            this.m_mnuLevelDeep.Caption = "Deep";
            this.m_mnuLevelDeep.CategoryGuid = new System.Guid("1b355c51-a7b6-4acb-b828-f7c92cff5b76");
            this.m_mnuLevelDeep.Id = 18;
            this.m_mnuLevelDeep.Name = "m_mnuLevelDeep";
            // 
            // m_mnuDateBrowser
            // 
            this.m_mnuDateBrowser.ActAsDropDown = true;
            this.m_mnuDateBrowser.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.m_mnuDateBrowser.Caption = "All";
            this.m_mnuDateBrowser.CategoryGuid = new System.Guid("1b355c51-a7b6-4acb-b828-f7c92cff5b76");
            this.m_mnuDateBrowser.DropDownControl = this.m_pucDateBrowser;
            this.m_mnuDateBrowser.Id = 15;
            this.m_mnuDateBrowser.Name = "m_mnuDateBrowser";
            // 
            // m_pucDateBrowser
            // 
            this.m_pucDateBrowser.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pucDateBrowser.Location = new System.Drawing.Point(12, 116);
            this.m_pucDateBrowser.Manager = this.m_barManager;
            this.m_pucDateBrowser.Name = "m_pucDateBrowser";
            this.m_pucDateBrowser.Size = new System.Drawing.Size(162, 175);
            this.m_pucDateBrowser.TabIndex = 6;
            this.m_pucDateBrowser.Visible = false;
            // 
            // m_mnuDirection
            // 
            this.m_mnuDirection.Caption = "Sent/Received";
            this.m_mnuDirection.Id = 47;
            this.m_mnuDirection.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuDirectionBoth),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuIncoming),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuOutgoing)});
            this.m_mnuDirection.Name = "m_mnuDirection";
            this.m_mnuDirection.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // m_mnuDirectionBoth
            // 
            this.m_mnuDirectionBoth.Caption = "Both";
            this.m_mnuDirectionBoth.Id = 54;
            this.m_mnuDirectionBoth.Name = "m_mnuDirectionBoth";
            // 
            // m_mnuIncoming
            // 
            this.m_mnuIncoming.Caption = "Incoming";
            this.m_mnuIncoming.Id = 55;
            this.m_mnuIncoming.Name = "m_mnuIncoming";
            // 
            // m_mnuOutgoing
            // 
            this.m_mnuOutgoing.Caption = "Outgoing";
            this.m_mnuOutgoing.Id = 56;
            this.m_mnuOutgoing.Name = "m_mnuOutgoing";
            // 
            // m_mnuKnownUnknown
            // 
            this.m_mnuKnownUnknown.Caption = "Known/Unknown";
            this.m_mnuKnownUnknown.Id = 46;
            this.m_mnuKnownUnknown.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuKnownBoth),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuKnown),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuUnknown)});
            this.m_mnuKnownUnknown.Name = "m_mnuKnownUnknown";
            this.m_mnuKnownUnknown.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // m_mnuKnownBoth
            // 
            this.m_mnuKnownBoth.Caption = "Both";
            this.m_mnuKnownBoth.Id = 51;
            this.m_mnuKnownBoth.Name = "m_mnuKnownBoth";
            // 
            // m_mnuKnown
            // 
            this.m_mnuKnown.Caption = "Known";
            this.m_mnuKnown.Id = 52;
            this.m_mnuKnown.Name = "m_mnuKnown";
            // 
            // m_mnuUnknown
            // 
            this.m_mnuUnknown.Caption = "Unknown";
            this.m_mnuUnknown.Id = 53;
            this.m_mnuUnknown.Name = "m_mnuUnknown";
            // 
            // m_mnuColumnChooser
            // 
            this.m_mnuColumnChooser.Caption = "Customize Columns";
            this.m_mnuColumnChooser.CategoryGuid = new System.Guid("1b355c51-a7b6-4acb-b828-f7c92cff5b76");
            this.m_mnuColumnChooser.Id = 58;
            this.m_mnuColumnChooser.Name = "m_mnuColumnChooser";
            // 
            // m_mnuEdit
            // 
            this.m_mnuEdit.Caption = "Edit...";
            this.m_mnuEdit.CategoryGuid = new System.Guid("1b355c51-a7b6-4acb-b828-f7c92cff5b76");
            this.m_mnuEdit.Id = 6;
            this.m_mnuEdit.Name = "m_mnuEdit";
            // 
            // m_mnuCopy
            // 
            this.m_mnuCopy.Caption = "Copy...";
            this.m_mnuCopy.CategoryGuid = new System.Guid("1b355c51-a7b6-4acb-b828-f7c92cff5b76");
            this.m_mnuCopy.Id = 7;
            this.m_mnuCopy.Name = "m_mnuCopy";
            // 
            // m_mnuCut
            // 
            this.m_mnuCut.Caption = "Cut...";
            this.m_mnuCut.Id = 41;
            this.m_mnuCut.Name = "m_mnuCut";
            // 
            // m_mnuPaste
            // 
            this.m_mnuPaste.Caption = "Paste...";
            this.m_mnuPaste.Id = 37;
            this.m_mnuPaste.Name = "m_mnuPaste";
            // 
            // m_mnuPasteItem
            // 
            this.m_mnuPasteItem.Caption = "Paste as Child...";
            this.m_mnuPasteItem.Id = 43;
            this.m_mnuPasteItem.Name = "m_mnuPasteItem";
            // 
            // m_mnuFind
            // 
            this.m_mnuFind.Caption = "Find...";
            this.m_mnuFind.CategoryGuid = new System.Guid("1b355c51-a7b6-4acb-b828-f7c92cff5b76");
            this.m_mnuFind.Id = 8;
            this.m_mnuFind.Name = "m_mnuFind";
            // 
            // m_mnuDelete
            // 
            this.m_mnuDelete.Caption = "Delete...";
            this.m_mnuDelete.CategoryGuid = new System.Guid("1b355c51-a7b6-4acb-b828-f7c92cff5b76");
            this.m_mnuDelete.Id = 9;
            this.m_mnuDelete.Name = "m_mnuDelete";
            // 
            // m_mnuSearch
            // 
            this.m_mnuSearch.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.m_mnuSearch.AutoFillWidth = true;
            this.m_mnuSearch.CategoryGuid = new System.Guid("1b355c51-a7b6-4acb-b828-f7c92cff5b76");
            this.m_mnuSearch.Edit = this.m_rscSearchControl;
            this.m_mnuSearch.EditWidth = 300;
            this.m_mnuSearch.Id = 12;
            this.m_mnuSearch.Name = "m_mnuSearch";
            // 
            // m_rscSearchControl
            // 
            this.m_rscSearchControl.AutoHeight = false;
            this.m_rscSearchControl.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Repository.ClearButton(),
            new DevExpress.XtraEditors.Repository.SearchButton()});
            this.m_rscSearchControl.Client = this.m_grdMain;
            this.m_rscSearchControl.Name = "m_rscSearchControl";
            // 
            // m_mnuShowPreview
            // 
            this.m_mnuShowPreview.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.m_mnuShowPreview.Caption = "Preview";
            this.m_mnuShowPreview.CategoryGuid = new System.Guid("1b355c51-a7b6-4acb-b828-f7c92cff5b76");
            this.m_mnuShowPreview.Id = 14;
            this.m_mnuShowPreview.Name = "m_mnuShowPreview";
            this.m_mnuShowPreview.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // m_mnuShowTop
            // 
            this.m_mnuShowTop.Caption = "Show top panel";
            this.m_mnuShowTop.Id = 42;
            this.m_mnuShowTop.Name = "m_mnuShowTop";
            // 
            // m_mnuAssign
            // 
            this.m_mnuAssign.Caption = "Assign...";
            this.m_mnuAssign.Id = 44;
            this.m_mnuAssign.Name = "m_mnuAssign";
            // 
            // m_mnuPopulate
            // 
            this.m_mnuPopulate.Caption = "Populate as widget";
            this.m_mnuPopulate.Id = 45;
            this.m_mnuPopulate.Name = "m_mnuPopulate";
            // 
            // m_mnuPlay
            // 
            this.m_mnuPlay.Caption = "Play...";
            this.m_mnuPlay.Id = 50;
            this.m_mnuPlay.Name = "m_mnuPlay";
            // 
            // m_mnuRunSearch
            // 
            this.m_mnuRunSearch.Caption = "Run Search...";
            this.m_mnuRunSearch.Id = 51;
            this.m_mnuRunSearch.Name = "m_mnuRunSearch";
            // 
            // m_mnuNew
            // 
            this.m_mnuNew.Caption = "New...";
            this.m_mnuNew.Id = 52;
            this.m_mnuNew.Name = "m_mnuNew";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.m_barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(1164, 29);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 724);
            this.barDockControlBottom.Manager = this.m_barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(1164, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
            this.barDockControlLeft.Manager = this.m_barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 695);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1164, 29);
            this.barDockControlRight.Manager = this.m_barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 695);
            // 
            // m_rscSearchLookUpEdit
            // 
            this.m_rscSearchLookUpEdit.AutoHeight = false;
            this.m_rscSearchLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_rscSearchLookUpEdit.Name = "m_rscSearchLookUpEdit";
            this.m_rscSearchLookUpEdit.View = this.repositoryItemSearchLookUpEdit1View;
            // 
            // repositoryItemSearchLookUpEdit1View
            // 
            this.repositoryItemSearchLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemSearchLookUpEdit1View.Name = "repositoryItemSearchLookUpEdit1View";
            this.repositoryItemSearchLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemSearchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // m_ppuMain
            // 
            this.m_ppuMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuFind),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_mnuDelete, true)});
            this.m_ppuMain.Manager = this.m_barManager;
            this.m_ppuMain.Name = "m_ppuMain";
            // 
            // m_conNav
            // 
            this.m_conNav.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_conNav.Buttons.Append.Visible = false;
            this.m_conNav.Buttons.CancelEdit.Visible = false;
            this.m_conNav.Buttons.Edit.Visible = false;
            this.m_conNav.Buttons.EndEdit.Visible = false;
            this.m_conNav.Buttons.NextPage.Visible = false;
            this.m_conNav.Buttons.PrevPage.Visible = false;
            this.m_conNav.Buttons.Remove.Visible = false;
            this.m_conNav.Location = new System.Drawing.Point(0, 670);
            this.m_conNav.Name = "m_conNav";
            this.m_conNav.Size = new System.Drawing.Size(185, 25);
            this.m_conNav.TabIndex = 5;
            this.m_conNav.Text = "controlNavigator1";
            this.m_conNav.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.End;
            this.m_conNav.TextStringFormat = "Page {0}/{1}";
            this.m_conNav.Visible = false;
            // 
            // m_splMain
            // 
            this.m_splMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splMain.Location = new System.Drawing.Point(0, 29);
            this.m_splMain.Name = "m_splMain";
            // 
            // m_splMain.Panel1
            // 
            this.m_splMain.Panel1.Controls.Add(this.m_pucDateBrowser);
            this.m_splMain.Panel1.Controls.Add(this.m_conNav);
            this.m_splMain.Panel1.Controls.Add(this.m_grdMain);
            this.m_splMain.Panel1.Controls.Add(this.m_pnlTop);
            this.m_splMain.Panel1.Text = "Panel1";
            this.m_splMain.Panel2.Text = "Panel2";
            this.m_splMain.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            this.m_splMain.Size = new System.Drawing.Size(1164, 695);
            this.m_splMain.SplitterPosition = 600;
            this.m_splMain.TabIndex = 10;
            this.m_splMain.Text = "splitContainerControl1";
            // 
            // m_pnlTop
            // 
            this.m_pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_pnlTop.Location = new System.Drawing.Point(0, 0);
            this.m_pnlTop.Name = "m_pnlTop";
            this.m_pnlTop.Size = new System.Drawing.Size(1164, 245);
            this.m_pnlTop.TabIndex = 7;
            // 
            // m_ssmMain
            // 
            this.m_ssmMain.ClosingDelay = 500;
            // 
            // BasePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "BasePanel";
            this.Size = new System.Drawing.Size(1164, 724);
            ((System.ComponentModel.ISupportInitialize)(this.m_grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pucDateBrowser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rscSearchControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rscSearchLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSearchLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ppuMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_bdsListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_splMain)).EndInit();
            this.m_splMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlTop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        #region Dispose
        /// <summary>
        /// Removes the language handler and disposes the designer components; module cleanup
        /// happens in DisposeModule.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LanguageService.LanguageChanged -= CtrlBasePanel_LanguageChanged;
                // Clean up any components being used.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
