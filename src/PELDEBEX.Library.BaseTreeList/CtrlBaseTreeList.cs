/*
 * Shows rows from a host-supplied DataTable as a DevExpress tree and keeps a UID-keyed index of
 * argument objects beside it, so callers work with typed args rather than nodes. LoadData binds
 * the host's table, and from then on the Add, Update and Remove methods change the index and the
 * rows together, with the host filling each DataRow. Public calls made off the UI thread are sent
 * to it with Control.Invoke. Focus and selection changes only set pending flags, and a 300 ms
 * timer, key release or mouse release later turns them into deduplicated AsyncFocusedNodeChanged
 * and AsyncSelectionChanged events. The control also draws highlighted args in bold, raises open
 * and delete events from keys and double-clicks, and starts drag operations from the selection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using App.Localization;
using App.TreeListHolder;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.BaseTreeList;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.DragDrop;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.BaseTreeList
{
    public partial class CtrlBaseTreeList<T> : TreeList, IBaseTreeList where T : IBaseTreeListArgs
    {
        #region Create and Destroy

        /// <summary>
        /// Created in the constructor from the declaring type of the constructor method; used to
        /// log duplicate adds and cell rendering errors.
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Runs once for each closed generic type, before its first instance is built, and replaces
        /// the process-wide DevExpress editors localizer each time.
        /// </summary>
        static CtrlBaseTreeList()
        {
            DevExpress.XtraEditors.Controls.Localizer.Active = new EmptyStringLocalizer();
        }

        /// <summary>
        /// The fields are set before ApplyGlobalSettings and InitializeEvents because the async
        /// timer is built from _asyncEventsInterval. Setting EnableHighlight to true also
        /// subscribes the bold-cell drawing handler.
        /// </summary>
        public CtrlBaseTreeList()
        {
            _logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);

            _isFirstSort = true;
            // -1 means no focused root node is known yet; FocusNearestVisibleNode then starts its
            // forward scan at index 0.
            _focusedNodeIndex = -1;

            // Delay in milliseconds between the last recorded focus or selection change and the
            // firing of the async events.
            _asyncEventsInterval = 300;
            _previousSelectedIds = new List<int>();
            _enableAsyncEvents = true;
            EnableHighlight = true;
            IfLoaded = false;
            _enableKeyEvents = true;
            _enableMouseEvents = true;

            ApplyGlobalSettings();
            InitializeEvents();
        }

        #endregion

        #region Global Settings

        /// <summary>
        /// Turns on filtering, so FilterNode runs for each node, and incremental search. Also lets
        /// nodes expand on double-click or when dragged over.
        /// </summary>
        private void ApplyGlobalSettings()
        {
            this.OptionsBehavior.EnableFiltering = true;
            this.OptionsBehavior.AllowIncrementalSearch = true;
            this.OptionsBehavior.AllowExpandOnDblClick = true;
            this.OptionsDragAndDrop.ExpandNodeOnDrag = true;
        }


        /// <summary>
        /// Subscribes every handler once per instance. No handler is removed here, and only
        /// EnableHighlight adds or removes one later.
        /// </summary>
        private void InitializeEvents()
        {
            // SynchronizingObject makes the Elapsed handler run on the control's UI thread through
            // ISynchronizeInvoke, so it can touch nodes and selection directly.
            _asyncEventsTimer = new System.Timers.Timer(_asyncEventsInterval)
            {
                SynchronizingObject = this,
            };

            _asyncEventsTimer.Elapsed += AsyncEventsTimer_Elapsed;
            // These two handlers only record that a change is pending; the public async events are
            // raised later from the timer or from mouse release.
            this.SelectionChanged += CtrlBaseTreeList_SelectionChanged;
            this.FocusedNodeChanged += CtrlBaseTreeList_FocusedNodeChanged;

            this.DragEnter += CtrlBaseTreeList_DragEnter;
            this.FilterNode += CtrlBaseTreeList_FilterNode;
            this.CustomDrawColumnHeader += CtrlBaseTreeList_CustomDrawColumnHeader;

            // Key and mouse handlers pause the timer while input is in progress, so holding a
            // navigation key does not fire an event for every row it passes.
            this.KeyDown += CtrlBaseTreeList_KeyDown;
            this.KeyUp += CtrlBaseTreeList_KeyUp;
            this.MouseDown += CtrlBaseTreeList_MouseDown;
            this.MouseUp += CtrlBaseTreeList_MouseUp;
            this.DoubleClick += CtrlBaseTreeList_DoubleClick;
            this.MouseMove += CtrlBaseTreeList_MouseMove;

            // Keeps _focusedNodeIndex current after sorting, and moves focus to the top after the
            // first sort only.
            this.EndSorting += CtrlBaseTreeList_EndSorting;
        }

        #endregion

        #region IBaseTreeList 实现

        /// <summary>
        /// Cleared by the first EndSorting, so only that sort moves focus to the top.
        /// </summary>
        private bool _isFirstSort;
        /// <summary>
        /// Index among the root-level Nodes of the focused node, or -1. FocusNearestVisibleNode
        /// searches outward from it.
        /// </summary>
        private int _focusedNodeIndex;
        /// <summary>
        /// The host's table, bound as DataSource. Rows are added, rewritten and removed through it,
        /// and FindArgs(filter, sort) queries it.
        /// </summary>
        private DataTable _dataTable;
        /// <summary>
        /// Set by LoadData. It fills DataRows, decides which args are visible, and configures the
        /// columns.
        /// </summary>
        private ITreeListHost<T> _host;
        /// <summary>
        /// Maps each UID to the holder of its current args. It is kept in step with the table rows
        /// by the Add, Update and Remove methods, and is null until LoadData runs.
        /// </summary>
        private IDictionary<string, ArgsHolder<T>> _argsIndex;
        /// <summary>
        /// True only while LoadData runs. The NodesAdded, NodesUpdated and NodesRemoved events and
        /// the async scheduling are skipped while it is set.
        /// </summary>
        private bool _ifLoading;
        private bool _ifLoaded;

        /// <summary>
        /// Reads the selection on the UI thread. From another thread the read is marshalled with a
        /// blocking Invoke.
        /// </summary>
        public IList<T> SelectionArgs
        {
            get
            {
                if(InvokeRequired)
                    return (IList<T>)Invoke(new SelectionArgsGetter(GetSelectionArgs));
                return GetSelectionArgs();
            }
        }

        /// <summary>
        /// Copies into a new list because IList&lt;T&gt; is not covariant and cannot be handed out
        /// as IList&lt;IBaseTreeListArgs&gt; directly.
        /// </summary>
        public IList<IBaseTreeListArgs> SelectionArgsEx
        {
            get
            {
                IList<T> rowArgs = SelectionArgs;
                List<IBaseTreeListArgs> listArgs = new List<IBaseTreeListArgs>();
                foreach(T args in rowArgs)
                {
                    listArgs.Add(args);
                }
                return listArgs;
            }
        }

        /// <summary>
        /// Walks Selection in its own order and keeps only visible nodes whose key value is in the
        /// index. Hidden or unknown rows are dropped, so the result can be shorter than
        /// Selection.Count.
        /// </summary>
        private IList<T> GetSelectionArgs()
        {
            List<T> listSelectedArgs = new List<T>();
            foreach(TreeListNode node in Selection)
            {
                if(node.Visible)
                {
                    // The column named by StringTable.Get(0) is the one LoadData sets as
                    // KeyFieldName, so it holds the UID string.
                    string uid = (string)node[StringTable.Get(0)];
                    if(_argsIndex.TryGetValue(uid, out var holder))
                    {
                        listSelectedArgs.Add(holder.GetArgs());
                    }
                }
            }
            return listSelectedArgs;
        }

        /// <summary>
        /// Returns default(T) when nothing valid is focused. Like SelectionArgs, it marshals to the
        /// UI thread when needed.
        /// </summary>
        public T FocusedArgs
        {
            get
            {
                if(InvokeRequired)
                    return (T)Invoke(new FocusedArgsGetter(GetFocusedArgs));
                return GetFocusedArgs();
            }
        }

        private T GetFocusedArgs()
        {
            // A node can stay assigned to FocusedNode without being focused, or be hidden by the
            // filter; both cases count as no focus.
            if(FocusedNode == null || !FocusedNode.Focused || !FocusedNode.Visible)
            {
                return default(T);
            }
            string uid = (string)FocusedNode[StringTable.Get(0)];
            if(!_argsIndex.TryGetValue(uid, out var holder))
            {
                return default(T);
            }
            return holder.GetArgs();
        }

        /// <summary>
        /// Sorting can move the focused node, so its root-level index is read again here.
        /// </summary>
        private void CtrlBaseTreeList_EndSorting(object sender, EventArgs e)
        {
            _focusedNodeIndex = Nodes.IndexOf(FocusedNode);
            if(_isFirstSort)
            {
                _isFirstSort = false;
                DoMoveFocusToTop();
            }
        }

        /// <summary>
        /// Moves focus to the first visible root node after _focusedNodeIndex, or failing that to
        /// the nearest visible node before it. When none is visible, focus and selection are
        /// cleared.
        /// </summary>
        private void FocusNearestVisibleNode()
        {
            TreeListNode firstNode = null;
            // Example: with index 5 and 10 roots, nodes 6 to 9 are tried first.
            for(int i = _focusedNodeIndex + 1; i < Nodes.Count; i++)
            {
                TreeListNode node = Nodes[i];
                if(node.Visible)
                {
                    firstNode = node;
                    break;
                }
            }

            if(firstNode == null)
            {
                // In the same example the backward scan starts at 4 and goes down to 0. With index
                // -1 the start value is -2, so this loop does not run.
                for(int i = Nodes.Count > _focusedNodeIndex - 1 ? _focusedNodeIndex - 1 : Nodes.Count - 1; i >= 0; i--)
                {
                    TreeListNode node = Nodes[i];
                    if(node.Visible)
                    {
                        firstNode = node;
                        break;
                    }
                }
            }

            if(firstNode == null)
            {
                ResetFocusedAndSelection();
                return;
            }

            FocusedNode = firstNode;
        }

        /// <summary>
        /// Non-generic form of FindArgs(TreeListNode) for callers that use only IBaseTreeList.
        /// </summary>
        public IBaseTreeListArgs FindArgsEx(TreeListNode node)
        {
            return FindArgs(node);
        }

        /// <summary>
        /// Returns a new list of every indexed args, whether visible or not, in the dictionary's
        /// enumeration order.
        /// </summary>
        public IList<T> FindAllArgs()
        {
            ICollection<ArgsHolder<T>> values = _argsIndex.Values;
            List<T> listResults = new List<T>();
            foreach(ArgsHolder<T> holder in values)
            {
                listResults.Add(holder.GetArgs());
            }
            return listResults;
        }

        /// <summary>
        /// A null node gives default(T). Otherwise the node's key value is looked up in the index.
        /// </summary>
        public T FindArgs(TreeListNode node)
        {
            if(node == null)
            {
                return default(T);
            }
            string uid = (string)node[StringTable.Get(0)];
            return FindArgs(uid);
        }

        /// <summary>
        /// Returns default(T) for a UID that is not indexed, so a null or default result also means
        /// the args are unknown.
        /// </summary>
        public T FindArgs(string uid)
        {
            if(!_argsIndex.ContainsKey(uid))
            {
                return default(T);
            }
            if(!_argsIndex.TryGetValue(uid, out var holder))
            {
                return default(T);
            }
            return holder.GetArgs();
        }

        /// <summary>
        /// Filter and sort use DataTable.Select expression syntax on the bound table's columns.
        /// </summary>
        public IList<T> FindArgs(string filter, string sort)
        {
            if(InvokeRequired)
                return (IList<T>)Invoke(new FindArgsByFilterFunc(FindArgsByFilter), new
                    object[] { filter, sort });
            return FindArgsByFilter(filter, sort);
        }

        private IList<T> FindArgsByFilter(string filter, string sort)
        {
            // Select reads the rows in the table itself, so a row hidden by FilterNode is still
            // returned here.
            DataRow[] rows = _dataTable.Select(filter, sort);
            List<T> listResults = new List<T>();
            foreach(DataRow row in rows)
            {
                // A row whose UID is not in the index gives a default(T) entry in the result.
                listResults.Add(FindArgs((string)row[StringTable.Get(0)]));
            }
            return listResults;
        }

        /// <summary>
        /// Both overloads delegate to the DevExpress key lookup on the KeyFieldName column. They
        /// return null when no node matches.
        /// </summary>
        public TreeListNode FindNode(string uid)
        {
            return FindNodeByKeyID(uid);
        }

        public TreeListNode FindNode(Guid id)
        {
            return FindNodeByKeyID(id);
        }

        /// <summary>
        /// Set and cleared by LoadData. It is public, so a caller can also set it to silence the
        /// change events during a bulk operation.
        /// </summary>
        public bool IfLoading
        {
            get { return _ifLoading; }
            set { _ifLoading = value; }
        }

        /// <summary>
        /// Becomes true at the end of LoadData even if loading threw.
        /// </summary>
        public bool IfLoaded
        {
            get { return _ifLoaded; }
            set { _ifLoaded = value; }
        }

        /// <summary>
        /// Null before LoadData. After it, the host must implement IModule, because the explicit
        /// cast throws otherwise.
        /// </summary>
        public string HostModuleName
        {
            get { return ((IModule)_host)?.ModuleInfo.Name; }
        }

        /// <summary>
        /// Returns false to turn DevExpress enhanced sorting off for this control.
        /// </summary>
        protected override bool EnableEnhancedSorting
        {
            get { return false; }
        }

        /// <summary>
        /// Raised at the end of every LoadData, including failed ones, with null EventArgs.
        /// </summary>
        public event EventHandler Loaded;

        /// <summary>
        /// The order matters. The table is taken and checked, then the index is created before
        /// InitArgs so the host can add args. The table is bound next, columns get their options,
        /// and CustomizeColumns runs after binding has built the columns. Expansion comes last,
        /// then AfterInit.
        /// </summary>
        public void LoadData(ITreeListHost<T> host)
        {
            IfLoading = true;
            try
            {
                _host = host;
                _dataTable = host.GetDataTable();

                // Three named columns are required, and the first two are used below as the key
                // and parent fields. A missing column throws before any state except _host and
                // _dataTable has changed.
                if(!_dataTable.Columns.Contains(StringTable.Get(0)) ||
                   !_dataTable.Columns.Contains(StringTable.Get(10)) ||
                   !_dataTable.Columns.Contains(StringTable.Get(30)))
                {
                    throw new ApplicationException(StringTable.Get(54));
                }

                // A fresh index on each load. Args from an earlier load are dropped here, but rows
                // already in the host's table are not.
                _argsIndex = new Dictionary<string, ArgsHolder<T>>();

                _host.InitArgs();
                // Makes Select and filter comparisons ignore case, which also affects the UID
                // lookups built from StringTable entries.
                _dataTable.CaseSensitive = false;

                Guid rootId = Guid.Empty;
                // Rows whose parent column holds the empty Guid's string form become root nodes.
                this.RootValue = rootId.ToString();
                this.KeyFieldName = StringTable.Get(0);
                this.ParentFieldName = StringTable.Get(10);
                this.DataSource = _dataTable;

                // Every column is read-only, can be moved and resized, and is hidden from the
                // customization form.
                foreach(TreeListColumn column in Columns)
                {
                    column.OptionsColumn.AllowEdit = false;
                    column.OptionsColumn.AllowMove = true;
                    column.OptionsColumn.AllowMoveToCustomizationForm = false;
                    column.OptionsColumn.AllowSize = true;
                    column.OptionsColumn.ShowInCustomizationForm = false;
                }

                host.CustomizeColumns();

                ExpandAll();
                _host.AfterInit();
            }
            finally
            {
                // Runs even when validation or a host callback throws, so IfLoaded and Loaded
                // report completion of the attempt, not its success.
                IfLoading = false;
                IfLoaded = true;
                Loaded?.Invoke(this, null);
            }
        }

        /// <summary>
        /// Doubles each single quote so a UID containing an apostrophe stays inside a quoted
        /// DataTable expression literal. A null value gives null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value?.Replace("'", "''");
        }

        #endregion


        #region Filtering

        /// <summary>
        /// A node with an unknown UID, or one the host accepts, is left to the default DevExpress
        /// filter. Only hosts' rejections force a node hidden and mark the event handled.
        /// </summary>
        protected virtual void CtrlBaseTreeList_FilterNode(object sender, FilterNodeEventArgs e)
        {
            string uid = (string)e.Node[StringTable.Get(0)];
            if(!_argsIndex.ContainsKey(uid))
            {
                return;
            }

            // IsArgsVisible is called with the current args from the holder, so an UpdateArgs call
            // without a row refresh still changes visibility on the next FilterNodes.
            if(_argsIndex.TryGetValue(uid, out var holder) && !_host.IsArgsVisible(holder.GetArgs()))
            {
                e.Node.Visible = false;
                e.Handled = true;
            }
        }

        #endregion


        #region 刷新

        /// <summary>
        /// Timed wrapper that runs DoRefreshFilter on the UI thread.
        /// </summary>
        public void RefreshFilter()
        {
            using(new MeasureExecutionTime(StringTable.Get(116)))
            {
                if(this.InvokeRequired)
                {
                    this.Invoke(new RefreshFilterAction(DoRefreshFilter));
                }
                else
                {
                    DoRefreshFilter();
                }
            }
        }

        /// <summary>
        /// Focus and selection are cleared before filtering so no hidden node keeps them. Focus
        /// then moves to the first visible root, and both async events are forced even if nothing
        /// changed.
        /// </summary>
        private void DoRefreshFilter()
        {
            ResetFocusedAndSelection();

            using(new MeasureExecutionTime(StringTable.Get(146)))
                FilterNodes();

            MoveFocusToTop();
            DoProcessAsyncEvents(
                true
                );
        }

        /// <summary>
        /// Clears focus and selection together. Callers use it when no visible node is left to
        /// focus.
        /// </summary>
        private void ResetFocusedAndSelection()
        {
            using(new MeasureExecutionTime(StringTable.Get(172)))
            {
                FocusedNode = null;
                this.FocusedNode = null;
                this.Selection.Clear();
                this.Selection.Clear();
            }
        }

        /// <summary>
        /// Empties the index, the table and the nodes, then forces the async events so listeners
        /// see the empty state.
        /// </summary>
        public void ResetAll()
        {
            if(InvokeRequired)
            {
                Invoke(new ResetAllAction(DoResetAll));
            }
            else
            {
                DoResetAll();
            }
        }

        /// <summary>
        /// Does nothing before LoadData because the index is still null. RaiseAsyncEvents itself
        /// returns early when the control has no handle yet.
        /// </summary>
        private void DoResetAll()
        {
            if(_argsIndex == null)
            {
                return;
            }
            _argsIndex.Clear();

            if(_dataTable == null)
            {
                return;
            }
            _dataTable.Clear();
           
            ClearNodes();
            RaiseAsyncEvents();
        }

        #endregion


        #region Append


        /// <summary>
        /// Raised after a successful add with the whole input list, including args that already
        /// existed and were updated instead. It is not raised while IfLoading.
        /// </summary>
        public event NodeEventDlg NodesAdded;

        /// <summary>
        /// Wraps one args in a list, so all rules of AddArgsRange apply, including update on a
        /// duplicate UID.
        /// </summary>
        public bool AddArgs(T args)
        {
            if(AddArgsRange(
                new List<T>() { args }, false
                ))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Times the operation and marshals to the UI thread with a blocking Invoke when needed.
        /// </summary>
        public bool AddArgsRange(IList<T> argsList, bool clear = false)
        {
            using(var createdNodes = new MeasureExecutionTime(
                $"Adding {argsList.Count} rows."
                ))
            {   
            if(InvokeRequired)
                return (bool)Invoke(new AddArgsRangeFunc(DoAddArgsRange),
                    new object[] { argsList, clear
                });
            return DoAddArgsRange(argsList, clear);
            }
        }

        /// <summary>
        /// For more than one item, node reloading is locked and the table is put in load mode once
        /// around the whole loop. For a single item, only the host's row fill is wrapped in a lock.
        /// </summary>
        private bool DoAddArgsRange(IList<T> argsList, bool clear)
        {
            int countBefore = Nodes.Count;

            // Despite its name, addSingle is true when the list has more than one item.
            bool addSingle = argsList.Count > 1;
            if(addSingle)
            {
                LockReloadNodes();
                _dataTable.BeginLoadData();
            }

            try
            {
                // With clear set, everything already shown is dropped before the new args are
                // added.
                if(clear)
                {
                    DoResetAll();
                }

                foreach(T args in argsList)
                {
                    //检查Args是否已经存在
                    T existArgs = FindArgs(args.UID);
                    // A UID already in the index is not added twice. The error is logged and the
                    // existing entry is replaced via UpdateArgs with filter and row refresh.
                    if(existArgs != null)
                    {
                        _logger.LogError(
                            StringTable.Get(260),
                            args.UID
                            );
                        UpdateArgs(args, true, true);

                        continue;
                    }

                    // NewRow only creates a detached row; it joins the table only after the host
                    // has filled it successfully.
                    DataRow row = _dataTable.NewRow();
                    try
                    {
                        if(!addSingle)
                        {
                            LockReloadNodes();
                        }
                        // A false result from the host ends the whole call with false. Earlier
                        // items stay added, this row is discarded, and later items are skipped.
                        if(!_host.GetDataRow(args, row))
                        {
                            return false;
                        }
                    }
                    finally
                    {
                        if(!addSingle)
                        {
                            UnlockReloadNodes();
                        }
                    }

                    // The index entry is added before the row, so handlers reacting to the new row
                    // can already resolve its UID.
                    ArgsHolder<T> holder = new ArgsHolder<T>(args);
                    _argsIndex[args.UID] = holder;
                    _dataTable.Rows.Add(row);
                }

                // Listeners get the input list as given, not only the newly created args.
                if(!IfLoading)
                {
                    NodesAdded?.Invoke(this, argsList, null);
                }

                return true;
            }
            finally
            {
                if(addSingle)
                {
                    _dataTable.EndLoadData();
                    UnlockReloadNodes();
                }

                // Runs on success and failure alike. It schedules the async events when the list
                // went from empty to non-empty, or when the focused UID differs from the last one
                // dispatched.
                if(!IfLoading)
                {
                    if(EnableAsyncEvents)
                    {
                        // A changed focused UID counts as a pending focus change even if
                        // FocusedNodeChanged did not fire during the add.
                        if(GetFocusedUid() != _previousFocusedUid)
                        {
                            _focusedNodeChangedPending = true;
                        }
                    }

                    int countAfter = Nodes.Count;
                    // Example: adding the first rows to an empty tree always schedules both
                    // events, so listeners learn about the initial focus.
                    if((countBefore == 0 && countAfter != 0) || _focusedNodeChangedPending)
                    {
                        SetAsyncFocusedNodeChanged();
                        SetAsyncSelectionChanged();
                    }
                }
            }
        }

        #endregion


        #region Refresh

        /// <summary>
        /// Raised with the input list when at least one args was known. It is not raised while
        /// IfLoading.
        /// </summary>
        public event NodeEventDlg NodesUpdated;
        
        /// <summary>
        /// Single-item form of UpdateArgsRange.
        /// </summary>
        public bool UpdateArgs(T args, bool ifRefreshFilter, bool ifRefreshNode)
        {
            if(UpdateArgsRange(
                new List<T>() { args }, ifRefreshFilter, ifRefreshNode
                ))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ifRefreshNode rewrites each matching DataRow through the host. ifRefreshFilter reruns
        /// FilterNodes so visibility follows the new args.
        /// </summary>
        public bool UpdateArgsRange(IList<T> argsList, bool ifRefreshFilter, bool ifRefreshNode)
        {
            using(new MeasureExecutionTime($"argsList.Count={argsList.Count} ifRefreshFilter={ifRefreshFilter} ifRefreshNode={ifRefreshNode}"))
            {
                if(InvokeRequired)
                    return (bool)Invoke(new UpdateArgsRangeFunc(DoUpdateArgsRange),
                        new
                        object[] { argsList, ifRefreshFilter, ifRefreshNode });
                return DoUpdateArgsRange(argsList, ifRefreshFilter, ifRefreshNode);
            }
        }

        /// <summary>
        /// Batch mode is used only for lists of more than one item. Node reload, sorting and table
        /// load mode are started only for the refresh kinds that need them, and are ended in the
        /// finally block in reverse order.
        /// </summary>
        private bool DoUpdateArgsRange(IList<T> argsList, bool ifRefreshFilter, bool ifRefreshNode)
        {
            // Like addSingle, updateSingle is true for lists of more than one item.
            bool updateSingle = argsList.Count > 1;
            if(updateSingle && ifRefreshNode)
                LockReloadNodes();

            if(updateSingle && (ifRefreshFilter || ifRefreshNode))
                BeginSort();


            if(updateSingle && ifRefreshNode)
                _dataTable.BeginLoadData();

            try
            {
                bool result = false;
                foreach(T args in argsList)
                {
                    // Args with an unknown UID are skipped silently and do not change the result.
                    if(_argsIndex.TryGetValue(args.UID, out var holder))
                    {
                        holder.SetArgs(args);
                        if(ifRefreshNode)
                        {
                            // Finds the row with a filter made of two StringTable parts around the
                            // escaped UID.
                            DataRow[] rows = _dataTable.Select(StringTable.Get(434) + EscapeFilterValue(args.UID) + StringTable.Get(448));
                            if(rows.Length == 0)
                            {
                                // A missing row or a failed host fill returns false at once.
                                // Holders already updated keep their new args.
                                return false;
                            }

                            try
                            {
                                DataRow row = rows[0];
                                if(!updateSingle)
                                {
                                    LockReloadNodes();
                                }
                                if(!_host.GetDataRow(args, row))
                                {
                                    return false;
                                }
                            }
                            finally
                            {
                                if(!updateSingle)
                                {
                                    UnlockReloadNodes();
                                }
                            }
                        }
                        // Marks that at least one known args was processed; result stays false if
                        // every UID was unknown.
                        result = true;
                    }
                }

                // Commits any pending edit so the rewritten row values reach the tree.
                if(ifRefreshNode)
                {
                    EndCurrentEdit();
                }
                if(ifRefreshFilter)
                    FilterNodes();

                // Schedules both async events whenever something visible may have changed. The
                // timer only starts if a handler has marked a change as pending.
                if(!IfLoading)
                {
                    if(ifRefreshFilter || ifRefreshNode)
                    {
                        SetAsyncFocusedNodeChanged();
                        SetAsyncSelectionChanged();
                    }
                }

                if(!IfLoading && result)
                {
                    NodesUpdated?.Invoke(this, argsList, null);
                }

                return result;
            }
            finally
            {
                if(updateSingle && ifRefreshNode)
                    _dataTable.EndLoadData();

                if(updateSingle && (ifRefreshFilter || ifRefreshNode))
                    EndSort();

                if(updateSingle && ifRefreshNode)
                    UnlockReloadNodes();
            }
        }

        #endregion


        #region Remove

        /// <summary>
        /// Raised with the input list after removal, except while IfLoading.
        /// </summary>
        public event NodeEventDlg NodesRemoved;

        /// <summary>
        /// Single-item form of RemoveArgsRange.
        /// </summary>
        public bool RemoveArgs(T args)
        {
            if(RemoveArgsRange(
                new List<T>() { args }))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Times the removal and marshals it to the UI thread when needed.
        /// </summary>
        public bool RemoveArgsRange(IList<T> argsList)
        {
            using(new MeasureExecutionTime($"Removing {argsList.Count} rows."))
            {
                if(InvokeRequired)
                    return (bool)Invoke(new RemoveArgsRangeFunc(DoRemoveArgsRange),
                        new object[] { argsList});
                return DoRemoveArgsRange(argsList);
            }
        }

        private bool DoRemoveArgsRange(IList<T> argsList)
        {
            // argsRemoved records, before anything is deleted, whether the focused args (compared
            // with Contains, so through Equals) is in the list; only then are the async events
            // scheduled.
            bool argsRemoved = false;
            // True when more than one item is removed.
            bool removeSingle = argsList.Count > 1;

            if(removeSingle)
                LockReloadNodes();

            _dataTable.BeginLoadData();

            try
            {
                //检查是否将要删除焦点行
                if(argsList.Contains(FocusedArgs))
                {
                    argsRemoved = true;
                }

                foreach(T args in argsList)
                {
                    // UIDs not in the index are skipped, so removing the same args twice is
                    // harmless.
                    if(_argsIndex.ContainsKey(args.UID))
                    {
                        //删除数据
                        if(IfLoading)
                        {
                            // While loading, the row is removed from the table directly through
                            // the same UID filter used by updates.
                            DataRow[] rows = _dataTable.Select(StringTable.Get(434) + EscapeFilterValue(args.UID) + StringTable.Get(448));
                            if(rows.Length == 0) { continue; }

                            _dataTable.Rows.Remove(rows[0]);
                        }
                        else
                        {
                            // Otherwise the tree node is deleted, which removes its row through
                            // the binding. A UID with no node keeps its row, but its index entry
                            // is still removed.
                            TreeListNode node = FindNode(args.UID);
                            if(node != null)
                            {
                                DeleteNode(node);
                            }
                        }

                        //删除索引
                        _argsIndex.Remove(args.UID);
                    }
                }

                // Returns true even when no item was found.
                if(!IfLoading)
                {
                    NodesRemoved?.Invoke(this, argsList, null);
                }

                return true;
            }
            finally
            {
                _dataTable.EndLoadData();

                if (removeSingle)
                    UnlockReloadNodes();

                // Listeners hear about focus and selection only if the focused args was among
                // those removed.
                if(!IfLoading && argsRemoved)
                {
                    SetAsyncFocusedNodeChanged();
                    SetAsyncSelectionChanged();
                }
            }
        }

        #endregion


        #region Remove

        /// <summary>
        /// Removes every selected node and its index entry. It runs on the UI thread.
        /// </summary>
        public bool RemoveSelectedNodes()
        {
            if(InvokeRequired)
                return (bool)Invoke(new RemoveSelectedNodesFunc(DoRemoveSelectedNodes));
            return DoRemoveSelectedNodes();
        }

        /// <summary>
        /// Collects the args of the selection before deleting the nodes, so NodesRemoved can report
        /// them afterwards.
        /// </summary>
        private bool DoRemoveSelectedNodes()
        {
            bool focusedRemoved = false;

            // BeginUpdate is used only when more than one node is selected.
            bool removeMulti = Selection.Count > 1;
            if(removeMulti)
            {
                BeginUpdate();
            }
            _dataTable.BeginLoadData();

            try
            {
                // The selection is captured first. focusedRemoved is set when the focused node is
                // part of it, and then both async events are scheduled in the finally block.
                TreeListSelection sel = Selection;

                //检查是否将要删除焦点行
                if(sel.Contains(FocusedNode))
                {
                    focusedRemoved = true;
                }


                // Only nodes whose UID is indexed contribute args; others are still deleted by
                // DeleteSelectedNodes.
                List<T> listArgs = new List<T>();

                foreach(TreeListNode node in sel)
                {
                    string uid = (string)node[StringTable.Get(0)];
                    if(_argsIndex.ContainsKey(uid))
                    {
                        if(_argsIndex.ContainsKey(uid))
                        {
                            ArgsHolder<T> item = _argsIndex[uid];
                            listArgs.Add(item.GetArgs());
                            _argsIndex.Remove(uid);
                        }
                    }
                }

                // Deletes the nodes after the index entries are gone, so a node that is deleted
                // cannot resolve to stale args.
                DeleteSelectedNodes();

                if(!IfLoading)
                {
                    NodesRemoved?.Invoke(this, listArgs, null);
                }

                return true;
            }
            finally
            {
                _dataTable.EndLoadData();

                if(removeMulti)
                {
                    EndUpdate();
                }

                if(focusedRemoved)
                {
                    SetAsyncFocusedNodeChanged();
                    SetAsyncSelectionChanged();
                }
            }
        }

        #endregion


        #region Move Focus

        /// <summary>
        /// Timed wrapper that runs DoMoveFocusToTop on the UI thread.
        /// </summary>
        public void MoveFocusToTop()
        {
            using(new MeasureExecutionTime(StringTable.Get(496)))
            {
                if(InvokeRequired)
                {
                    Invoke(new MoveFocusToTopAction(DoMoveFocusToTop));
                }
                else
                {
                    DoMoveFocusToTop();
                }
            }
        }

        /// <summary>
        /// Focuses and selects only the first visible root node, expands it, and schedules both
        /// async events. With no visible root, focus and selection are cleared instead. An empty
        /// tree returns before anything changes.
        /// </summary>
        private void DoMoveFocusToTop()
        {
            if(Nodes.Count == 0) { return; }

            TreeListNode firstNode = null;
            // Nodes holds only root-level nodes, so children are not considered.
            foreach(TreeListNode node in Nodes)
            {
                if(node.Visible)
                {
                    firstNode = node;
                    break;
                }
            }

            if(firstNode == null)
            {
                ResetFocusedAndSelection();
            }
            else
            {
                this.FocusedNode = firstNode;
                this.Selection.Clear();
                this.Selection.Add(firstNode);
            }

            if(firstNode != null)
            {
                firstNode.Expanded = true;
            }

            // Scheduled even when focus was cleared, so listeners learn that nothing is focused.
            SetAsyncFocusedNodeChanged();
            SetAsyncSelectionChanged();

            // Starts highlight tracking afresh from the new focus, so the next async focus event
            // compares against this node.
            PreviousHighlightedArgs = default(T);
            CurrentFocusedArgs = FocusedArgs;
        }

        #endregion


        #region FocusedNodeChangedDlg

        /// <summary>
        /// Set by FocusedNodeChanged, or by DoAddArgsRange when the focused UID changes. Cleared
        /// when the timer fires, on forced processing and on mouse release.
        /// </summary>
        private bool _focusedNodeChangedPending;
        /// <summary>
        /// The most recent DevExpress args, passed on to AsyncFocusedNodeChanged. It stays null if
        /// no change was recorded while async events were enabled.
        /// </summary>
        private FocusedNodeChangedEventArgs _lastFocusedNodeChangedArgs;
        /// <summary>
        /// Args that were focused when the last async focus event was handled; used to remove an
        /// automatic highlight once focus moves away.
        /// </summary>
        private T CurrentFocusedArgs;

        /// <summary>
        /// Records the change for later dispatch and updates the root-level index. It raises
        /// nothing itself.
        /// </summary>
        private void CtrlBaseTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            using(new MeasureExecutionTime(StringTable.Get(528) + (FocusedNode == null ? StringTable.Get(578) : StringTable.Get(572))))
            {
                if(EnableAsyncEvents)
                {
                    _focusedNodeChangedPending = true;
                    _lastFocusedNodeChangedArgs = e;
                }


                // IndexOf gives -1 when the focused node is null or not at root level.
                _focusedNodeIndex = Nodes.IndexOf(FocusedNode);
            }
        }

        /// <summary>
        /// Starts the timer only if a focus or selection change is pending. It returns before the
        /// control's handle is created.
        /// </summary>
        public void SetAsyncFocusedNodeChanged()
        {
            if(!Created){ return; }

            using(new MeasureExecutionTime(StringTable.Get(590)))
            {
                if(InvokeRequired)
                {
                    Invoke(new RefreshSelectionAction(RefreshFocusedNodeChangedTimer));
                }
                else
                {
                    RefreshFocusedNodeChangedTimer();
                }
            }
        }

        /// <summary>
        /// Both refresh methods compute the same value, so either keeps the timer running while any
        /// change is pending.
        /// </summary>
        private void RefreshFocusedNodeChangedTimer()
        {
            _asyncEventsTimer.Enabled = _focusedNodeChangedPending || _selectionChangedPending;
        }

        /// <summary>命名规则OnXxxAsyncDlg</summary>
        public event FocusedNodeChangedDlg AsyncFocusedNodeChanged;

        /// <summary>
        /// Dispatches the public focus event on the UI thread, but only once the handle exists.
        /// </summary>
        private void RaiseAsyncFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            if(!Created){ return; }

            if(InvokeRequired)
            {
                Invoke(new FocusedNodeChangedDlg(DoRaiseAsyncFocusedNodeChanged), sender, e);
            }
            else
            {
                DoRaiseAsyncFocusedNodeChanged(sender, e);
            }
        }

        /// <summary>
        /// Raises AsyncFocusedNodeChanged, then updates highlight tracking.
        /// </summary>
        private void DoRaiseAsyncFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            using(new MeasureExecutionTime(StringTable.Get(646) + (FocusedNode == null ? StringTable.Get(578) : StringTable.Get(572))))
            {
                AsyncFocusedNodeChanged?.Invoke(sender, e);
            }


            // Example: A becomes focused and is highlighted while focused, so
            // PreviousHighlightedArgs is A. On the next event A matches it and keeps its
            // highlight. After focus moves to B, the following event finds PreviousHighlightedArgs
            // null and removes A's highlight.
            if(EnableHighlight)
            {
                if(CurrentFocusedArgs != null && CurrentFocusedArgs.IfHighlight)
                {
                    // With several rows selected, tracking stops and no highlight is removed.
                    if(Selection.Count > 1)
                    {
                        CurrentFocusedArgs = default(T);
                    }
                    else
                    {
                        if(CurrentFocusedArgs != null && CurrentFocusedArgs.IfHighlight)
                        {
                            if(PreviousHighlightedArgs == null || !PreviousHighlightedArgs.Equals(CurrentFocusedArgs))
                            {
                                HighlightArgs(CurrentFocusedArgs, false);
                            }
                        }
                        // Tracking then moves to whatever is focused now.
                        PreviousHighlightedArgs = default(T);
                        CurrentFocusedArgs = FocusedArgs;
                    }
                }
                else
                {
                    CurrentFocusedArgs = FocusedArgs;
                }
            }
        }

        #endregion


        #region SelectionChangedDlg

        /// <summary>
        /// Set by SelectionChanged while async events are enabled and cleared when the events are
        /// processed.
        /// </summary>
        private bool _selectionChangedPending;

        public event SelectionChangedDlg AsyncSelectionChanged;

        /// <summary>
        /// Besides recording the change, it refocuses when the focused node has lost real focus,
        /// for example after the selection was changed in code.
        /// </summary>
        private void CtrlBaseTreeList_SelectionChanged(object sender, EventArgs e)
        {
            using(new MeasureExecutionTime($"主表被选择了 {Selection.Count} 行。"))
            {
                if(EnableAsyncEvents)
                {
                    _selectionChangedPending = true;
                }

                // FocusNearestVisibleNode searches outward from the last known root index for a
                // visible node.
                if(FocusedNode != null && !FocusedNode.Focused)
                {
                    FocusNearestVisibleNode();
                }
            }
        }

        /// <summary>
        /// Counterpart of SetAsyncFocusedNodeChanged for selection; it has the same handle check
        /// and timer rule.
        /// </summary>
        public void SetAsyncSelectionChanged()
        {
            if(!Created){ return; }


            using(new MeasureExecutionTime(StringTable.Get(746)))
            {
                if(InvokeRequired)
                {
                    Invoke(new RefreshSelectionAction(RefreshSelectionChangedTimer));
                }
                else
                {
                    RefreshSelectionChangedTimer();
                }
            }
        }

        private void RefreshSelectionChangedTimer()
        {
            _asyncEventsTimer.Enabled = _focusedNodeChangedPending || _selectionChangedPending;
        }

        /// <summary>
        /// Raises AsyncSelectionChanged on the UI thread once the handle exists. EventArgs is
        /// passed as null.
        /// </summary>
        private void RaiseAsyncSelectionChanged()
        {
            if(!Created){ return; }

            if(InvokeRequired)
            {
                Invoke(new RefreshSelectionAction(DoRaiseAsyncSelectionChanged));
            }
            else
            {
                DoRaiseAsyncSelectionChanged();
            }
        }

        private void DoRaiseAsyncSelectionChanged()
        {
            using(new MeasureExecutionTime($"主表被选择了 {Selection.Count} 行。"))
            {
                AsyncSelectionChanged?.Invoke(this, null);
            }
        }

        #endregion


        #region AsyncEvent

        /// <summary>
        /// Read-only after construction, so the timer interval cannot be changed later.
        /// </summary>
        private readonly double _asyncEventsInterval;
        /// <summary>
        /// TreeListNode.Id values of the last selection that was dispatched, compared set-wise to
        /// suppress repeats.
        /// </summary>
        private readonly IList<int> _previousSelectedIds;
        /// <summary>
        /// UID of the focused args at the last focus dispatch, or null when nothing valid was
        /// focused.
        /// </summary>
        private string _previousFocusedUid;
        /// <summary>
        /// Timer built in InitializeEvents; it fires on the UI thread, turns itself off and
        /// dispatches.
        /// </summary>
        private System.Timers.Timer _asyncEventsTimer;
        private bool _enableAsyncEvents;

        /// <summary>
        /// Null when GetFocusedArgs finds no focused, visible, indexed node.
        /// </summary>
        private string GetFocusedUid()
        {
            T args = GetFocusedArgs();
            if(args == null)
            {
                return null;
            }
            return args.UID;
        }


        /// <summary>
        /// When false, the FocusedNodeChanged and SelectionChanged handlers stop marking changes,
        /// so only forced processing or a changed focused UID leads to dispatch.
        /// </summary>
        public bool EnableAsyncEvents
        {
            get { return _enableAsyncEvents; }
            set { _enableAsyncEvents = value; }
        }

        /// <summary>
        /// The timer is disabled and the flags are cleared before processing, so changes made by
        /// event handlers start a new cycle.
        /// </summary>
        private void AsyncEventsTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            _asyncEventsTimer.Enabled = false;
            _focusedNodeChangedPending = false;
            _selectionChangedPending = false;
            ProcessAsyncEvents(false);
        }

        /// <summary>
        /// Clears pending flags and dispatches both events without the duplicate checks.
        /// </summary>
        public void RaiseAsyncEvents()
        {
            if(!Created){ return; }

            _focusedNodeChangedPending = false;
            _selectionChangedPending = false;
            ProcessAsyncEvents(true);
        }

        private void ProcessAsyncEvents(bool ifForce)
        {
            if(InvokeRequired)
            {
                Invoke(new ProcessAsyncEventsAction(DoProcessAsyncEvents), ifForce);
            }
            else
            {
                DoProcessAsyncEvents(ifForce);
            }
        }

        /// <summary>
        /// Without ifForce, each event is raised only if its state differs from the last dispatch.
        /// Forced processing always raises both.
        /// </summary>
        private void DoProcessAsyncEvents(bool ifForce)
        {
            bool dispatchNodeUpdatedEvent = true;
            // With no visible nodes the focus event is raised even if the UID is unchanged, which
            // covers the case where everything was filtered out.
            if(!ifForce && VisibleNodesCount > 0 && GetFocusedUid() == _previousFocusedUid)
            {
                dispatchNodeUpdatedEvent = false;
            }

            if(dispatchNodeUpdatedEvent)
            {
                _previousFocusedUid = GetFocusedUid();
                RaiseAsyncFocusedNodeChanged(this, _lastFocusedNodeChangedArgs);
            }


            // Example: previous ids {3,7} and selection {7,3} count as unchanged. Selection {7,9}
            // differs because 9 is missing from the previous set.
            bool dispatchItemSelectionChangedEvent = true;
            if(!ifForce && Selection.Count == _previousSelectedIds.Count)
            {
                bool sameSelection = true;
                foreach(TreeListNode node in Selection)
                {
                    if(!_previousSelectedIds.Contains(node.Id))
                    {
                        sameSelection = false;
                        break;
                    }
                }
                if(sameSelection)
                {
                    dispatchItemSelectionChangedEvent = false;
                }
            }

            // The new ids are stored before the event is raised, so a handler that triggers
            // another pass sees the current selection as already dispatched.
            if(dispatchItemSelectionChangedEvent)
            {
                _previousSelectedIds.Clear();
                foreach(TreeListNode node in Selection)
                {
                    _previousSelectedIds.Add(node.Id);
                }
                RaiseAsyncSelectionChanged();
            }
        }

        /// <summary>
        /// After this, the next non-forced pass raises the selection event unless the selection is
        /// empty; an empty selection still matches the empty list.
        /// </summary>
        public void ClearPreviousSelectedIndices()
        {
            _previousSelectedIds.Clear();
        }

        #endregion


        #region 高亮

        /// <summary>
        /// Mirrors EnableHighlight. Highlight calls return false and cell drawing is skipped while
        /// it is false.
        /// </summary>
        private bool _enableHighlight;
        /// <summary>
        /// Set while a highlight batch runs, so nested DoHighlightArgs calls skip their own event
        /// and repaint.
        /// </summary>
        private bool _highlightProcessing;
        /// <summary>
        /// Set when the focused args is highlighted. DoRaiseAsyncFocusedNodeChanged leaves such
        /// args highlighted once.
        /// </summary>
        private T PreviousHighlightedArgs;

        /// <summary>
        /// Removing the handler before adding it again keeps at most one subscription, even after
        /// repeated assignments.
        /// </summary>
        public bool EnableHighlight
        {
            get { return _enableHighlight; }
            set {
                CustomDrawNodeCell -= CtrlBaseTreeList_CustomDrawNodeCell;
                if(value)
                    CustomDrawNodeCell += CtrlBaseTreeList_CustomDrawNodeCell;

                _enableHighlight = value; }
        }

        public event NodeEventDlg NodesHighlighted;

        /// <summary>
        /// Marshals to the UI thread and returns whether the args were known and highlighting is
        /// enabled.
        /// </summary>
        public bool HighlightArgs(T args, bool ifHighlight)
        {
            if(InvokeRequired)
                return (bool)Invoke(new HighlightArgsAction(DoHighlightArgs), args, ifHighlight
                    );
            return DoHighlightArgs(args, ifHighlight);
        }

        /// <summary>
        /// Sets IfHighlight on the given args object. The cell painter reads the holder's args,
        /// which are the same object when the caller passes indexed args. Outside a batch it raises
        /// NodesHighlighted and repaints.
        /// </summary>
        private bool DoHighlightArgs(T args, bool ifHighlight)
        {
            if(!_enableHighlight)
            {
                return false;
            }

            // Captures whether a batch was already running, so only the outermost call clears the
            // flag and repaints.
            bool processing = _highlightProcessing;
            if(!processing)
            {
                _highlightProcessing = true;
            }

            try
            {
                if(!_argsIndex.ContainsKey(args.UID))
                {
                    return false;
                }

                // Changes the caller's object directly; no DataRow is rewritten, and only painting
                // reflects the flag.
                args.IfHighlight = ifHighlight;


                if(!processing)
                {
                    NodesHighlighted?.Invoke(this, new[] { args }, null);
                }

                // Remembers a highlight placed on the focused args so the next async focus event
                // does not remove it at once.
                if(ifHighlight)
                {
                    if(FocusedArgs != null && FocusedArgs.Equals(args))
                    {
                        PreviousHighlightedArgs = args;
                    }
                }

                return true;
            }
            finally
            {
                // Repaint and flag reset happen only for a standalone call. Inside a range the
                // repaint happens in EndUpdate.
                if(!processing)
                {
                    InvalidateNodes();
                    _highlightProcessing = false;
                }
            }
        }

        /// <summary>
        /// Marshals to the UI thread. The result is false if any args was unknown, but the others
        /// are still changed.
        /// </summary>
        public bool HighlightArgsRange(IList<T> argsList, bool ifHighlight)
        {
            if(InvokeRequired)
                return (bool)Invoke(new HighlightArgsRangeFunc(DoHighlightArgsRange), argsList, ifHighlight
                    );
            return DoHighlightArgsRange(argsList, ifHighlight);
        }

        /// <summary>
        /// Marks the batch as running so each per-item call stays quiet, then raises one
        /// NodesHighlighted for the whole list.
        /// </summary>
        private bool DoHighlightArgsRange(IList<T> argsList, bool ifHighlight)
        {
            if(!_enableHighlight)
            {
                return false;
            }

            // Painting is suspended for the whole loop.
            _highlightProcessing = true;
            BeginUpdate();
            _dataTable.BeginLoadData();

            try
            {
                bool result = true;
                foreach(T args in argsList)
                {
                    if(!HighlightArgs(args, ifHighlight))
                    {
                        result = false;
                    }
                }
                // Raised with the full input list, including unknown args.
                NodesHighlighted?.Invoke(this, argsList, null);
                return result;
            }
            finally
            {
                _highlightProcessing = true;
                try
                {
                    _dataTable.EndLoadData();
                    EndUpdate();
                }
                finally
                {
                    _highlightProcessing = false;
                }
            }
        }


        /// <summary>
        /// Draws the text of highlighted args in bold over the cell background. In every
        /// early-return case default drawing is left in place.
        /// </summary>
        private void CtrlBaseTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            if(!_enableHighlight)
            {
                return;
            }
            // Reset first so a cell is handled only when this method draws it.
            e.Handled = false;


            if(e.Node == null || e.Column == null)
            {
                return;
            }
            if(string.IsNullOrEmpty(e.CellText))
            {
                return;
            }
            if(DataSource == null)
            {
                return;
            }


            // A DBNull key, for example on a row not yet filled, is treated as having no UID.
            string uid = e.Node[StringTable.Get(0)] == DBNull.Value ? null : (string)e.Node[StringTable.Get(0)];


            if(uid == null)
            {
                return;
            }
            if(!_argsIndex.TryGetValue(uid, out var holder))
            {
                return;
            }
            T args = holder.GetArgs();


            if(!args.IfHighlight)
            {
                return;
            }


            // The background is painted over the full cell bounds, and the text is then drawn
            // inside bounds narrowed by 2 pixels on each side.
            Rectangle bounds = e.Bounds;
            e.Graphics.FillRectangle(e.Appearance.GetBackBrush(e.Cache), bounds);
            bounds.Inflate(-2, 0);


            try
            {
                // The bold font is derived from the cell's appearance font and disposed after each
                // cell.
                using(Font boldFont = new Font(e.Appearance.Font, FontStyle.Bold))
                {
                    e.Graphics.DrawString(e.CellText, boldFont, e.Appearance.GetForeBrush(e.Cache), bounds, e.Appearance.GetStringFormat());
                }
            }
            catch(Exception ex)
            {
                _logger.LogError(ex, "渲染异常");
            }

            // Marking the cell handled stops DevExpress from drawing the normal text over the bold
            // text. It is also set after a logged rendering error.
            e.Handled = true;
        }

        #endregion


        #region 键盘事件

        /// <summary>
        /// When false, the KeyDown and KeyUp handlers ignore every key, including the timer
        /// pausing.
        /// </summary>
        private bool _enableKeyEvents;

        public bool EnableKeyEvents
        {
            get { return _enableKeyEvents; }
            set { _enableKeyEvents = value; }
        }

        /// <summary>
        /// 命名规则OnXxxDlg
        /// </summary>
        public event NodeEventDlg KeyOpen;
        /// <summary>
        /// 命名规则OnXxxDlg
        /// </summary>
        public event NodeEventDlg KeyDelete;

        /// <summary>
        /// Each key press pauses the async timer. Return raises KeyOpen and Delete raises KeyDelete
        /// with the current selection, while Home and End move focus to the first or last visible
        /// root node.
        /// </summary>
        private void CtrlBaseTreeList_KeyDown(object sender, KeyEventArgs e)
        {
            if(!_enableKeyEvents)
            {
                return;
            }

            // Paused so holding a navigation key does not dispatch events row by row; KeyUp
            // restarts it.
            _asyncEventsTimer.Enabled = false;


            if(e.KeyCode == Keys.Return)
            {
                OnKeyOpen(e);
            }
            else if(e.KeyCode == Keys.Delete)
            {
                OnKeyDelete(e);
            }
            else if(e.KeyCode == Keys.Home)
            {
                MoveFocusToFirst();
            }
            else if(e.KeyCode == Keys.End)
            {
                MoveFocusToLast();
            }
        }

        /// <summary>
        /// Restarts the timer only if a change became pending during the key press.
        /// </summary>
        private void CtrlBaseTreeList_KeyUp(object sender, KeyEventArgs e)
        {
            if(!_enableKeyEvents)
            {
                return;
            }

            _asyncEventsTimer.Enabled = _focusedNodeChangedPending || _selectionChangedPending;
        }

        /// <summary>
        /// Passes the visible, indexed selection and the key args to listeners.
        /// </summary>
        private void OnKeyOpen(KeyEventArgs e)
        {
            KeyOpen?.Invoke(this, SelectionArgs, e);
        }

        private void OnKeyDelete(KeyEventArgs e)
        {
            KeyDelete?.Invoke(this, SelectionArgs, e);
        }

        /// <summary>
        /// Like DoMoveFocusToTop, but it neither changes the selection explicitly nor expands the
        /// node.
        /// </summary>
        private void MoveFocusToFirst()
        {
            if(Nodes.Count == 0) { return; }

            TreeListNode firstNode = null;
            foreach(TreeListNode node in Nodes)
            {
                if(node.Visible)
                {
                    firstNode = node;
                    break;
                }
            }
            if(firstNode == null)
            {
                ResetFocusedAndSelection();
            }
            else
            {
                FocusedNode = firstNode;
            }


            // Scheduled even when no node was found, so a cleared focus is reported.
            SetAsyncFocusedNodeChanged();
            SetAsyncSelectionChanged();
        }


        /// <summary>
        /// Scans the root-level nodes from the end for the last visible one.
        /// </summary>
        private void MoveFocusToLast()
        {
            if(Nodes.Count == 0) { return; }

            TreeListNode lastNode = null;
            for(int i = Nodes.Count - 1; i >= 0; i--)
            {
                TreeListNode node = Nodes[i];
                if(node.Visible)
                {
                    lastNode = node;
                    break;
                }
            }
            if(lastNode == null)
            {
                ResetFocusedAndSelection();
            }
            else
            {
                FocusedNode = lastNode;
            }


            SetAsyncFocusedNodeChanged();
            SetAsyncSelectionChanged();
        }

        #endregion


        /// <summary>
        /// Passed into each DragItem created from this list.
        /// </summary>
        public ItemType CurrentItemType { get; set; }


        #region 鼠标事件

        /// <summary>
        /// When false, mouse down, up and double-click are ignored. MouseMove does not check it but
        /// depends on the hit info that MouseDown stores.
        /// </summary>
        private bool _enableMouseEvents;

        public bool EnableMouseEvents
        {
            get { return _enableMouseEvents; }
            set { _enableMouseEvents = value; }
        }

        /// <summary>
        /// Dispatches at once on release instead of waiting for the timer, using the duplicate
        /// checks of non-forced processing.
        /// </summary>
        private void CtrlBaseTreeList_MouseUp(object sender, MouseEventArgs e)
        {
            if(!EnableMouseEvents)
            {
                return;
            }

            _asyncEventsTimer.Enabled = false;
            // A changed focused UID triggers processing even without a pending flag, such as when
            // focus moved while async events were disabled.
            if(_focusedNodeChangedPending || _selectionChangedPending || GetFocusedUid() != _previousFocusedUid)
            {
                _focusedNodeChangedPending = false;
                _selectionChangedPending = false;
                ProcessAsyncEvents(false);
            }
        }

        /// <summary>
        /// Opens only the node under the mouse, not the whole selection, by raising KeyOpen with
        /// that single args and null key args.
        /// </summary>
        private void CtrlBaseTreeList_DoubleClick(object sender, EventArgs e)
        {
            if(!EnableMouseEvents)
            {
                return;
            }



            // The hit test uses the current cursor position, converted to client coordinates.
            TreeListHitInfo info = CalcHitInfo(PointToClient(Control.MousePosition));
            if(info.Node == null)
            {
                return;
            }
            string uid = (string)info.Node[StringTable.Get(0)];
            if(!_argsIndex.TryGetValue(uid, out var holder))
            {
                return;
            }
            T args = holder.GetArgs();
            KeyOpen?.Invoke(this, new[] { args }, null);
        }




        /// <summary>
        /// Left-button hit info kept from MouseDown as the drag start point; cleared after a drag
        /// or by any non-left press.
        /// </summary>
        private TreeListHitInfo hitInfo = null;

        /// <summary>
        /// Stores the drag start, pauses the timer, and on a right click focuses the node under the
        /// cursor.
        /// </summary>
        private void CtrlBaseTreeList_MouseDown(object sender, MouseEventArgs e)
        {
            if(!EnableMouseEvents)
            {
                return;
            }

            // Only a left press can start a drag, so other buttons clear the stored hit info.
            hitInfo = e.Button == MouseButtons.Left ? ((TreeList)sender).CalcHitInfo(new Point(e.X, e.Y)) : null;
            _asyncEventsTimer.Enabled = false;

            if(e.Button != MouseButtons.Right)
            {
                return;
            }

            TreeListNode node = CalcHitInfo(new Point(e.X, e.Y)).Node;
            // Right-clicking a node that is already selected keeps the current multi-selection,
            // for example for a context menu.
            if(node == null || Selection.Contains(node)
                )
            {
                return;
            }

            if(FocusedNode != node)
            {
                FocusedNode = node;
                SetAsyncFocusedNodeChanged();
            }
        }

        /// <summary>
        /// Starts a drag once the left button, pressed on a cell, has moved outside the system drag
        /// rectangle around the press point.
        /// </summary>
        private void CtrlBaseTreeList_MouseMove(object sender, MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Left)
            {
                if(hitInfo == null)
                {
                    return;
                }
                if(hitInfo.HitInfoType != HitInfoType.Cell)
                {
                    return;
                }

                Size dragSize = SystemInformation.DragSize;
                // Example: with a 4x4 drag size and a press at (100,50), the rectangle spans 98 to
                // 102 horizontally and 48 to 52 vertically; moving within it starts no drag.
                Rectangle rectangle1 = new Rectangle(new Point(hitInfo.MousePoint.X - dragSize.Width / 2, hitInfo.MousePoint.Y - dragSize.Height / 2), dragSize);
                if(rectangle1.Contains(new Point(e.X, e.Y)))
                {
                    return;
                }

                DragItem<T> dragItem = CreateDragItem();
                if(dragItem == null)
                {
                    return;
                }

                // Move is offered only when a LoadingEntity with an Entity is set; otherwise only
                // Copy and Link are offered.
                DragDropEffects effects = LoadingEntity?.Entity == null
                    ? DragDropEffects.Copy | DragDropEffects.Link
                    : DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link;
                ((TreeList)sender).DoDragDrop(dragItem, effects);


                // DoDragDrop returns after the drop ends, so the start point is cleared before the
                // next move.
                hitInfo = null;
                // Marks the DevExpress mouse event as handled so the tree does not also treat the
                // move as a selection drag.
                DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            }
        }

        /// <summary>
        /// Builds the drag payload from the visible selected args, or returns null when there are
        /// none.
        /// </summary>
        private DragItem<T> CreateDragItem()
        {
            if(SelectionArgs.Count == 0)
            {
                return null;
            }
            Entity entity = LoadingEntity?.Entity;

            // Import is used when there is no source entity, and Move when there is one, matching
            // the effects offered by MouseMove.
            DragDropAction actionType = entity == null
                ? DragDropAction.Import
                : DragDropAction.Move;

            return new DragItem<T>(SelectionArgs, entity, actionType, CurrentItemType);
        }

        private void CtrlBaseTreeList_DragEnter(object sender, DragEventArgs e)
        {
            // Only data carrying a TreeListNode is checked; other formats leave the effect as set
            // by other handlers.
            TreeListNode node = (TreeListNode)e.Data.GetData(typeof(TreeListNode));
            if(node != null)
            {
                // If dragging to the same TreeList control, disable it
                if(node.TreeList == this)
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Source entity for drag operations; its Entity decides whether Move is allowed and which
        /// DragDropAction is used.
        /// </summary>
        public IEntityItem LoadingEntity { get; set; }

        #endregion


        #region ETCs

        /// <summary>
        /// Private delegates used with Control.Invoke to run the matching methods on the UI thread
        /// with their arguments.
        /// </summary>
        private delegate T FocusedArgsGetter();
        private delegate IList<T> SelectionArgsGetter();
        private delegate IList<T> FindArgsByFilterFunc(string filter, string sort);

        private delegate void RefreshFilterAction();
        private delegate void RefreshSelectionAction();
        private delegate void MoveFocusToTopAction();
        private delegate void ResetAllAction();
        private delegate void ProcessAsyncEventsAction(
            bool ifForce
            );

        /// <summary>
        /// Invoke returns object, so callers cast the result back to bool.
        /// </summary>
        private delegate bool AddArgsRangeFunc(IList<T> obj, bool clear);
        private delegate bool UpdateArgsRangeFunc(IList<T> obj, bool ifRefreshFilter, bool ifRefreshNode);
        private delegate bool RemoveArgsRangeFunc(IList<T> obj);

        private delegate bool RemoveSelectedNodesFunc();

        private delegate bool HighlightArgsAction(T args, bool ifHighlight);
        private delegate bool HighlightArgsRangeFunc(IList<T> argsList, bool ifHighlight);

        /// <summary>
        /// 命名规则OnXxxDlg
        /// </summary>
        public delegate void NodeEventDlg(object sender, IList<T> argsList, KeyEventArgs e);
        /// <summary>
        /// 命名规则OnXxxAsyncDlg
        /// </summary>
        public delegate void FocusedNodeChangedDlg(object sender, FocusedNodeChangedEventArgs e);
        /// <summary>命名规则OnXxxDlg</summary>
        public delegate void SelectionChangedDlg(object sender, EventArgs e);

        #endregion



    }


}
