// Stand-in for DevExpress.XtraWaitForm, DevExpress.Skins and the checked list box of DevExpress.XtraEditors (DevExpress
// WinForms, not served by any registry): a wait panel with a running bar, a caption and a description; a checked list
// whose ItemCheck is raised once the item's state has changed.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : Panel
    {
        private readonly Label caption = new Label { AutoSize = true, Location = new Point(48, 4), Text = "Please Wait" };
        private readonly Label description = new Label { AutoSize = true, Location = new Point(48, 22), Text = "Loading ..." };
        private readonly ProgressBar bar = new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new Point(4, 12), Size = new Size(38, 10) };
        private AppearanceObject appearance, appearanceCaption, appearanceDescription;

        public ProgressPanel() { Controls.AddRange(new Control[] { bar, caption, description }); Size = new Size(246, 66); }

        public AppearanceObject Appearance => appearance ??= new AppearanceObject(this);
        public AppearanceObject AppearanceCaption => appearanceCaption ??= new AppearanceObject(caption);
        public AppearanceObject AppearanceDescription => appearanceDescription ??= new AppearanceObject(description);
        public string Caption { get => caption.Text; set => caption.Text = value; }
        public string Description { get => description.Text; set => description.Text = value; }
        /// <summary>
        /// In this stub, this and ContentAlignment are only stored, and the bar and labels stay
        /// where the constructor places them; DevExpress applies both to how the panel is drawn.
        /// </summary>
        public int BarAnimationElementThickness { get; set; }
        public bool ShowCaption { get => caption.Visible; set => caption.Visible = value; }
        public bool ShowDescription { get => description.Visible; set => description.Visible = value; }
        public ContentAlignment ContentAlignment { get; set; }
        public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            set => base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager { }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class CheckedListBoxViewInfo
    {
        internal CheckedListBoxViewInfo(int itemHeight) { ItemHeight = itemHeight; }
        public int ItemHeight { get; }
    }
}

namespace DevExpress.XtraEditors
{
    public class CheckedListBoxItemCollection : System.Collections.Generic.IEnumerable<CheckedListBoxItem>
    {
        private readonly CheckedListBox owner;
        internal CheckedListBoxItemCollection(CheckedListBox owner) { this.owner = owner; }
        public int Count => owner.Items.Count;
        public CheckedListBoxItem this[int index] => (CheckedListBoxItem)owner.Items[index];
        public void Clear() => owner.Items.Clear();
        /// <summary>Items are added with their check state and, as DevExpress does, raise no ItemCheck.</summary>
        public void AddRange(CheckedListBoxItem[] items) { foreach (var item in items) Add(item); }
        internal bool Adding;
        private void Add(CheckedListBoxItem item) { Adding = true; try { owner.Items.Add(item, item.CheckState); } finally { Adding = false; } }
        public System.Collections.Generic.IEnumerator<CheckedListBoxItem> GetEnumerator() { for (var i = 0; i < Count; i++) yield return this[i]; }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        /// <summary>
        /// The enabled argument is dropped here, so every item added this way can be checked,
        /// unlike DevExpress, where a disabled item cannot be.
        /// </summary>
        public void Add(object value, string description, CheckState checkState, bool enabled) =>
            Add(new CheckedListBoxItem(value, description, checkState));
        public void Add(object value, string description) => Add(value, description, CheckState.Unchecked, true);
        public void Add(object value, bool isChecked) => Add(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked, true);
        public int Add(object value) => owner.Items.Add(new CheckedListBoxItem(value));
        public System.Collections.Generic.List<object> GetCheckedValues() => this.Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value).ToList();
    }

    public class CheckedListBoxControl : CheckedListBox, System.ComponentModel.ISupportInitialize
    {
        public CheckedListBoxControl() { Items = new CheckedListBoxItemCollection(this); IntegralHeight = false; }

        public new CheckedListBoxItemCollection Items { get; }
        public int ItemCount => base.Items.Count;
        public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

        public void CheckAll() { for (var i = 0; i < ItemCount; i++) SetItemChecked(i, true); }
        public void UnCheckAll() { for (var i = 0; i < ItemCount; i++) SetItemChecked(i, false); }
        public CheckedListBoxViewInfo GetViewInfo() => new CheckedListBoxViewInfo(Math.Max(ItemHeight + 4, 19));

        /// <summary>The list box reports a check before applying it: the item's state is updated first, then ItemCheck is raised.</summary>
        protected override void OnItemCheck(ItemCheckEventArgs e)
        {
            base.OnItemCheck(e);
            if (base.Items[e.Index] is CheckedListBoxItem item) item.CheckState = e.NewValue;
            else if (CheckMember != null) base.Items[e.Index].GetType().GetProperty(CheckMember)?.SetValue(base.Items[e.Index], e.NewValue == CheckState.Checked);
            var args = new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(e.Index, e.NewValue);
            if (Items?.Adding == true) return;
            // Posting through BeginInvoke runs the handler after the list box has applied the new
            // state, so a handler that reads the checked items sees the change; with no handle
            // yet, the handler is called directly.
            if (IsHandleCreated) BeginInvoke(new Action(() => ItemCheck?.Invoke(this, args)));
            else ItemCheck?.Invoke(this, args);
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The bound items' bool property that holds whether each is checked.</summary>
        public string CheckMember { get; set; }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            for (var i = 0; CheckMember != null && i < ItemCount; i++)
                SetItemChecked(i, base.Items[i].GetType().GetProperty(CheckMember)?.GetValue(base.Items[i]) as bool? == true);
        }
    }
}
