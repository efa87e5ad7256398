// Stand-in for the DevExpress WinForms pieces that the desktop client's list panels, previewers and editors use
// (grid columns and hit tests, tab controls, popup menus, split containers, image combo boxes, the pager, the wait
// form): each is built on System.Windows.Forms and does the work that its callers ask of it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode { Value, DisplayText }
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    /// <summary>A total shown under a column (count, sum, ...), with its display format.</summary>
    public class GridSummaryItem
    {
        public Data.SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(Data.SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }
    }

    public class GridColumnSummaryItemCollection : List<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) => base.AddRange(items);
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column's filter: rows whose value in the column equals Value, or a criteria text; Empty filters nothing.</summary>
    public partial class ColumnFilterInfo
    {
        public static readonly ColumnFilterInfo Empty = new ColumnFilterInfo();
        public ColumnFilterInfo() { }
        public ColumnFilterInfo(GridColumn column, object value) { Column = column; Value = value; }
        public ColumnFilterInfo(string filterString) { FilterString = filterString; }
        public GridColumn Column { get; }
        public object Value { get; }
        public string FilterString { get; }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean Printable { get; set; } = DefaultBoolean.Default;
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool TabStop { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowShowHide { get; set; } = true;
        public bool FixedWidth { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }

    public class GridColumn : Component
    {
        private int visibleIndex = -1;
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// Setting true on a hidden column gives it index 0, the first place, while DevExpress
        /// appends it after the columns already shown.
        /// </summary>
        public bool Visible { get => visibleIndex >= 0; set => visibleIndex = value ? Math.Max(visibleIndex, 0) : -1; }
        public int VisibleIndex { get => visibleIndex; set => visibleIndex = value; }
        public int AbsoluteIndex { get; internal set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public DevExpress.XtraGrid.Views.Base.ColumnViewOptionsFilter OptionsFilter { get; } = new DevExpress.XtraGrid.Views.Base.ColumnViewOptionsFilter();
        public StringAlignment ImageAlignment { get; set; }
        public Image Image { get; set; }
        public ColumnFilterMode FilterMode { get; set; }
        public ColumnSortMode SortMode { get; set; }
        private ColumnFilterInfo filterInfo = ColumnFilterInfo.Empty;
        public ColumnFilterInfo FilterInfo { get => filterInfo; set { filterInfo = value; View?.OnColumnFilterChanged(); } }
        public DevExpress.XtraGrid.Views.Base.ColumnView View { get; internal set; }
        public DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum ShowButtonMode { get; set; }
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        /// <summary>The column's first total (made on first use).</summary>
        public GridSummaryItem SummaryItem { get { if (Summary.Count == 0) Summary.Add(new GridSummaryItem()); return Summary[0]; } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public Data.UnboundColumnType UnboundType { get; set; }
        public Data.ColumnSortOrder SortOrder { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public override string ToString() => Caption ?? FieldName;
        public GridColumnImageOptions ImageOptions { get; } = new GridColumnImageOptions();
    }

    public class GridColumnImageOptions
    {
        public StringAlignment Alignment { get; set; }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
        public GridColumn ColumnByFieldName(string fieldName) => this[fieldName];
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        internal DevExpress.XtraGrid.Views.Base.ColumnView View;
        public new void Add(GridColumn column) { column.AbsoluteIndex = Count; column.View = View; base.Add(column); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, bool isGetData) { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; IsGetData = isGetData; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
        public object Value { get; set; }
    }

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, int listSourceRowIndex, object value, string text) { Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; DisplayText = text; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow) { ListSourceRow = listSourceRow; }
        public int ListSourceRow { get; }
        public bool Visible { get; set; } = true;
        public bool Handled { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }

    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class OptionsLayoutGrid { public bool StoreDataSettings { get; set; } = true; }

    public class ColumnViewOptionsFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowFilterIncrementalSearch { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool AllowMultiSelectInCheckedFilterPopup { get; set; } = true;
    }

    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }

    public class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } }

    public partial class ColumnView
    {
        private GridColumnCollection columns;
        public GridColumnCollection Columns => columns ??= new GridColumnCollection { View = this };
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();

        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowFilterEventHandler CustomRowFilter;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseUp;

        /// <summary>Hands the grid's keyboard, mouse, focus and formatting events on to the view's handlers.</summary>
        internal void Attach(DataGridView grid)
        {
            int focused = -1;
            grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            grid.KeyUp += (s, e) => KeyUp?.Invoke(this, e);
            grid.MouseDown += (s, e) => MouseDown?.Invoke(this, e);
            grid.MouseMove += (s, e) => MouseMove?.Invoke(this, e);
            grid.MouseUp += (s, e) => { MouseUp?.Invoke(this, e); (this as Grid.GridView)?.OnRowMouseUp(e); };
            grid.CellValidating += (s, e) =>
            {
                var column = Columns[grid.Columns[e.ColumnIndex].DataPropertyName];
                if (column != null && !Equals(e.FormattedValue, grid[e.ColumnIndex, e.RowIndex].FormattedValue))
                    (this as Grid.GridView)?.OnCellValueChanging(e.RowIndex, column, e.FormattedValue);
            };
            grid.MouseDoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            grid.Click += (s, e) => (this as Grid.GridView)?.RaiseClick(e);
            grid.CellValueChanged += (s, e) => (this as Grid.GridView)?.OnCellValueChanged(e.RowIndex, e.ColumnIndex < 0 ? null : Columns[grid.Columns[e.ColumnIndex].DataPropertyName]);
            grid.CurrentCellChanged += (s, e) =>
            {
                int row = grid.CurrentRow?.Index ?? -1;
                if (row == focused) return;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(focused, row));
                focused = row;
            };
            grid.CellFormatting += (s, e) =>
            {
                var column = Columns[grid.Columns[e.ColumnIndex].DataPropertyName];
                if (column == null || e.RowIndex < 0) return;
                var args = new CustomColumnDisplayTextEventArgs(column, e.RowIndex, e.Value, e.Value?.ToString());
                CustomColumnDisplayText?.Invoke(this, args);
                e.Value = args.DisplayText;
                e.FormattingApplied = true;
            };
            // Under Mono the grid lists its rows anew, all shown, on each reset of its list (a refresh, a new list) without
            // binding again: the rows are filtered after each change of the list, by a handler that follows the grid's own.
            CurrencyManager manager = null;
            ListChangedEventHandler refilter = (s, e) => FilterRows(grid, manager);
            grid.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn gridColumn in Columns.Count == 0 ? new DataGridViewColumn[0] : grid.Columns.Cast<DataGridViewColumn>().ToArray())
                {
                    var column = Columns[gridColumn.DataPropertyName];
                    gridColumn.Visible = column != null && column.Visible;
                    if (column != null) gridColumn.HeaderText = column.Caption ?? column.FieldName;
                }
                if (manager != null) manager.ListChanged -= refilter;
                manager = grid.BindingContext?[grid.DataSource, grid.DataMember] as CurrencyManager;
                if (manager != null) manager.ListChanged += refilter;
                FilterRows(grid, manager);
            };
        }

        /// <summary>Shows the rows that the row filter and the columns' filters keep. Mono refuses to hide the row at the
        /// binding's position: the position moves to the first row kept, and when none is, the grid has no current row and
        /// the row is hidden while the binding's protected listposition is -1, then the position is set back, so that the
        /// binding keeps its current item.</summary>
        private void FilterRows(DataGridView grid, CurrencyManager manager)
        {
            // Only filters made from a column and a value take part, so one made from a criteria
            // text filters nothing in this stub; DevExpress applies the criteria.
            var filters = Columns.Where(c => c.FilterInfo.Column != null).ToList();
            if (CustomRowFilter == null && filters.Count == 0) return;
            var kept = grid.Rows.Cast<DataGridViewRow>().Select(row =>
            {
                var args = new RowFilterEventArgs(row.Index);
                CustomRowFilter?.Invoke(this, args);
                // A column's FilterInfo keeps the rows whose value in it equals the filter's value.
                bool matches = filters.All(c => grid.Columns.Cast<DataGridViewColumn>().Where(g => g.DataPropertyName == c.FieldName)
                    .All(g => Equals(row.Cells[g.Index].Value, c.FilterInfo.Value)));
                return (!args.Handled || args.Visible) && matches;
            }).ToList();
            int position = manager?.Position ?? -1;
            bool hideCurrent = !kept.Contains(true) && position >= 0 && position < kept.Count;
            if (manager != null && (position < 0 || position >= kept.Count || !kept[position]) && kept.Contains(true))
                manager.Position = kept.IndexOf(true);
            if (hideCurrent)
            {
                grid.CurrentCell = null;
                ListPosition.SetValue(manager, -1);
            }
            for (int i = 0; i < kept.Count; i++)
                grid.Rows[i].Visible = kept[i];
            if (hideCurrent) ListPosition.SetValue(manager, position);
        }

        private static readonly System.Reflection.FieldInfo ListPosition =
            typeof(CurrencyManager).GetField("listposition", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        public int SelectedRowsCount => GridControl == null ? 0 : GetSelectedRows().Length;
        /// <summary>
        /// Only a flag: nothing is drawn over the grid, unlike DevExpress, which shows a loading
        /// indicator over the view.
        /// </summary>
        public bool LoadingPanelVisible { get; set; }
        public void ShowLoadingPanel() => LoadingPanelVisible = true;
        public void HideLoadingPanel() => LoadingPanelVisible = false;
        public object GetRow(int rowHandle) => GridControl == null ? null : GetRowCore(rowHandle);
        public int[] GetSelectedRows() => GridControl == null ? new int[0] : GetSelectedRowsCore();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public partial class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public DefaultBoolean ShowVerticalLines { get; set; } = DefaultBoolean.Default;
        public bool ShowFooter { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public int CheckBoxSelectorColumnWidth { get; set; }
    }

    public enum GridMenuType { User, Summary, Column, Group, Row }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, ViewInfo.GridHitInfo hitInfo, Point point) { MenuType = menuType; HitInfo = hitInfo; Point = point; }
        public GridMenuType MenuType { get; }
        public ViewInfo.GridHitInfo HitInfo { get; }
        public Point Point { get; }
        public bool Allow { get; set; } = true;
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }

    public partial class GridView
    {
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event Base.CellValueChangedEventHandler CellValueChanging;

        /// <summary>Raises PopupMenuShowing for a right click on a row.</summary>
        internal void OnRowMouseUp(MouseEventArgs e)
        {
            // Any right mouse-up on the grid is reported as a row menu, even over a header or
            // empty space; DevExpress gives the menu type of what was clicked, such as Column for
            // a header.
            if (e.Button == MouseButtons.Right)
                PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(GridMenuType.Row, CalcHitInfo(e.Location), e.Location));
        }

        internal void OnCellValueChanging(int rowHandle, GridColumn column, object value) =>
            CellValueChanging?.Invoke(this, new Base.CellValueChangedEventArgs(rowHandle, column, value));

        public object GetFocusedRow() => GetRow(FocusedRowHandle);

        /// <summary>The find panel's text filter; null (or empty) shows every row.</summary>
        public void ApplyFindFilter(string filter)
        {
            if (GridControl == null) return;
            foreach (DataGridViewRow row in GridControl.Grid.Rows)
            {
                // The focused row keeps whatever visibility it had, match or not, while DevExpress
                // filters it like any other row.
                if (row.Index == FocusedRowHandle) continue;
                row.Visible = string.IsNullOrEmpty(filter) || row.Cells.Cast<DataGridViewCell>().Any(c => (c.FormattedValue?.ToString() ?? "").IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0);
            }
        }

        /// <summary>Writes the shown columns and rows as a tab-separated table that Excel opens.</summary>
        public void ExportToXls(string path)
        {
            var grid = GridControl.Grid;
            var columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            var lines = new List<string> { string.Join("\t", columns.Select(c => c.HeaderText)) };
            lines.AddRange(grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible)
                .Select(r => string.Join("\t", columns.Select(c => r.Cells[c.Index].FormattedValue?.ToString() ?? ""))));
            // Plain tab-separated text is written whatever the path's extension, where DevExpress
            // writes a real Excel file with the grid's formatting.
            System.IO.File.WriteAllLines(path, lines);
        }
    }

    public partial class GridView
    {
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        /// <summary>
        /// Does nothing here; DevExpress opens the Customization Form, from which hidden columns
        /// can be shown again.
        /// </summary>
        public void ShowCustomization() { }

        /// <summary>What lies under the point (in the grid's client coordinates): a row, or nothing.</summary>
        public ViewInfo.GridHitInfo CalcHitInfo(Point point)
        {
            int row = GridControl == null ? -1 : HitRow(point);
            // InColumnPanel stays false even over the column headers, which DevExpress reports as
            // a header hit.
            return new ViewInfo.GridHitInfo(row < 0 ? GridControl.InvalidRowHandle : row) { Column = GridControl == null ? null : HitColumn(point) };
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        internal GridHitInfo(int rowHandle) { RowHandle = rowHandle; }
        public GridColumn Column { get; internal set; }
        public int RowHandle { get; }
        public bool InRow => RowHandle >= 0;
        public bool InRowCell => InRow;
        public bool InColumnPanel { get; internal set; }
        public bool InDataRow => InRow;
        public Point HitPoint { get; set; }
    }
}

