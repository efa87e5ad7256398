// Stand-in for the DevExpress grid members that the roster screens (PELDEBEX.Client.Panel) use (DevExpress WinForms, not served by any registry).
namespace DevExpress.XtraGrid.Views.Base
{
    public partial class ColumnView
    {
        public void SelectAll() => Grid.SelectAll();
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public partial class GridView
    {
        /// <summary>Asks for the in-place editor of a cell that is clicked.</summary>
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event System.EventHandler Click;
        public Base.ScrollVisibility HorzScrollVisibility { get; set; }

        internal void RaiseClick(System.EventArgs e) => Click?.Invoke(this, e);

        /// <summary>Removes the row from the grid's data source (a list or binding source).</summary>
        public void DeleteRow(int rowHandle) => (GridControl?.Grid.DataSource as System.Collections.IList)?.RemoveAt(rowHandle);

        public void RefreshRow(int rowHandle) => GridControl?.Grid.InvalidateRow(rowHandle);

        public bool Focus() => GridControl?.Grid.Focus() ?? false;

        /// <summary>The first row whose field holds the value, else GridControl.InvalidRowHandle.</summary>
        public int LocateByValue(string fieldName, object value)
        {
            for (int row = 0; GridControl != null && row < GridControl.Grid.Rows.Count; row++)
                if (Equals(GetRow(row)?.GetType().GetProperty(fieldName)?.GetValue(GetRow(row)), value)) return row;
            return GridControl.InvalidRowHandle;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>Asks for the editor of one cell; a handler may set another repository item.</summary>
    public class CustomRowCellEditEventArgs : System.EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, DevExpress.XtraGrid.Columns.GridColumn column, DevExpress.XtraEditors.Repository.RepositoryItem repositoryItem)
        {
            RowHandle = rowHandle;
            Column = column;
            RepositoryItem = repositoryItem;
        }

        public int RowHandle { get; }
        public DevExpress.XtraGrid.Columns.GridColumn Column { get; }
        public DevExpress.XtraEditors.Repository.RepositoryItem RepositoryItem { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);

    /// <summary>Asks a pop-up editor for the value its closed pop-up gives.</summary>
    public class QueryResultValueEventArgs : System.EventArgs
    {
        public QueryResultValueEventArgs(object value) { Value = value; }

        public object Value { get; set; }
    }
}
