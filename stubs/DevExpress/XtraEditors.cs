// Stand-in for DevExpress.XtraEditors (DevExpress WinForms, not served by any registry): each editor is a
// System.Windows.Forms control that shows and edits its value, keeps EditValue in step with what is typed and
// raises the change events the project handles; Properties groups hold the settings and apply them to the control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum HotTrackSelectMode { SelectItemOnHotTrack, SelectItemOnClick, SelectItemOnHotTrackEx }

    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum LabelLineOrientation { Default, Horizontal, Vertical }
    public enum ImageLocation { Default, MiddleCenter, MiddleLeft, MiddleRight, TopCenter, TopLeft }

    public class XtraForm : Form
    {
        public AppearanceObject Appearance => appearance ??= new AppearanceObject(this);
        private AppearanceObject appearance;
        public FormIconOptions IconOptions => new FormIconOptions(this);

        private SizeF designedScale;

        /// <summary>
        /// Mono scales a form's controls each time a designer part sets the dimensions it was designed at, so a derived
        /// form's InitializeComponent scaled its base form's controls a second time, past the window's edge. As in .NET,
        /// a later part scales only what it sets itself: the window's size.
        /// </summary>
        public new SizeF AutoScaleDimensions
        {
            get => base.AutoScaleDimensions;
            set { if (designedScale != value) base.AutoScaleDimensions = designedScale = value; }
        }

        public new Size ClientSize
        {
            get => base.ClientSize;
            set => base.ClientSize = designedScale.IsEmpty || base.AutoScaleDimensions == designedScale ? value
                : Size.Round(new SizeF(value.Width * base.AutoScaleDimensions.Width / designedScale.Width, value.Height * base.AutoScaleDimensions.Height / designedScale.Height));
        }
    }

    /// <summary>The form's icon.</summary>
    public class FormIconOptions
    {
        private readonly Form form;
        internal FormIconOptions(Form form) { this.form = form; }
        public System.Drawing.Icon Icon { get => form.Icon; set => form.Icon = value; }
    }

    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance => appearance ??= new AppearanceObject(this);
        private AppearanceObject appearance;
    }

    public enum ScrollOrientation { HorizontalScroll, VerticalScroll }

    public class XtraScrollEventArgs : EventArgs
    {
        public XtraScrollEventArgs(ScrollOrientation scrollOrientation) { ScrollOrientation = scrollOrientation; }
        public ScrollOrientation ScrollOrientation { get; }
    }

    public delegate void XtraScrollEventHandler(object sender, XtraScrollEventArgs e);

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
        /// <summary>Raised when the user scrolls, with the scrolled direction.</summary>
        public new event XtraScrollEventHandler Scroll;
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            Scroll?.Invoke(this, new XtraScrollEventArgs(se.ScrollOrientation == System.Windows.Forms.ScrollOrientation.VerticalScroll ? ScrollOrientation.VerticalScroll : ScrollOrientation.HorizontalScroll));
        }
        public bool AlwaysScrollActiveControlIntoView { get; set; } = true;
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public AppearanceObject Appearance => appearance ??= new AppearanceObject(this);
        private AppearanceObject appearance;
    }

    public class BaseControl : Control
    {
        private AppearanceObject appearance;
        public AppearanceObject Appearance => appearance ??= new AppearanceObject(this);
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
            set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
        public void BeginInit() { }
        public void EndInit() { }
        private AppearanceObject appearance;
        public AppearanceObject Appearance => appearance ??= new AppearanceObject(this);
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraPanel : Panel { }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        private AppearanceObject appearance;
        public AppearanceObject Appearance => appearance ??= new AppearanceObject(this);
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelControl : Label
    {
        private AppearanceObject appearance;
        public AppearanceObject Appearance => appearance ??= new AppearanceObject(this);
        private bool autoSizeVertical;
        /// <summary>Vertical keeps the width and sets the height to the text's, wrapped to that width, at each change of the text.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get => AutoSize ? LabelAutoSizeMode.Horizontal : autoSizeVertical ? LabelAutoSizeMode.Vertical : LabelAutoSizeMode.None;
            set { AutoSize = value == LabelAutoSizeMode.Horizontal || value == LabelAutoSizeMode.Default; autoSizeVertical = value == LabelAutoSizeMode.Vertical; }
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (autoSizeVertical)
                Height = TextRenderer.MeasureText(Text, Font, new System.Drawing.Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical;
        }
        public LabelLineOrientation LineOrientation { get; set; }
        /// <summary>Whether the text's &lt;br&gt; tags are shown as line breaks.</summary>
        public bool AllowHtmlString { get; set; }
        public override string Text
        {
            get => base.Text;
            // Other tags, such as b or color, stay in the text as typed here, where DevExpress
            // renders them as formatting.
            set => base.Text = AllowHtmlString && value != null ? System.Text.RegularExpressions.Regex.Replace(value, "<br\\s*/?>", Environment.NewLine, System.Text.RegularExpressions.RegexOptions.IgnoreCase) : value;
        }
        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
            set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
        private System.Windows.Forms.ToolTip toolTip;
        public string ToolTip
        {
            get => toolTip?.GetToolTip(this) ?? "";
            set => (toolTip ??= new System.Windows.Forms.ToolTip()).SetToolTip(this, value);
        }
    }

    public class SimpleButton : Button
    {
        public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
        private AppearanceObject appearance;
        public AppearanceObject Appearance => appearance ??= new AppearanceObject(this);
        public SimpleButtonImageOptions ImageOptions => imageOptions ??= new SimpleButtonImageOptions(this);
        private SimpleButtonImageOptions imageOptions;
        /// <summary>
        /// ImageLocation and ImageOptions.Location are only stored; the image sits where the
        /// Windows Forms button's own alignment puts it, where DevExpress places it by them.
        /// </summary>
        public ImageLocation ImageLocation { get; set; }
        public BorderStyles ButtonStyle
        {
            get => FlatStyle == FlatStyle.Flat ? BorderStyles.HotFlat : BorderStyles.Default;
            set => FlatStyle = value == BorderStyles.HotFlat || value == BorderStyles.NoBorder || value == BorderStyles.Flat ? FlatStyle.Flat : FlatStyle.Standard;
        }
    }

    public class SimpleButtonImageOptions
    {
        private readonly Button owner;
        internal SimpleButtonImageOptions(Button owner) { this.owner = owner; }
        public Image Image { get => owner.Image; set => owner.Image = value; }
        public ImageLocation Location { get; set; }
    }

    /// <summary>Base of the editors: EditValue with EditValueChanging (cancellable) and EditValueChanged.</summary>
    public class BaseEdit : BaseControl
    {
        /// <summary>Where a validation provider puts the editor's error icon.</summary>
        public ErrorIconAlignment ErrorIconAlignment { get; set; } = ErrorIconAlignment.MiddleRight;
        public bool AutoSizeInLayoutControl { get; set; }
        private object editValue;
        private bool updating;
        private readonly RepositoryItem properties;

        public BaseEdit() : this(null) { }

        /// <summary>An editor on given settings (a grid column's in-place editor on its ColumnEdit), else on its own.</summary>
        internal BaseEdit(RepositoryItem item) { properties = item ?? CreateProperties(); properties.OwnerEdit = this; }

        protected virtual RepositoryItem CreateProperties() => new RepositoryItem();
        public RepositoryItem Properties => properties;

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        [Bindable(true)]
        public virtual object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                var args = new ChangingEventArgs(editValue, value);
                EditValueChanging?.Invoke(this, args);
                if (args.Cancel) return;
                // A handler's change to NewValue is not taken up in this stub, which stores the
                // value passed in, where DevExpress stores e.NewValue.
                editValue = value;
                if (!updating)
                {
                    updating = true;
                    try { OnEditValueChanged(); } finally { updating = false; }
                }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Shows the new value in the inner control.</summary>
        protected virtual void OnEditValueChanged() { }

        /// <summary>Sets the value from the inner control without echoing it back.</summary>
        protected void SetValueFromUser(object value)
        {
            if (updating) return;
            updating = true;
            try { EditValue = value; } finally { updating = false; }
        }

        internal virtual void ApplyProperties() { }
    }

    public class TextEdit : BaseEdit
    {
        protected readonly TextBox box = new TextBox { Dock = DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };

        public TextEdit()
        {
            Size = new Size(100, 20);
            Controls.Add(box);
            box.TextChanged += (s, e) => { SetValueFromUser(box.Text); OnTextChanged(e); };
            box.KeyDown += (s, e) => OnKeyDown(e);
            box.Validating += (s, e) => OnValidating(e);
            box.Leave += (s, e) => OnLeave(e);
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemTextEdit();
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        public override string Text { get => box.Text; set => box.Text = value ?? ""; }
        protected override void OnEditValueChanged() => box.Text = Properties.DisplayFormat.GetDisplayText(EditValue);
        public int SelectionLength { get => box.SelectionLength; set => box.SelectionLength = value; }
        public int SelectionStart { get => box.SelectionStart; set => box.SelectionStart = value; }
        public string SelectedText { get => box.SelectedText; set => box.SelectedText = value; }
        public bool ReadOnly { get => Properties.ReadOnly; set => Properties.ReadOnly = value; }
        public new BorderStyles BorderStyle
        {
            get => box.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
            set => box.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
        public void SelectAll() => box.SelectAll();
        public new bool Focus() => box.Focus();
        internal override void ApplyProperties() { box.ReadOnly = Properties.ReadOnly; }
    }

    /// <summary>Shows the image held in EditValue.</summary>
    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };

        public PictureEdit() { Controls.Add(picture); }

        protected override RepositoryItem CreateProperties() => new RepositoryItemPictureEdit();
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
        protected override void OnEditValueChanged() => picture.Image = EditValue as Image;
        public Image Image { get => EditValue as Image; set => EditValue = value; }
        public bool ShowToolTips { get; set; }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { box.Multiline = true; box.AcceptsReturn = true; }
        protected override RepositoryItem CreateProperties() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        internal override void ApplyProperties()
        {
            base.ApplyProperties();
            box.ScrollBars = Properties.ScrollBars;
            box.WordWrap = Properties.WordWrap;
        }
    }

    public class ButtonEdit : TextEdit
    {
        protected override RepositoryItem CreateProperties() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
    }

    /// <summary>A drop-down list (Properties.Items) whose text can also be typed unless TextEditStyle forbids it; EditValue
    /// is the chosen entry's value (an entry made as a ComboBoxItem or ImageComboBoxItem stands for its Value).</summary>
    public class ComboBoxEdit : BaseEdit
    {
        protected readonly ComboBox combo = new ComboBox { Dock = DockStyle.Fill };

        public ComboBoxEdit() : this(null) { }

        /// <summary>A grid's in-place editor on a column's ColumnEdit: its entries are that item's.</summary>
        internal ComboBoxEdit(RepositoryItemComboBox item) : base(item)
        {
            Size = new Size(100, 20);
            Controls.Add(combo);
            if (item != null)
            {
                item.Items.Target = combo.Items;
                combo.Items.AddRange(item.Items.ToArray());
                ApplyProperties();
            }
            combo.TextChanged += (s, e) => { SetValueFromUser(combo.SelectedItem == null ? combo.Text : ValueOf(combo.SelectedItem)); OnTextChanged(e); };
            combo.SelectedIndexChanged += (s, e) =>
            {
                SetValueFromUser(ValueOf(combo.SelectedItem));
                SelectedIndexChanged?.Invoke(this, e);
                SelectedValueChanged?.Invoke(this, e);
                Properties.RaiseSelectedIndexChanged(this);
            };
            combo.DropDown += (s, e) => { if (Properties.RaiseQueryPopUp(this)) combo.DroppedDown = false; };
            combo.DropDownClosed += (s, e) => Properties.RaiseQueryCloseUp(this);
            combo.Validating += (s, e) => OnValidating(e);
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemComboBox();
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        internal ComboBox Combo => combo;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        /// <summary>An index outside the items selects nothing, as in DevExpress (no exception).</summary>
        public int SelectedIndex { get => combo.SelectedIndex; set => combo.SelectedIndex = value >= 0 && value < combo.Items.Count ? value : -1; }
        public object SelectedItem { get => combo.SelectedItem; set => combo.SelectedItem = value; }
        public override string Text { get => combo.Text; set => combo.Text = value ?? ""; }

        private static object ValueOf(object item) => item is ComboBoxItem entry ? entry.Value : item is ImageComboBoxItem image ? image.Value : item;

        protected override void OnEditValueChanged()
        {
            var i = combo.Items.Cast<object>().ToList().FindIndex(item => Equals(ValueOf(item), EditValue));
            combo.SelectedIndex = i;
            if (i < 0) combo.Text = Convert.ToString(EditValue);
        }

        internal override void ApplyProperties()
        {
            // HideTextEditor is treated like DisableTextEditor here, so the chosen entry's text
            // still shows, where DevExpress hides the text box and shows only the buttons.
            combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            combo.Enabled = !Properties.ReadOnly;
        }
    }

    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox check = new CheckBox { Dock = DockStyle.Fill };

        public CheckEdit()
        {
            Size = new Size(75, 19);
            Controls.Add(check);
            check.CheckedChanged += (s, e) =>
            {
                SetValueFromUser(check.Checked);
                CheckedChanged?.Invoke(this, e);
            };
            check.CheckStateChanged += (s, e) => CheckStateChanged?.Invoke(this, e);
            check.Click += (s, e) => OnClick(e);
            base.EditValue = false;
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckEdit();
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked { get => check.Checked; set => check.Checked = value; }
        public CheckState CheckState { get => check.CheckState; set => check.CheckState = value; }
        public override string Text { get => check.Text; set { check.Text = value; Properties.caption = value; ApplyProperties(); } }
        protected override void OnEditValueChanged() => check.Checked = EditValue is bool b && b;

        internal override void ApplyProperties()
        {
            check.Text = Properties.Caption;
            check.Enabled = !Properties.ReadOnly;
            if (Properties.AutoWidth) Width = TextRenderer.MeasureText(check.Text ?? "", Font).Width + 24;
        }
    }

    /// <summary>Option buttons, one per item of Properties.Items; EditValue is the chosen item's value.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };

        public RadioGroup()
        {
            Size = new Size(100, 60);
            Controls.Add(panel);
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemRadioGroup();
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

        public int SelectedIndex
        {
            get => Properties.Items.FindIndex(item => Equals(item.Value, EditValue));
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ApplyProperties();
        }

        protected override void OnEditValueChanged() => ApplyProperties();

        /// <summary>
        /// Buttons are always stacked in one column by the panel; Properties.Columns and
        /// ItemsLayout are ignored in this stub, where DevExpress arranges the items into the given
        /// columns.
        /// </summary>
        internal override void ApplyProperties()
        {
            panel.Controls.Clear();
            foreach (var item in Properties.Items)
            {
                var button = new RadioButton { Text = item.Description, AutoSize = true, Checked = Equals(item.Value, EditValue), Enabled = !Properties.ReadOnly };
                button.CheckedChanged += (s, e) => { if (button.Checked) SetValueFromUser(item.Value); };
                panel.Controls.Add(button);
            }
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        private readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill };

        public ProgressBarControl()
        {
            Size = new Size(100, 18);
            Controls.Add(bar);
            base.EditValue = 0;
        }

        protected override RepositoryItem CreateProperties() => new RepositoryItemProgressBar();
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;

        public event CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>
        /// Read-only in this stub, where DevExpress lets Position be set; here the bar moves only
        /// through EditValue, clamped to Minimum and Maximum.
        /// </summary>
        public int Position => bar.Value;

        protected override void OnEditValueChanged()
        {
            var v = Convert.ToInt32(EditValue ?? 0);
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, v));
            // The title goes into the control's Text, which nothing draws here, so no percentage
            // is seen on the bar, where DevExpress paints it over the progress; StartColor,
            // EndColor and ProgressViewStyle are likewise unused.
            if (Properties.ShowTitle)
            {
                var args = new CustomDisplayTextEventArgs(EditValue, v + "%");
                CustomDisplayText?.Invoke(this, args);
                Text = args.DisplayText;
            }
        }

        internal override void ApplyProperties()
        {
            bar.Maximum = Properties.Maximum;
            bar.Minimum = Properties.Minimum;
            bar.Step = Properties.Step;
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ImageListBoxItem : ListBoxItem
    {
        public ImageListBoxItem() { }
        public ImageListBoxItem(object value, int imageIndex) { Value = value; ImageIndex = imageIndex; }
        public int ImageIndex { get; set; }
    }

    public class ImageListBoxItemCollection : MirroredCollection<ImageListBoxItem> { }

    public class ImageListBoxControl : ListBox, ISupportInitialize
    {
        public ImageListBoxControl() { Items = new ImageListBoxItemCollection { Target = base.Items }; }
        public new ImageListBoxItemCollection Items { get; }
        /// <summary>
        /// The image list and each item's ImageIndex are stored, but the ListBox draws only the
        /// items' text, where DevExpress shows the image beside each item; HotTrackSelectMode is
        /// likewise unused.
        /// </summary>
        public ImageList ImageList { get; set; }
        public int ItemCount => base.Items.Count;
        /// <summary>An index outside the items selects nothing (as the editor does) rather than throwing.</summary>
        public override int SelectedIndex { get => base.SelectedIndex; set => base.SelectedIndex = value >= 0 && value < base.Items.Count ? value : -1; }
        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
            set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
        public SortOrder SortOrder { get => Sorted ? SortOrder.Ascending : SortOrder.None; set => Sorted = value != SortOrder.None; }
        public HotTrackSelectMode HotTrackSelectMode { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class ListBoxItem
    {
        public ListBoxItem() { }
        public ListBoxItem(object value) { Value = value; }
        public object Value { get; set; }
        public override string ToString() => Value?.ToString() ?? string.Empty;
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value, string description = null, CheckState checkState = CheckState.Unchecked)
        { Value = value; Description = description; CheckState = checkState; }
        public object Value { get; set; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public override string ToString() => Description ?? Convert.ToString(Value);
    }

    /// <summary>A list whose changes are copied into the items of the list control that shows it.</summary>
    public class MirroredCollection<T> : Collection<T>
    {
        internal IList Target;
        public void AddRange(T[] items) { foreach (var i in items) Add(i); }
        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Target?.Insert(index, item); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Target?.RemoveAt(index); }
        protected override void ClearItems() { base.ClearItems(); Target?.Clear(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); if (Target != null) Target[index] = item; }
    }

    public class XtraMessageBoxArgs
    {
        public XtraMessageBoxArgs(IWin32Window owner, string text, string caption, DialogResult[] buttons, Icon icon, int defaultButtonIndex)
        {
            Owner = owner; Text = text; Caption = caption; Buttons = buttons; Icon = icon; DefaultButtonIndex = defaultButtonIndex;
        }
        public IWin32Window Owner { get; }
        public string Text { get; }
        public string Caption { get; }
        public DialogResult[] Buttons { get; }
        public Icon Icon { get; }
        public int DefaultButtonIndex { get; }
    }

    /// <summary>Message box form: icon, message and one button per result, laid out before the form loads.</summary>
    public class XtraMessageBoxForm : XtraForm
    {
        private SimpleButton[] buttons = new SimpleButton[0];
        public SimpleButton[] Buttons => buttons;

        public DialogResult ShowMessageBoxDialog(XtraMessageBoxArgs args)
        {
            Text = args.Caption ?? "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = args.Owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
            var left = 12;
            if (args.Icon != null)
            {
                Controls.Add(new PictureBox { Image = args.Icon.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) });
                left = 55;
            }
            var label = new Label { AutoSize = true, MaximumSize = new Size(500, 0), Text = args.Text ?? "", Location = new Point(left, 14) };
            Controls.Add(label);
            var textSize = TextRenderer.MeasureText(label.Text, label.Font, new Size(500, 0), TextFormatFlags.WordBreak);
            var top = Math.Max(50, textSize.Height + 30);
            buttons = args.Buttons.Select((r, i) => new SimpleButton
            {
                DialogResult = r,
                Text = Localizer.Active.GetLocalizedString(StringIdOf(r)),
                AutoSize = true, MinimumSize = new Size(75, 23),
                TabIndex = i
            }).ToArray();
            var buttonsWidth = buttons.Sum(b => b.PreferredSize.Width + 6);
            var width = Math.Max(left + textSize.Width + 20, buttonsWidth + 18);
            var x = width - buttonsWidth - 6;
            foreach (var button in buttons)
            {
                button.Location = new Point(x, top);
                x += button.PreferredSize.Width + 6;
                Controls.Add(button);
            }
            ClientSize = new Size(width, top + 35);
            if (buttons.Length > 0) AcceptButton = buttons[Math.Min(args.DefaultButtonIndex, buttons.Length - 1)];
            if (args.Buttons.Contains(DialogResult.Cancel)) CancelButton = buttons[Array.IndexOf(args.Buttons, DialogResult.Cancel)];
            return ShowDialog(args.Owner);
        }

        private static StringId StringIdOf(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Cancel: return StringId.XtraMessageBoxCancelButtonText;
                case DialogResult.Yes: return StringId.XtraMessageBoxYesButtonText;
                case DialogResult.No: return StringId.XtraMessageBoxNoButtonText;
                case DialogResult.Abort: return StringId.XtraMessageBoxAbortButtonText;
                case DialogResult.Retry: return StringId.XtraMessageBoxRetryButtonText;
                case DialogResult.Ignore: return StringId.XtraMessageBoxIgnoreButtonText;
                default: return StringId.XtraMessageBoxOkButtonText;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Combo, Ellipsis, Delete, OK, Close, DropDown, Search, Clear, Right }


    public enum StringId
    {
        XtraMessageBoxOkButtonText, XtraMessageBoxCancelButtonText, XtraMessageBoxYesButtonText, XtraMessageBoxNoButtonText,
        XtraMessageBoxAbortButtonText, XtraMessageBoxRetryButtonText, XtraMessageBoxIgnoreButtonText, LookUpEditValueIsNull,
        DateEditToday
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>An entry of a combo box: its value, shown as the value's text.</summary>
    public class ComboBoxItem
    {
        public ComboBoxItem(object value) { Value = value; }
        public object Value { get; set; }
        public override string ToString() => Value?.ToString() ?? "";
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public Image Image { get; set; }
        public string ToolTip { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    /// <summary>Items of a combo box editor; changes are mirrored into the owner's drop-down list.</summary>
    public class ComboBoxItemCollection : MirroredCollection<object>
    {
        /// <summary>Adds the item and returns its index.</summary>
        public new int Add(object item) { base.Add(item); return Count - 1; }
    }

    /// <summary>Strings shown by the editors; Active can be replaced by a localizer of the program.</summary>
    public class Localizer : DevExpress.Utils.Localization.XtraLocalizer<StringId>
    {
        private static readonly Dictionary<StringId, string> Defaults = new Dictionary<StringId, string>
        {
            { StringId.XtraMessageBoxOkButtonText, "OK" }, { StringId.XtraMessageBoxCancelButtonText, "Cancel" },
            { StringId.XtraMessageBoxYesButtonText, "Yes" }, { StringId.XtraMessageBoxNoButtonText, "No" },
            { StringId.XtraMessageBoxAbortButtonText, "Abort" }, { StringId.XtraMessageBoxRetryButtonText, "Retry" },
            { StringId.XtraMessageBoxIgnoreButtonText, "Ignore" }, { StringId.LookUpEditValueIsNull, "[EditValue is null]" },
            { StringId.DateEditToday, "Today" }
        };

        public static Localizer Active { get; set; } = new Localizer();
        public static Localizer CreateDefaultLocalizer() => new Localizer();
        public override string Language => "English";
        public override string GetLocalizedString(StringId id) => Defaults.TryGetValue(id, out var s) ? s : id.ToString();
    }
}

namespace DevExpress.XtraEditors
{
    using DevExpress.XtraEditors.Controls;

    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    public interface INavigatorOwner
    {
        void UpdateButtons();
    }

    public interface INavigatableControl
    {
        void AddNavigator(INavigatorOwner owner);
        void RemoveNavigator(INavigatorOwner owner);
        bool IsActionEnabled(NavigatorButtonType type);
        void DoAction(NavigatorButtonType type);
        int RecordCount { get; }
        int Position { get; }
    }

    /// <summary>Keeps the navigators attached to a navigatable control and refreshes their buttons.</summary>
    public class NavigatableControlHelper
    {
        private readonly List<INavigatorOwner> owners = new List<INavigatorOwner>();
        public void AddNavigator(INavigatorOwner owner) { if (!owners.Contains(owner)) owners.Add(owner); }
        public void RemoveNavigator(INavigatorOwner owner) => owners.Remove(owner);
        public void UpdateButtons() { foreach (var o in owners.ToArray()) o.UpdateButtons(); }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Controls;

    /// <summary>Editor settings; each change is applied to the editor that owns them.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        internal BaseEdit OwnerEdit;
        protected void Apply() => OwnerEdit?.ApplyProperties();

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get => readOnly; set { readOnly = value; Apply(); } }
        public AppearanceObject Appearance => appearance ??= new AppearanceObject(OwnerEdit);
        private AppearanceObject appearance;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public BorderStyles BorderStyle { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// AllowFocused, AutoHeight and BorderStyle are only stored here; an editor with
        /// AllowFocused false still takes focus, where DevExpress keeps it from being focused.
        /// </summary>
        public bool AllowFocused { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }

        private BaseEdit inplaceEditor;
        /// <summary>The editor that a grid shows over a cell of a column with these settings (made once), or null where it shows none.</summary>
        internal BaseEdit InplaceEditor => inplaceEditor ??= CreateEditor();
        internal virtual BaseEdit CreateEditor() => null;
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public Image ContextImage { get; set; }
        /// <summary>
        /// NullText and ShowNullValuePromptWhenFocused are only stored here; an empty editor shows
        /// nothing, where DevExpress shows the null text as a prompt.
        /// </summary>
        public bool ShowNullValuePromptWhenFocused { get; set; }
        public string NullText { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();
    }

    /// <summary>The input mask of a text editor (a .NET format string such as "n0").</summary>
    public class MaskProperties
    {
        /// <summary>
        /// The mask settings are only stored in this stub: typing is neither limited nor formatted
        /// by them, and EditValue stays the typed string, where DevExpress applies the mask to
        /// input and, with UseMaskAsDisplayFormat, to display.
        /// </summary>
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public DevExpress.XtraEditors.Mask.MaskType MaskType { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        /// <summary>
        /// ShowMenu, ZoomAccelerationFactor, NullText and ShowCameraMenuItem are only stored; the
        /// picture box has no context menu or zoom, where DevExpress offers a menu to load, save
        /// and clear the image.
        /// </summary>
        public bool ShowMenu { get; set; } = true;
        public double ZoomAccelerationFactor { get; set; } = 1;
        public string NullText { get; set; }
        public DevExpress.XtraEditors.Controls.CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;
        private bool wordWrap = true;
        public ScrollBars ScrollBars { get => scrollBars; set { scrollBars = value; Apply(); } }
        public bool WordWrap { get => wordWrap; set { wordWrap = value; Apply(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;
        /// <summary>
        /// No buttons are drawn next to the text in this stub, and Click is never raised, so
        /// ButtonClick fires only through RaiseButtonClick, where DevExpress shows each button and
        /// raises the event on a click; TextEditStyle is applied only by ComboBoxEdit, so a
        /// ButtonEdit stays typeable.
        /// </summary>
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; Apply(); } }

        /// <summary>Raised when one of the Buttons is clicked (in a grid cell, by the grid that shows the editor).</summary>
        public event ButtonPressedEventHandler ButtonClick;
        public event EventHandler Click;
        public void RaiseButtonClick(EditorButton button) => ButtonClick?.Invoke(OwnerEdit ?? (object)this, new ButtonPressedEventArgs(button));
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public event EventHandler SelectedIndexChanged;
        public event CancelEventHandler QueryCloseUp;
        public event CancelEventHandler QueryPopUp;
        private ComboBoxItemCollection items;
        public ComboBoxItemCollection Items => items ??= new ComboBoxItemCollection { Target = (OwnerEdit as ComboBoxEdit)?.Combo.Items };
        internal override BaseEdit CreateEditor() => new ComboBoxEdit(this);

        /// <summary>The editor's events, raised by the editor (sender) that shows the entries.</summary>
        internal void RaiseSelectedIndexChanged(ComboBoxEdit editor) => SelectedIndexChanged?.Invoke(editor, EventArgs.Empty);
        internal void RaiseQueryCloseUp(ComboBoxEdit editor) => QueryCloseUp?.Invoke(editor, new CancelEventArgs());
        /// <summary>True when a handler cancels the drop-down.</summary>
        internal bool RaiseQueryPopUp(ComboBoxEdit editor)
        {
            var args = new CancelEventArgs();
            QueryPopUp?.Invoke(editor, args);
            return args.Cancel;
        }
    }

    /// <summary>
    /// Lists no fonts of its own here: the entries are only those added to Items, where DevExpress
    /// fills the list with the installed fonts.
    /// </summary>
    public class RepositoryItemFontEdit : RepositoryItemComboBox { }

    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        private PopupContainerControl popupControl;
        public PopupContainerControl PopupControl { get => popupControl; set { popupControl = value; if (value != null) value.OwnerEdit = OwnerEdit as PopupContainerEdit; } }
        public event System.ComponentModel.CancelEventHandler QueryPopUp;
        public event DevExpress.XtraEditors.Controls.QueryResultValueEventHandler QueryResultValue;

        internal object RaiseQueryResultValue(object editor, object value)
        {
            var args = new DevExpress.XtraEditors.Controls.QueryResultValueEventArgs(value);
            QueryResultValue?.Invoke(editor, args);
            return args.Value;
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public int Columns { get; set; }
        public List<RadioGroupItem> Items { get; } = new RadioGroupItemCollection();
        public DevExpress.XtraEditors.RadioGroupItemsLayout ItemsLayout { get; set; }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem> { }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        internal string caption = "";
        private bool autoWidth;
        public string Caption { get => caption; set { caption = value; Apply(); } }
        public bool AutoWidth { get => autoWidth; set { autoWidth = value; Apply(); } }
        /// <summary>
        /// Not passed to the check box, so a click never gives the grayed state, where DevExpress
        /// cycles through three states when AllowGrayed is set.
        /// </summary>
        public bool AllowGrayed { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int minimum, maximum = 100, step = 10;
        public int Minimum { get => minimum; set { minimum = value; Apply(); } }
        public int Maximum { get => maximum; set { maximum = value; Apply(); } }
        public int Step { get => step; set { step = value; Apply(); } }
        public bool ShowTitle { get; set; }
        public System.Drawing.Color StartColor { get; set; }
        public System.Drawing.Color EndColor { get; set; }
        public DevExpress.XtraEditors.Controls.ProgressViewStyle ProgressViewStyle { get; set; }
        public System.Windows.Forms.Padding ProgressPadding { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ProgressViewStyle { Solid, Broken }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical }

    /// <summary>Shows an error icon and text beside a control, handing on to the Windows Forms ErrorProvider.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        private readonly ErrorProvider provider = new ErrorProvider();

        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container?.Add(this); }

        public ContainerControl ContainerControl { get => provider.ContainerControl; set => provider.ContainerControl = value; }

        public void SetError(Control control, string text) => SetError(control, text, ErrorType.Default);
        /// <summary>
        /// Every error type other than None shows the same Windows Forms icon here, where
        /// DevExpress shows a distinct icon for information, warning and critical errors.
        /// </summary>
        public void SetError(Control control, string text, ErrorType errorType)
        {
            provider.SetError(control, errorType == ErrorType.None ? "" : text ?? "");
        }

        public void ClearErrors() => provider.Clear();

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Base rule: a value is valid when it is not empty.</summary>
    public class ValidationRule
    {
        public virtual bool Validate(Control control, object value) => value != null && Convert.ToString(value).Length > 0;
    }
}

namespace DevExpress.XtraEditors
{
    public enum RadioGroupItemsLayout { Default, Column, Flow }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, DateTime, DateTimeAdvancingCaret, RegEx, Regular, Simple, Custom }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>What a checked combo box's EditValue holds: the checked values joined as text, or as a list.</summary>
    public enum EditValueTypeCollection { CSV, List }
}
