// Stand-in for the DevExpress grid members that the waybill screens (PELDEBEX.Client.Panel) use: the grid's sort list and the new-item
// row's place (see stubs/DevExpress/Panels.cs).
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column and the order the grid sorts it in.</summary>
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Top, Bottom }

    public partial class GridOptionsView
    {
        public NewItemRowPosition NewItemRowPosition { get; set; }
    }

    /// <summary>The columns a view sorts by: adding one sets the column's sort order.</summary>
    public class GridColumnSortInfoCollection : List<GridColumnSortInfo>
    {
        public new void AddRange(IEnumerable<GridColumnSortInfo> items)
        {
            foreach (var item in items)
            {
                item.Column.SortOrder = item.SortOrder;
                Add(item);
            }
        }
    }

    public partial class GridView
    {
        public GridColumnSortInfoCollection SortInfo { get; } = new GridColumnSortInfoCollection();
    }
}
