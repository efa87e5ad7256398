// Stand-in for DevExpress.XtraGrid (DevExpress WinForms, not served by any registry): a GridControl shows its view's
// data source in a System.Windows.Forms.DataGridView; the view reads rows, focus and selection from it. The grid's
// own cells are read-only; a click on a cell of a column with an in-place editor (its ColumnEdit) shows that editor.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class ViewCollection : List<BaseView>
    {
        public void AddRange(BaseView[] views) => base.AddRange(views);
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        private BaseView mainView;

        public GridControl()
        {
            Controls.Add(Grid);
            Grid.KeyDown += (s, e) => OnKeyDown(e);
            Grid.SelectionChanged += (s, e) => (mainView as ColumnView)?.RaiseSelectionChanged();
            Grid.CellClick += (s, e) => (mainView as Views.Grid.GridView)?.ShowEditor(e.RowIndex, e.ColumnIndex);
        }

        public const int InvalidRowHandle = -2147483648;
        public object MenuManager { get; set; }
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public List<DevExpress.XtraEditors.Repository.RepositoryItem> RepositoryItems { get; } = new List<DevExpress.XtraEditors.Repository.RepositoryItem>();

        /// <summary>The view that shows the point (in the grid's client coordinates): the main view.</summary>
        public BaseView GetViewAt(Point point) => mainView;
        public BaseView FocusedView => mainView;

        public BaseView MainView
        {
            get => mainView;
            set { mainView = value; if (value != null) { value.GridControl = this; (value as ColumnView)?.Attach(Grid); } }
        }

        public object DataSource { get => Grid.DataSource; set => Grid.DataSource = value; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class ColumnView : BaseView
    {
        private DataGridView Grid => GridControl.Grid;

        public event EventHandler SelectionChanged;
        internal void RaiseSelectionChanged() => SelectionChanged?.Invoke(this, EventArgs.Empty);

        public object DataSource => GridControl?.DataSource;
        public int RowCount => Grid.Rows.Count;

        /// <summary>Row handle of a data source index: its position in the grid's current order.</summary>
        public int GetRowHandle(int listSourceIndex)
        {
            var item = (DataSource as System.Collections.IList)?[listSourceIndex];
            var row = Grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Equals(r.DataBoundItem, item));
            return row?.Index ?? listSourceIndex;
        }

        /// <summary>The value of a field of the record at a data source index (the grid's row of that index).</summary>
        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName)
        {
            var row = GetRowCore(listSourceRowIndex);
            return row?.GetType().GetProperty(fieldName)?.GetValue(row);
        }

        internal object GetRowCore(int rowHandle) => rowHandle >= 0 && rowHandle < Grid.Rows.Count ? Grid.Rows[rowHandle].DataBoundItem : null;
        internal int[] GetSelectedRowsCore() => Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray();
        public void ClearSelection() => Grid.ClearSelection();
        public void SelectRow(int rowHandle) { if (rowHandle >= 0 && rowHandle < Grid.Rows.Count) Grid.Rows[rowHandle].Selected = true; }

        public int FocusedRowHandle
        {
            get => Grid.CurrentRow?.Index ?? -1;
            set
            {
                if (value < 0 || value >= Grid.Rows.Count) return;
                var cell = Grid.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) Grid.CurrentCell = cell;
            }
        }

        internal bool MultiSelect { get => Grid.MultiSelect; set => Grid.MultiSelect = value; }

        internal int HitRow(Point point) => Grid.HitTest(point.X, point.Y).RowIndex;
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsDetail
    {
        public bool AllowZoomDetail { get; set; } = true;
        public bool AutoZoomDetail { get; set; }
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool SmartDetailExpand { get; set; } = true;
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
    }

    public partial class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public partial class GridView : ColumnView
    {
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        /// <summary>Master-detail and find-panel settings: this grid shows no detail views and no find panel.</summary>
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();

        public event Base.CellValueChangedEventHandler CellValueChanged;
        internal void OnCellValueChanged(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column) =>
            CellValueChanged?.Invoke(this, new Base.CellValueChangedEventArgs(rowHandle, column, column == null ? null : GetRowCellValue(rowHandle, column)));

        private System.Collections.IList List => DataSource as System.Collections.IList;

        /// <summary>A field of the data source's row at the index, whatever the grid's order.</summary>
        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName)
        {
            var row = List?[listSourceRowIndex];
            return row?.GetType().GetProperty(fieldName)?.GetValue(row);
        }

        private DevExpress.XtraGrid.Columns.GridColumn editedColumn;
        private int editedRow;
        private DevExpress.XtraEditors.BaseEdit editor;

        /// <summary>Shows the in-place editor of a cell (its column's ColumnEdit, or the item a CustomRowCellEdit handler
        /// gives) over the cell with the cell's value, where the view and the column may be edited.</summary>
        internal void ShowEditor(int rowHandle, int gridColumnIndex)
        {
            CloseEditor();
            var column = gridColumnIndex < 0 ? null : Columns[GridControl.Grid.Columns[gridColumnIndex].DataPropertyName];
            if (column == null || rowHandle < 0 || !OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly) return;
            var args = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, args);
            editor = args.RepositoryItem?.InplaceEditor;
            if (editor == null) return;
            editedColumn = column;
            editedRow = rowHandle;
            editor.Bounds = GridControl.Grid.GetCellDisplayRectangle(gridColumnIndex, rowHandle, false);
            editor.EditValue = GetRowCellValue(rowHandle, column);
            editor.Leave -= OnEditorLeave;
            editor.Leave += OnEditorLeave;
            GridControl.Grid.Controls.Add(editor);
            editor.Visible = true;
            (editor.Controls.Count > 0 ? editor.Controls[0] : editor).Focus();
        }

        private void OnEditorLeave(object sender, EventArgs e) => CloseEditor();

        /// <summary>Ends the cell's edit: a bound column's field takes the in-place editor's value, and the editor leaves the grid.</summary>
        public void CloseEditor()
        {
            GridControl?.Grid.EndEdit();
            var column = editedColumn;
            if (column == null) return;
            editedColumn = null;
            var row = GetRow(editedRow);
            var field = row?.GetType().GetProperty(column.FieldName);
            if (column.UnboundType == DevExpress.Data.UnboundColumnType.Bound && field?.CanWrite == true && !Equals(field.GetValue(row), editor.EditValue)
                && (editor.EditValue == null || field.PropertyType.IsInstanceOfType(editor.EditValue)))
            {
                field.SetValue(row, editor.EditValue);
                OnCellValueChanged(editedRow, column);
            }
            editor.Visible = false;
            editor.Parent?.Controls.Remove(editor);
        }

        public int ViewRowHandleToDataSourceIndex(int rowHandle)
        {
            var row = GetRow(rowHandle);
            return row == null || List == null ? -1 : List.IndexOf(row);
        }

        public void DeleteSelectedRows()
        {
            foreach (var index in GetSelectedRows().Select(ViewRowHandleToDataSourceIndex).Where(i => i >= 0).OrderByDescending(i => i).ToList())
                List.RemoveAt(index);
        }
    }
}
