// Stand-in for the DevExpress editors that the custom-field screens build (spin, time and checked-combo editors,
// and the date editor's popup types): each is built on System.Windows.Forms and does the work its callers ask of it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.Utils.Win
{
    /// <summary>An editor that opens a popup window.</summary>
    public interface IPopupControl
    {
        Form PopupWindow { get; }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>The date editor's popup: the calendar that it opens on.</summary>
    public class PopupDateEditForm : Form
    {
        public MonthCalendarDate Calendar { get; } = new MonthCalendarDate();
    }

    public class MonthCalendarDate
    {
        public DateTime DateTime { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>A number editor: EditValue is the decimal that a NumericUpDown shows (null until a value is set).</summary>
    public class SpinEdit : BaseEdit
    {
        private readonly NumericUpDown spin = new NumericUpDown { Dock = DockStyle.Fill, Minimum = decimal.MinValue, Maximum = decimal.MaxValue };

        public SpinEdit()
        {
            Size = new Size(100, 20);
            Controls.Add(spin);
            spin.ValueChanged += (s, e) => { SetValueFromUser(spin.Value); ValueChanged?.Invoke(this, e); };
            spin.Validating += (s, e) => OnValidating(e);
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemSpinEdit();
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        public event EventHandler ValueChanged;
        public decimal Value { get => EditValue is decimal d ? d : spin.Value; set => EditValue = value; }
        protected override void OnEditValueChanged() { if (EditValue != null) spin.Value = Convert.ToDecimal(EditValue); }
        internal override void ApplyProperties() { spin.ReadOnly = Properties.ReadOnly; spin.Increment = Properties.Increment; }
    }

    /// <summary>A time editor: EditValue is the DateTime whose clock time a DateTimePicker shows (null until set).</summary>
    public class TimeEdit : BaseEdit
    {
        private readonly DateTimePicker picker = new DateTimePicker { Dock = DockStyle.Fill, Format = DateTimePickerFormat.Time, ShowUpDown = true };

        public TimeEdit()
        {
            Size = new Size(100, 20);
            Controls.Add(picker);
            picker.ValueChanged += (s, e) => { SetValueFromUser(picker.Value); OnTextChanged(e); };
            picker.Validating += (s, e) => OnValidating(e);
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemTimeEdit();
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;
        public DateTime Time { get => EditValue is DateTime d ? d : picker.Value; set => EditValue = value; }
        protected override void OnEditValueChanged() { if (EditValue is DateTime d && d >= picker.MinDate && d <= picker.MaxDate) picker.Value = d; }
        internal override void ApplyProperties() { picker.Enabled = !Properties.ReadOnly; }
    }

    /// <summary>A list of check boxes that drops down under a text box; the text and EditValue are the checked
    /// values joined by SeparatorChar.</summary>
    public class CheckedComboBoxEdit : BaseEdit
    {
        private readonly TextBox box = new TextBox { Dock = DockStyle.Fill, ReadOnly = true, BackColor = SystemColors.Window };
        private readonly ToolStripDropDown dropDown = new ToolStripDropDown { Padding = Padding.Empty };

        public CheckedComboBoxEdit()
        {
            Size = new Size(100, 20);
            Controls.Add(box);
            var list = Properties.List;
            dropDown.Items.Add(new ToolStripControlHost(list) { Padding = Padding.Empty, AutoSize = false, Size = new Size(200, 120) });
            box.Click += (s, e) =>
            {
                if (Properties.ReadOnly) return;
                for (var i = 0; i < list.ItemCount; i++) list.SetItemChecked(i, list.Items[i].CheckState == CheckState.Checked);
                dropDown.Show(this, 0, Height);
            };
            list.ItemCheck += (s, e) => SetValueFromUser(box.Text = string.Join(Properties.SeparatorChar + " ", Properties.GetItems().GetCheckedValues()));
            box.Validating += (s, e) => OnValidating(e);
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckedComboBoxEdit();
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
        public override string Text { get => box.Text; set => box.Text = value ?? ""; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public MaskSettings MaskSettings { get; } = new MaskSettings();
    }

    /// <summary>An editor's input mask settings by name (the stand-in keeps them; it applies no mask).</summary>
    public class MaskSettings
    {
        private readonly System.Collections.Generic.Dictionary<string, object> settings = new System.Collections.Generic.Dictionary<string, object>();
        public void Set(string name, object value) => settings[name] = value;
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
    {
        internal readonly CheckedListBoxControl List = new CheckedListBoxControl { CheckOnClick = true, Dock = DockStyle.Fill };
        public char SeparatorChar { get; set; } = ',';
        public EditValueTypeCollection EditValueType { get; set; }
        public bool SelectAllItemVisible { get; set; } = true;
        public CheckedListBoxItemCollection Items => List.Items;
        public CheckedListBoxItemCollection GetItems() => List.Items;
    }
}