namespace DevExpress.XtraBars
{
    /// <summary>A context menu of bar items, shown as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu() { }
        public PopupMenu(IContainer container) { container.Add(this); }
        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        private ContextMenuStrip menu;
        public void BeginInit() { }
        public void EndInit() { }

        public void ShowPopup(Point screenPoint, Control owner) => ShowPopup(screenPoint);

        public void ShowPopup(Point screenPoint)
        {
            var cancel = new CancelEventArgs();
            BeforePopup?.Invoke(this, cancel);
            if (cancel.Cancel) return;
            menu ??= new ContextMenuStrip();
            BarItem.ShowLinks(menu.Items, LinksPersistInfo, true);
            Popup?.Invoke(this, EventArgs.Empty);
            menu.Show(screenPoint);
        }
    }

    /// <summary>A panel that a popup editor or bar item shows in a drop-down.</summary>
    public class PopupControlContainer : DevExpress.XtraEditors.PanelControl
    {
        public PopupControlContainer() { }
        public PopupControlContainer(IContainer container) { container.Add(this); }
        public BarManager Manager { get; set; }
        public void HidePopup() => (Parent as ToolStripDropDown)?.Close();
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
}

namespace DevExpress.XtraTab
{
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public class XtraTabPage : TabPage
    {
        private bool pageVisible = true;
        internal XtraTabControl Owner;
        /// <summary>A hidden page keeps its place but leaves the tab strip.</summary>
        public bool PageVisible { get => pageVisible; set { pageVisible = value; Owner?.ShowPages(); } }
    }

