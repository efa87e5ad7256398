// Stand-in for the DevExpress grid members that the roster screens (038) use (DevExpress WinForms, not served by any registry).
namespace DevExpress.XtraGrid.Views.Base
{
    public partial class ColumnView
    {
        public void SelectAll() => Grid.SelectAll();
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
}
