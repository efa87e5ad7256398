// Stand-in for the DevExpress members that the ticket screens (PELDEBEX.Client.Panel) use: grid filters and cell drawing, the
// popup container editor and the validation provider (see stubs/DevExpress/Panels.cs).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter condition.</summary>
    public abstract class CriteriaOperator { }

    /// <summary>Rows whose collection in a property contains an element matching the condition.</summary>
    public class ContainsOperator : CriteriaOperator
    {
        public ContainsOperator(string collectionProperty, CriteriaOperator condition) { CollectionProperty = collectionProperty; Condition = condition; }
        public string CollectionProperty { get; }
        public CriteriaOperator Condition { get; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum ColumnFilterType { None, Custom, Value, AutoFilter }

    public partial class ColumnFilterInfo
    {
        public ColumnFilterInfo(ColumnFilterType type, object value, string filterString) { Type = type; Value = value; FilterString = filterString; }
        public ColumnFilterInfo(ColumnFilterType type, object value, DevExpress.Data.Filtering.CriteriaOperator filterCriteria, string displayText)
        {
            Type = type;
            Value = value;
            FilterCriteria = filterCriteria;
            DisplayText = displayText;
        }
        public ColumnFilterType Type { get; }
        public DevExpress.Data.Filtering.CriteriaOperator FilterCriteria { get; }
        public string DisplayText { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cell) { RowHandle = rowHandle; Column = column; Cell = cell; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Cell { get; }
        public bool Handled { get; set; }
    }

    /// <summary>The filter of one column of a view.</summary>
    public class ViewColumnFilterInfo
    {
        public ViewColumnFilterInfo(GridColumn column, ColumnFilterInfo filter) { Column = column; Filter = filter; }
        public GridColumn Column { get; }
        public ColumnFilterInfo Filter { get; }
        public bool IsEmpty => Filter == null || ReferenceEquals(Filter, ColumnFilterInfo.Empty);
    }

    public partial class ColumnView
    {
        /// <summary>The filters of the view's filtered columns.</summary>
        public IEnumerable<ViewColumnFilterInfo> ActiveFilter =>
            Columns.Where(c => !ReferenceEquals(c.FilterInfo, ColumnFilterInfo.Empty)).Select(c => new ViewColumnFilterInfo(c, c.FilterInfo)).ToList();

        public event EventHandler ColumnFilterChanged;

        internal void OnColumnFilterChanged() => ColumnFilterChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>The value of a row's record in a column: the record's property of the column's field name.</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            var row = GetRow(rowHandle);
            return row?.GetType().GetProperty(column.FieldName)?.GetValue(row);
        }

        /// <summary>Reads the rows again from the data source and filters them anew.</summary>
        public void RefreshData()
        {
            if (GridControl == null) return;
            var source = GridControl.DataSource;
            GridControl.DataSource = null;
            GridControl.DataSource = source;
        }

        internal GridColumn HitColumn(Point point)
        {
            int index = Grid.HitTest(point.X, point.Y).ColumnIndex;
            return index < 0 ? null : Columns[Grid.Columns[index].DataPropertyName];
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void FilterPopupListBoxEventHandler(object sender, FilterPopupListBoxEventArgs e);

    /// <summary>An entry of a column's filter list: its text and the filter it applies.</summary>
    public class FilterItem
    {
        public FilterItem(string text, object value) { Text = text; Value = value; }
        public string Text { get; }
        public object Value { get; }
        public override string ToString() => Text;
    }

    public class FilterPopupListBoxEventArgs : EventArgs
    {
        public FilterPopupListBoxEventArgs(GridColumn column, RepositoryItemComboBox comboBox) { Column = column; ComboBox = comboBox; }
        public GridColumn Column { get; }
        public RepositoryItemComboBox ComboBox { get; }
    }

    public partial class GridOptionsBehavior
    {
        public DevExpress.Utils.DefaultBoolean AllowAddRows { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
    }

    public partial class GridView
    {
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        /// <summary>Raised before a column's filter list is shown.</summary>
        public event FilterPopupListBoxEventHandler ShowFilterPopupListBox;

        /// <summary>Raised as a cell is drawn.</summary>
        public event DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler CustomDrawCell;
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>A drawn grid cell and its editor's drawing state.</summary>
    public class GridCellInfo
    {
        public GridCellInfo(DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo viewInfo) { ViewInfo = viewInfo; }
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseEditViewInfo { }

    public class TextEditViewInfo : BaseEditViewInfo
    {
        /// <summary>The image drawn before the text.</summary>
        public Image ContextImage { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>The panel that a popup container editor drops down.</summary>
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }

    /// <summary>A button editor that drops down a popup container control.</summary>
    public class PopupContainerEdit : ButtonEdit
    {
        protected override DevExpress.XtraEditors.Repository.RepositoryItem CreateProperties() => new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();

        /// <summary>Closes the pop-up: the editor's item is asked for the value it gives, which becomes the edit value.</summary>
        public void ClosePopup()
        {
            var item = Properties as DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit;
            if (item?.PopupControl != null) item.PopupControl.Visible = false;
            EditValue = item?.RaiseQueryResultValue(this, EditValue) ?? EditValue;
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ValidationMode { Default, Auto, Manual }

    public enum ConditionOperator { None, Equals, NotEquals, IsBlank, IsNotBlank }

    /// <summary>A rule that compares an editor's value with the operator.</summary>
    public class ConditionValidationRule : ValidationRule
    {
        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public string ErrorText { get; set; }

        public override bool Validate(Control control, object value)
        {
            bool blank = value == null || string.IsNullOrWhiteSpace(Convert.ToString(value));
            switch (ConditionOperator)
            {
                case ConditionOperator.IsBlank: return blank;
                case ConditionOperator.IsNotBlank: return !blank;
                case ConditionOperator.Equals: return Equals(value, Value1);
                case ConditionOperator.NotEquals: return !Equals(value, Value1);
                default: return true;
            }
        }
    }

    /// <summary>Checks editors against their rules and shows each failed rule's text beside its editor.</summary>
    public class DXValidationProvider : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, ValidationRule> rules = new Dictionary<Control, ValidationRule>();
        private readonly ErrorProvider provider = new ErrorProvider();

        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) { container?.Add(this); }

        public ValidationMode ValidationMode { get; set; }

        public void SetValidationRule(Control control, ValidationRule rule) => rules[control] = rule;

        public bool Validate(Control control)
        {
            if (!rules.TryGetValue(control, out var rule)) return true;
            bool valid = rule.Validate(control, (control as BaseEdit)?.EditValue ?? control.Text);
            if (control is BaseEdit edit) provider.SetIconAlignment(control, edit.ErrorIconAlignment);
            provider.SetError(control, valid ? "" : (rule as ConditionValidationRule)?.ErrorText ?? "");
            return valid;
        }

        public bool Validate() => rules.Keys.ToList().Aggregate(true, (valid, control) => Validate(control) && valid);

        public void BeginInit() { }
        public void EndInit() { }
    }
}