    public class XtraTabPageCollection : List<XtraTabPage>
    {
        private readonly XtraTabControl owner;
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
        public new void Add(XtraTabPage page) { page.Owner = owner; base.Add(page); owner.ShowPages(); }
        public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) { p.Owner = owner; base.Add(p); } owner.ShowPages(); }
        public new void Clear() { base.Clear(); owner.ShowPages(); }
        public void Move(int newIndex, XtraTabPage page) { Remove(page); Insert(Math.Min(newIndex, Count), page); owner.ShowPages(); }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage previous;
        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }
        public new XtraTabPageCollection TabPages { get; }
        /// <summary>
        /// Only an ImageList is kept; any other image collection that DevExpress accepts, such as
        /// its ImageCollection, reads back as null.
        /// </summary>
        public object Images { get => ImageList; set => ImageList = value as ImageList; }
        public XtraTabPage SelectedTabPage { get => SelectedIndex >= 0 && SelectedIndex < base.TabPages.Count ? SelectedTab as XtraTabPage : null; set => SelectedTab = value; }
        public event TabPageChangedEventHandler SelectedPageChanged;

        /// <summary>Set while the strip is rebuilt: the page being cleared away is no change of page.</summary>
        private bool showing;

        internal void ShowPages()
        {
            // Pages already shown stay: clearing a focused tab strip makes Mono select a tab of none.
            if (base.TabPages.Cast<TabPage>().SequenceEqual(TabPages.Where(p => p.PageVisible))) return;
            var selected = SelectedTabPage;
            showing = true;
            try
            {
                base.TabPages.Clear();
                foreach (var page in TabPages.Where(p => p.PageVisible)) base.TabPages.Add(page);
            }
            finally { showing = false; }
            if (selected != null && base.TabPages.Contains(selected)) SelectedTab = selected;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (showing) return;
            base.OnSelectedIndexChanged(e);
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, SelectedTabPage));
            previous = SelectedTabPage;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors
{
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public class SplitGroupPanel : PanelControl { }

    /// <summary>Two panels with a splitter between them, on a SplitContainer.</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private SplitPanelVisibility visibility;
        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
        }
        public new SplitGroupPanel Panel1 { get; }
        public new SplitGroupPanel Panel2 { get; }
        public bool Horizontal { get => Orientation == Orientation.Vertical; set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        public int SplitterPosition { get => SplitterDistance; set { if (value > 0) SplitterDistance = value; } }
        public new SplitFixedPanel FixedPanel { get => (SplitFixedPanel)(int)base.FixedPanel; set => base.FixedPanel = (System.Windows.Forms.FixedPanel)(int)value; }
        public SplitPanelVisibility PanelVisibility
        {
            get => visibility;
            set { visibility = value; Panel1Collapsed = value == SplitPanelVisibility.Panel2; Panel2Collapsed = value == SplitPanelVisibility.Panel1; }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemImageComboBox();
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
    }

    public class NavigatorButton
    {
        public bool Visible { get; set; } = true;
    }

    public class NavigatorButtons
    {
        public NavigatorButton Append { get; } = new NavigatorButton();
        public NavigatorButton Remove { get; } = new NavigatorButton();
        public NavigatorButton Edit { get; } = new NavigatorButton();
        public NavigatorButton EndEdit { get; } = new NavigatorButton();
        public NavigatorButton CancelEdit { get; } = new NavigatorButton();
        public NavigatorButton PrevPage { get; } = new NavigatorButton();
        public NavigatorButton NextPage { get; } = new NavigatorButton();
        public NavigatorButton Prev { get; } = new NavigatorButton();
        public NavigatorButton Next { get; } = new NavigatorButton();
        public NavigatorButton First { get; } = new NavigatorButton();
        public NavigatorButton Last { get; } = new NavigatorButton();
    }

    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    /// <summary>The pager: first/previous/next/last buttons and a "{0} of {1}" text for a navigatable control.</summary>
    public class ControlNavigator : FlowLayoutPanel, INavigatorOwner
    {
        private readonly Label label = new Label { AutoSize = true, TextAlign = ContentAlignment.MiddleCenter };
        private INavigatableControl control;
        public ControlNavigator()
        {
            Height = 24;
            foreach (var (text, type) in new[] { ("|<", NavigatorButtonType.First), ("<", NavigatorButtonType.Prev), (">", NavigatorButtonType.Next), (">|", NavigatorButtonType.Last) })
            {
                var button = new Button { Text = text, Width = 28, Height = 22 };
                button.Click += (s, e) => { if (control != null && control.IsActionEnabled(type)) control.DoAction(type); ShowText(); };
                Controls.Add(button);
                if (type == NavigatorButtonType.Prev) Controls.Add(label);
            }
        }
        /// <summary>
        /// These settings are only stored: this pager always shows its four buttons and no others,
        /// where DevExpress hides a button whose Visible is false and can also show append, edit
        /// and page buttons.
        /// </summary>
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        /// <summary>
        /// Ignored: the text always sits between the previous and next buttons, while DevExpress
        /// places it at the chosen end, or shows none for None.
        /// </summary>
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public string TextStringFormat { get; set; } = "{0} of {1}";
        public INavigatableControl NavigatableControl
        {
            get => control;
            set { control = value; control?.AddNavigator(this); ShowText(); }
        }
        public void UpdateButtons() => ShowText();
        internal void ShowText() { if (control != null) label.Text = string.Format(TextStringFormat, control.Position + 1, control.RecordCount); }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(object value) { Value = value; }
        public ImageComboBoxItem(string description, object value) { Description = description; Value = value; }
        public ImageComboBoxItem(string description, object value, int imageIndex) : this(description, value) { ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() => Description;
    }

    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public CheckState State { get; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public object SmallImages { get; set; }
        public bool PopupSizeable { get; set; }
        public DevExpress.Utils.HorzAlignment GlyphAlignment { get; set; }
    }

    public class SearchButton : DevExpress.XtraEditors.Controls.EditorButton { }

    public class ClearButton : DevExpress.XtraEditors.Controls.EditorButton { }

    public class RepositoryItemSearchControl : RepositoryItemButtonEdit
    {
        public object Client { get; set; }
        public string NullValuePrompt { get; set; }
    }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemButtonEdit
    {
        public XtraGrid.Views.Grid.GridView View { get; set; } = new XtraGrid.Views.Grid.GridView();
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
        public DateTime NullDate { get; set; } = DateTime.MinValue;
        public event EventHandler Popup;
        internal void RaisePopup() => Popup?.Invoke(OwnerEdit, EventArgs.Empty);
    }
}

namespace DevExpress.XtraSplashScreen
{
    public enum SplashFormStartPosition { Default, Manual }

    /// <summary>Shows a small "please wait" window while the owner works.</summary>
    public class SplashScreenManager : Component
    {
        private Form waitForm;
        private static Form defaultWaitForm;
        public SplashScreenManager() { }
        /// <summary>
        /// The form type and fade flags are ignored: every wait window is the plain form that
        /// NewWaitForm builds, where DevExpress shows a form of splashFormType.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) { }
        public SplashScreenManager(Control parentControl, Type splashFormType, bool useFadeIn, bool useFadeOut, SplashFormStartPosition startPosition, Point location, Type parentType)
        {
            SplashFormStartPosition = startPosition;
            SplashFormLocation = location;
        }
        public SplashFormStartPosition SplashFormStartPosition { get; set; }
        public Point SplashFormLocation { get; set; }
        /// <summary>
        /// Stored only: the window closes at once, where DevExpress waits this many milliseconds
        /// before closing it.
        /// </summary>
        public int ClosingDelay { get; set; }
        public bool IsSplashFormVisible => waitForm != null && waitForm.Visible;

        public void ShowWaitForm() { waitForm = NewWaitForm(); if (SplashFormStartPosition == SplashFormStartPosition.Manual) waitForm.Location = SplashFormLocation; waitForm.Show(); }
        public void CloseWaitForm() { waitForm?.Close(); waitForm = null; }
        public void SetWaitFormCaption(string caption) { if (waitForm != null) waitForm.Text = caption; }
        public void SetWaitFormDescription(string description) { if (waitForm != null) waitForm.Controls[0].Text = description; }
        public static void ShowDefaultWaitForm() { defaultWaitForm = NewWaitForm(); defaultWaitForm.Show(); }
        public static void ShowDefaultWaitForm(Form parentForm, bool useFadeIn, bool useFadeOut) { defaultWaitForm = NewWaitForm(); defaultWaitForm.Show(parentForm); }
        public static void CloseDefaultWaitForm() { defaultWaitForm?.Close(); defaultWaitForm = null; }

        private static Form NewWaitForm()
        {
            var form = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow, Size = new Size(240, 80), StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false, TopMost = true };
            form.Controls.Add(new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "..." });
            return form;
        }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A date editor: EditValue is the DateTime that a DateTimePicker shows and edits (no value shows as NullDate).</summary>
    public class DateEdit : BaseEdit
    {
        private readonly DateTimePicker picker = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Short };

        public DateEdit()
        {
            Size = new Size(100, 20);
            Controls.Add(picker);
            picker.ValueChanged += (s, e) => { SetValueFromUser(picker.Value); DateTimeChanged?.Invoke(this, EventArgs.Empty); };
            picker.DropDown += (s, e) => Properties.RaisePopup();
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemDateEdit();
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        public event EventHandler DateTimeChanged;
        public DateTime DateTime { get => EditValue is DateTime d ? d : Properties.NullDate; set => EditValue = value; }
        protected override void OnEditValueChanged() { if (EditValue is DateTime d && d >= picker.MinDate && d <= picker.MaxDate) picker.Value = d; }
        internal override void ApplyProperties() { picker.Enabled = !Properties.ReadOnly; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public bool IsFloatValue { get; set; } = true;
        /// <summary>
        /// MinValue and MaxValue are not applied, since SpinEdit passes only ReadOnly and Increment
        /// to its NumericUpDown, so any decimal is taken; DevExpress keeps the value in range
        /// unless both bounds are zero.
        /// </summary>
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
    }
}
