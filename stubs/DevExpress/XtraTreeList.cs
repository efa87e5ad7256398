// Stand-in for DevExpress.XtraTreeList (DevExpress WinForms, not served by any registry): a tree bound to a DataTable
// through KeyFieldName/ParentFieldName/RootValue and shown in a System.Windows.Forms.TreeView (one line per node, the
// visible columns' values side by side). Nodes reload when rows change unless reloading is locked; FilterNodes asks
// FilterNode about each node; focus, selection, hit tests, custom cell drawing and the key/mouse events are passed on.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Cell, Column, Empty, Button }

    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
    public delegate void CustomDrawColumnHeaderEventHandler(object sender, CustomDrawColumnHeaderEventArgs e);

    public class FilterNodeEventArgs : EventArgs
    {
        public FilterNodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
        public bool Handled { get; set; }
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public string CellText { get; set; }
        public AppearanceObject Appearance { get; internal set; }
        public Graphics Graphics { get; internal set; }
        public GraphicsCache Cache { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public bool Handled { get; set; }
    }

    public class CustomDrawColumnHeaderEventArgs : EventArgs
    {
        public TreeListColumn Column { get; internal set; }
        public Graphics Graphics { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public bool Handled { get; set; }
    }

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
        public Point MousePoint { get; internal set; }
        public HitInfoType HitInfoType { get; internal set; }
    }

    /// <summary>
    /// Only EnableFiltering is read by this stub, so Editable and AllowIncrementalSearch have no
    /// effect here, as they would in DevExpress.
    /// </summary>
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool EnableFiltering { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool AllowExpandOnDblClick { get; set; } = true;
    }

    public class TreeListOptionsDragAndDrop { public bool ExpandNodeOnDrag { get; set; } }

    public class TreeListSelection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();
        private readonly TreeList owner;
        internal TreeListSelection(TreeList owner) { this.owner = owner; }
        public int Count => nodes.Count;
        public TreeListNode this[int index] => nodes[index];
        public bool Contains(TreeListNode node) => node != null && nodes.Contains(node);
        public void Add(TreeListNode node) { if (node != null && !nodes.Contains(node)) { nodes.Add(node); owner.OnSelectionChanged(); } }
        public void Clear() { if (nodes.Count == 0) return; nodes.Clear(); owner.OnSelectionChanged(); }
        internal void Set(IEnumerable<TreeListNode> value) { nodes.Clear(); nodes.AddRange(value.Where(n => n != null)); owner.OnSelectionChanged(); }
        public IEnumerator<TreeListNode> GetEnumerator() => nodes.ToList().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TreeList : Control, ISupportInitialize
    {
        private readonly TreeView view = new TreeView { Dock = DockStyle.Fill, HideSelection = false, FullRowSelect = true };
        private object dataSource;
        private DataTable table;
        private int lockCount;
        private TreeListNode focusedNode;
        private bool syncing;
        private CustomDrawNodeCellEventHandler customDrawNodeCell;

        public TreeList()
        {
            Size = new Size(200, 200);
            Controls.Add(view);
            Selection = new TreeListSelection(this);
            Columns = new TreeListColumnCollection(this);
            view.AfterSelect += (s, e) => { if (!syncing) SetFocus(e.Node?.Tag as TreeListNode, true); };
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.KeyUp += (s, e) => OnKeyUp(e);
            view.MouseDown += (s, e) => OnMouseDown(e);
            view.MouseUp += (s, e) => OnMouseUp(e);
            view.MouseMove += (s, e) => OnMouseMove(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.AllowDrop = true;
            view.DragEnter += (s, e) => OnDragEnter(e);
            view.DragOver += (s, e) => OnDragOver(e);
            view.DragDrop += (s, e) => OnDragDrop(e);
            view.DrawNode += DrawNode;
        }

        public TreeListNodes Nodes { get; } = new TreeListNodes();
        public TreeListColumnCollection Columns { get; }
        public TreeListSelection Selection { get; }
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public object RootValue { get; set; } = 0;

        public event EventHandler SelectionChanged;
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event FilterNodeEventHandler FilterNode;
        /// <summary>
        /// This event is declared but never raised in this stub, because the TreeView draws no
        /// column headers; DevExpress raises it when it paints a column header.
        /// </summary>
        public event CustomDrawColumnHeaderEventHandler CustomDrawColumnHeader;
        public event EventHandler EndSorting;

        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell
        {
            add { customDrawNodeCell += value; view.DrawMode = TreeViewDrawMode.OwnerDrawText; }
            remove { customDrawNodeCell -= value; if (customDrawNodeCell == null) view.DrawMode = TreeViewDrawMode.Normal; }
        }

        /// <summary>Whether sorting may reorder nodes across the whole tree; the stand-in keeps the rows' order either way.</summary>
        protected virtual bool EnableEnhancedSorting => true;

        public object DataSource
        {
            get => dataSource;
            set
            {
                if (table != null) { table.RowChanged -= TableChanged; table.RowDeleted -= TableChanged; table.TableCleared -= TableCleared; }
                dataSource = value;
                table = value as DataTable ?? (value as DataView)?.Table;
                if (table != null)
                {
                    table.RowChanged += TableChanged; table.RowDeleted += TableChanged; table.TableCleared += TableCleared;
                    if (Columns.Count == 0)
                        foreach (DataColumn c in table.Columns)
                            Columns.Add(new TreeListColumn { FieldName = c.ColumnName, Caption = c.ColumnName, Visible = c.ColumnName != KeyFieldName && c.ColumnName != ParentFieldName });
                }
                ReloadNodes();
            }
        }

        public TreeListNode FocusedNode { get => focusedNode; set => SetFocus(value, false); }

        private void TableChanged(object sender, DataRowChangeEventArgs e) { if (lockCount == 0) ReloadNodes(); }
        private void TableCleared(object sender, DataTableClearEventArgs e) { if (lockCount == 0) ReloadNodes(); }

        public void LockReloadNodes() => lockCount++;

        public void UnlockReloadNodes()
        {
            if (lockCount > 0 && --lockCount == 0) ReloadNodes();
        }

        public void BeginUpdate() { view.BeginUpdate(); LockReloadNodes(); }
        public void EndUpdate() { UnlockReloadNodes(); view.EndUpdate(); }
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, unlike DevExpress, where they bracket the
        /// control's initialization.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Rebuilds the nodes from the rows, keeping focus, selection and expansion of the rows still there.</summary>
        private void ReloadNodes()
        {
            var focusedKey = LiveKey(focusedNode);
            var selectedKeys = Selection.Select(LiveKey).Where(k => k != null).ToList();
            var expanded = new HashSet<object>(AllNodes().Where(n => n.Expanded).Select(LiveKey).Where(k => k != null));
            Nodes.Clear();
            if (table == null) { RefreshView(); return; }
            var byKey = new Dictionary<object, TreeListNode>();
            var id = 0;
            var rows = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached).ToList();
            foreach (var row in rows)
            {
                var node = new TreeListNode(this, row, id++);
                node.Expanded = expanded.Contains(node.Key);
                if (node.Key != null) byKey[node.Key] = node;
            }
            foreach (var node in byKey.Values.OrderBy(n => n.Id))
            {
                var parentKey = table.Columns.Contains(ParentFieldName) ? node.Row[ParentFieldName] : null;
                if (parentKey != null && !Equals(Convert.ToString(parentKey), Convert.ToString(RootValue)) && byKey.TryGetValue(parentKey, out var parent) && parent != node)
                {
                    node.ParentNode = parent;
                    parent.Nodes.Add(node);
                }
                else Nodes.Add(node);
            }
            Selection.Set(selectedKeys.Where(byKey.ContainsKey).Select(k => byKey[k]));
            focusedNode = focusedKey != null && byKey.TryGetValue(focusedKey, out var f) ? f : null;
            ApplyFilter();
        }

        /// <summary>The key of a node whose row is still in the table, else null.</summary>
        private static object LiveKey(TreeListNode node) =>
            node == null || node.Row.RowState == DataRowState.Deleted || node.Row.RowState == DataRowState.Detached ? null : node.Key;

        public IEnumerable<TreeListNode> AllNodes() => Nodes.SelectMany(n => n.WithDescendants());

        public void FilterNodes() => ApplyFilter();

        private void ApplyFilter()
        {
            foreach (var node in AllNodes())
            {
                node.visible = true;
                // The handler's Handled flag is ignored here: whatever Visible value the handler
                // leaves on the node is shown. In DevExpress, Handled decides whether the
                // handler's visibility setting is kept.
                if (OptionsBehavior.EnableFiltering) FilterNode?.Invoke(this, new FilterNodeEventArgs(node));
            }
            RefreshView();
        }

        /// <summary>Shows the visible nodes in the tree view.</summary>
        private void RefreshView()
        {
            syncing = true;
            view.BeginUpdate();
            try
            {
                view.Nodes.Clear();
                AddViewNodes(view.Nodes, Nodes);
                view.SelectedNode = focusedNode?.ViewNode;
            }
            finally { view.EndUpdate(); syncing = false; }
        }

        private void AddViewNodes(TreeNodeCollection target, IEnumerable<TreeListNode> nodes)
        {
            foreach (var node in nodes.Where(n => n.Visible))
            {
                node.ViewNode = new TreeNode(node.GetDisplayText()) { Tag = node };
                target.Add(node.ViewNode);
                AddViewNodes(node.ViewNode.Nodes, node.Nodes);
                if (node.Expanded) node.ViewNode.Expand();
            }
        }

        private void SetFocus(TreeListNode node, bool fromView)
        {
            if (node == focusedNode) return;
            var old = focusedNode;
            focusedNode = node;
            if (!fromView) { syncing = true; view.SelectedNode = node?.ViewNode; syncing = false; }
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, node));
            Selection.Set(node == null ? new TreeListNode[0] : new[] { node });
        }

        internal void OnSelectionChanged() => SelectionChanged?.Invoke(this, EventArgs.Empty);

        internal void RefreshNode(TreeListNode node) { if (node.ViewNode != null) node.ViewNode.Text = node.GetDisplayText(); }

        public TreeListNode FindNodeByKeyID(object key) =>
            AllNodes().FirstOrDefault(n => Equals(n.Key, key) || (key != null && Equals(Convert.ToString(n.Key), Convert.ToString(key))));

        /// <summary>
        /// Only Cell (some node's line is under the point) or Empty is reported. DevExpress also
        /// tells apart column headers, expand buttons and other parts of the control.
        /// </summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var viewNode = view.GetNodeAt(point);
            var node = viewNode?.Tag as TreeListNode;
            return new TreeListHitInfo { Node = node, MousePoint = point, HitInfoType = node != null ? HitInfoType.Cell : HitInfoType.Empty };
        }

        public void DeleteNode(TreeListNode node)
        {
            if (node?.Row == null) return;
            foreach (var n in node.WithDescendants().Reverse().ToList()) n.Row.Delete();
            if (lockCount == 0) ReloadNodes();
        }

        public void DeleteSelectedNodes()
        {
            LockReloadNodes();
            try { foreach (var node in Selection.ToList()) DeleteNode(node); }
            finally { UnlockReloadNodes(); }
        }

        public void ClearNodes() { table?.Rows.Clear(); Nodes.Clear(); Selection.Clear(); focusedNode = null; RefreshView(); }

        public void ExpandAll() { foreach (var n in AllNodes()) n.expanded = true; view.ExpandAll(); }

        private int sortLock;

        /// <summary>Nodes shown: visible, under visible and expanded parents.</summary>
        public int VisibleNodesCount => Nodes.Sum(CountShown);

        private static int CountShown(TreeListNode node) =>
            !node.Visible ? 0 : 1 + (node.Expanded ? node.Nodes.Sum(CountShown) : 0);

        public void InvalidateNodes() => view.Invalidate();

        public void BeginSort() => sortLock++;

        /// <summary>Ends a BeginSort block; the nodes keep the rows' order, and EndSorting is raised.</summary>
        public void EndSort()
        {
            if (sortLock > 0 && --sortLock == 0) EndSorting?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The stand-in edits no cell in place, so there is no pending edit to commit.</summary>
        public void EndCurrentEdit() { }

        /// <summary>
        /// This stub raises CustomDrawNodeCell once per node, with the first visible column, the
        /// node's whole text line and its bounds. DevExpress raises it once for each cell.
        /// </summary>
        private void DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            var node = e.Node?.Tag as TreeListNode;
            if (node == null || customDrawNodeCell == null) { e.DrawDefault = true; return; }
            var args = new CustomDrawNodeCellEventArgs
            {
                Node = node, Column = Columns.FirstOrDefault(c => c.Visible), CellText = e.Node.Text, Graphics = e.Graphics,
                Cache = new GraphicsCache(e.Graphics), Bounds = e.Bounds,
                Appearance = new AppearanceObject { Font = view.Font, ForeColor = view.ForeColor, BackColor = (e.State & TreeNodeStates.Selected) != 0 ? SystemColors.Highlight : view.BackColor }
            };
            customDrawNodeCell(this, args);
            if (!args.Handled) e.DrawDefault = true;
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : List<TreeListNode> { }

    public class TreeListNode
    {
        internal bool visible = true, expanded;
        internal TreeNode ViewNode;

        internal TreeListNode(TreeList treeList, DataRow row, int id) { TreeList = treeList; Row = row; Id = id; }

        public TreeList TreeList { get; }
        public int Id { get; }
        public TreeListNodes Nodes { get; } = new TreeListNodes();
        public TreeListNode ParentNode { get; internal set; }
        internal DataRow Row { get; }
        internal object Key => Row.Table.Columns.Contains(TreeList.KeyFieldName) ? Row[TreeList.KeyFieldName] : Id;
        public bool Focused => TreeList.FocusedNode == this;
        public bool Selected => TreeList.Selection.Contains(this);

        public bool Visible { get => visible; set => visible = value; }

        public bool Expanded
        {
            get => expanded;
            set { expanded = value; if (ViewNode != null) { if (value) ViewNode.Expand(); else ViewNode.Collapse(); } }
        }

        public object this[object column]
        {
            get
            {
                var field = column is TreeListColumn c ? c.FieldName : Convert.ToString(column);
                return Row.RowState == DataRowState.Deleted || !Row.Table.Columns.Contains(field) ? null : Row[field] is DBNull ? null : Row[field];
            }
            set
            {
                Row[column is TreeListColumn c ? c.FieldName : Convert.ToString(column)] = value ?? DBNull.Value;
                TreeList.RefreshNode(this);
            }
        }

        internal string GetDisplayText() =>
            string.Join("   ", TreeList.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).Select(c => Convert.ToString(this[c])));

        internal IEnumerable<TreeListNode> WithDescendants() => new[] { this }.Concat(Nodes.SelectMany(n => n.WithDescendants()));
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class TreeListColumn
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Visible and VisibleIndex start as true and 0 and stay independent in this stub. In
        /// DevExpress, a column created in code starts hidden with VisibleIndex -1, and setting
        /// either property updates the other.
        /// </summary>
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 75;
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        private readonly TreeList owner;
        internal TreeListColumnCollection(TreeList owner) { this.owner = owner; }
        public TreeListColumn this[string fieldName] => Find(c => c.FieldName == fieldName);
        public bool Contains(string fieldName) => Exists(c => c.FieldName == fieldName);
    }
}
