// Stand-in for DevExpress.XtraBars (DevExpress WinForms, not served by any registry): a BarManager shows its top bars
// in one System.Windows.Forms ToolStrip in the top dock control, one button per linked item; a click raises ItemClick.
// A sub-item drops down its linked items, and a button with a DropDownControl drops down that control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
    }

    public class BarItem : Component
    {
        private bool enabled = true;
        private string caption = "";
        /// <summary>The item's buttons and menu entries now shown, each kept in step with the item's settings.</summary>
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();
        internal BarItems Owner;

        public string Name { get; set; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public string Caption { get => caption; set { caption = value; views.ForEach(v => v.Text = value); } }
        public bool Enabled { get => enabled; set { enabled = value; views.ForEach(v => v.Enabled = value); } }
        public int ImageIndex { get; set; } = -1;
        public string Hint { get; set; }
        public Guid CategoryGuid { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        private BarItemVisibility visibility;
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; views.ForEach(v => v.Visible = value != BarItemVisibility.Never); } }

        public event ItemClickEventHandler ItemClick;
        protected internal virtual void OnClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));

        /// <summary>A view of the item on a tool strip or in a menu, showing the item's settings.</summary>
        internal ToolStripItem CreateView(bool inMenu)
        {
            var view = NewView(inMenu);
            view.Text = caption;
            view.Image = ImageOptions.Image;
            view.Enabled = enabled;
            view.Visible = visibility != BarItemVisibility.Never;
            view.ToolTipText = Hint;
            views.Add(view);
            ShowChecked();
            view.Disposed += (s, e) => views.Remove(view);
            return view;
        }

        /// <summary>Whether the views show a tick (a menu entry) or are pressed (a button).</summary>
        internal virtual bool Ticked => false;

        /// <summary>Shows Ticked on the views, when made and after each change.</summary>
        internal void ShowChecked() => views.ForEach(v => { if (v is ToolStripMenuItem entry) entry.Checked = Ticked; else if (v is ToolStripButton button) button.Checked = Ticked; });

        /// <summary>A button, or a menu entry, whose click raises ItemClick.</summary>
        internal virtual ToolStripItem NewView(bool inMenu)
        {
            var view = inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripButton();
            view.Click += (s, e) => OnClick();
            return view;
        }

        /// <summary>Shows the links' items in place of the views held before (which are disposed); a link that begins a group has a separator before it.</summary>
        internal static void ShowLinks(ToolStripItemCollection items, IEnumerable<LinkPersistInfo> links, bool inMenu)
        {
            var old = items.Cast<ToolStripItem>().ToList();
            items.Clear();
            old.ForEach(i => i.Dispose());
            foreach (var link in links)
            {
                if (link.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.Add(link.Item.CreateView(inMenu));
            }
        }
    }

    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarLinkUserDefines { None, Caption, Glyph, PaintStyle, Width }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemLinkAlignment { Default, Left, Right }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }

    public class BarManagerCategory
    {
        public BarManagerCategory(string name, Guid guid) { Name = name; Guid = guid; }
        public string Name { get; }
        public Guid Guid { get; }
    }

    public class BarButtonItem : BarItem
    {
        /// <summary>A check-style button stays down once clicked, until clicked again.</summary>
        public bool Down { get => down; set { down = value; ShowChecked(); } }
        private bool down;
        internal override bool Ticked => Down;
        public BarButtonStyle ButtonStyle { get; set; }
        public Control DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        protected internal override void OnClick() { if (ButtonStyle == BarButtonStyle.Check) Down = !Down; base.OnClick(); }

        /// <summary>With a DropDownControl, a button that drops the control down; it goes back, hidden, to its own parent once the drop-down closes.</summary>
        internal override ToolStripItem NewView(bool inMenu)
        {
            if (DropDownControl == null) return base.NewView(inMenu);
            var view = new ToolStripDropDownButton { DropDown = new ToolStripDropDown { Padding = Padding.Empty } };
            Control home = null;
            view.DropDownOpening += (s, e) =>
            {
                home = DropDownControl.Parent;
                DropDownControl.Visible = true;
                view.DropDownItems.Add(new ToolStripControlHost(DropDownControl) { AutoSize = false, Size = DropDownControl.Size, Padding = Padding.Empty });
            };
            view.DropDownClosed += (s, e) =>
            {
                view.DropDownItems.Clear();
                DropDownControl.Visible = false;
                home?.Controls.Add(DropDownControl);
            };
            return view;
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;
        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                ShowChecked();
                // Checking an item of a group unchecks the others of its group in the same manager.
                if (value && GroupIndex != 0 && Owner != null)
                    foreach (var other in Owner.OfType<BarCheckItem>().Where(i => i != this && i.GroupIndex == GroupIndex)) other.Checked = false;
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }
        public bool BindableChecked { get => Checked; set => Checked = value; }
        public int GroupIndex { get; set; }
        public event ItemClickEventHandler CheckedChanged;
        internal override bool Ticked => Checked;
        protected internal override void OnClick() { Checked = GroupIndex != 0 || !Checked; base.OnClick(); }
    }

    public class BarStaticItem : BarItem { }

    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public LinksInfo ItemLinks => LinksPersistInfo;
        public BarItemLinkAlignment Alignment { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();

        /// <summary>A button, or a menu entry, that drops down the linked items, made anew as it opens (links may be added later); opening raises ItemClick.</summary>
        internal override ToolStripItem NewView(bool inMenu)
        {
            var view = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
            ShowLinks(view.DropDownItems, LinksPersistInfo, true);
            view.DropDownOpening += (s, e) => { ShowLinks(view.DropDownItems, LinksPersistInfo, true); OnClick(); };
            return view;
        }
    }

    public class BarEditItem : BarItem
    {
        public RepositoryItem Edit { get; set; }
        public object EditValue { get; set; }
        public int EditWidth { get; set; }
        public bool AutoFillWidth { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item) { PaintStyle = paintStyle; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, object glyph, BarItemPaintStyle paintStyle)
            : this(item, beginGroup) { PaintStyle = paintStyle; }
        public BarItemPaintStyle PaintStyle { get; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] items) => base.AddRange(items);
        public void Add(BarItem item) => Add(new LinkPersistInfo(item));
    }

    public class BarOptions
    {
        public bool UseWholeRow { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool RotateWhenVertical { get; set; } = true;
    }

    public class Bar
    {
        public Bar() { }
        public Bar(BarManager manager) { manager.Bars.Add(this); }
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public bool Visible { get; set; } = true;
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarOptions OptionsBar { get; } = new BarOptions();
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public System.Drawing.Point FloatLocation { get; set; }
    }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }

        /// <summary>The top dock shows its manager's top bars once, when it is first shown: the panels set their bars' links
        /// in their constructors, after each class's InitializeComponent has ended the manager's initialisation.</summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Dock != DockStyle.Top || Manager == null) return;
            var strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.Flow };
            BarItem.ShowLinks(strip.Items, Manager.Bars.Where(b => b.DockStyle == BarDockStyle.Top && b.Visible)
                .SelectMany(b => b.LinksPersistInfo.Select((link, i) => i == 0 ? new LinkPersistInfo(link.Item, true) : link)), false);
            Controls.Add(strip);
            AutoSize = true;
        }

        /// <summary>The strip's size at the proposed width: the auto-sized top dock takes the height of the rows that the strip
        /// wraps into at each layout of its parent (set once, the height hid the rows that a narrower width added).</summary>
        public override Size GetPreferredSize(Size proposedSize) => Controls.OfType<ToolStrip>().FirstOrDefault()?.GetPreferredSize(proposedSize) ?? base.GetPreferredSize(proposedSize);
    }

    public class BarItems : List<BarItem>
    {
        public void AddRange(BarItem[] items)
        {
            base.AddRange(items);
            foreach (var item in items) item.Owner = this;
        }
    }

    public class Bars : List<Bar>
    {
        public void AddRange(Bar[] bars) => base.AddRange(bars);
    }

    public class BarDockControls : List<BarDockControl> { }

    /// <summary>Holds the bars and items; when the form's layout ends, each docked bar is shown in its dock control.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private Control form;
        public BarManager() { }
        public BarManager(IContainer container) { container.Add(this); }

        public Bars Bars { get; } = new Bars();
        public BarItems Items { get; } = new BarItems();
        public BarDockControls DockControls { get; } = new BarDockControls();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public int MaxItemId { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public List<BarManagerCategory> Categories { get; } = new List<BarManagerCategory>();
        public bool AllowCustomization { get; set; } = true;
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        public void BeginUpdate() { }
        public void EndUpdate() { }

        /// <summary>Shows the popup menu when the control is right-clicked.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu) =>
            control.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) menu.ShowPopup(control.PointToScreen(e.Location)); };
        public object Images { get; set; }

        public Control Form
        {
            get => form;
            set { form = value; }
        }

        public void BeginInit() { }

        /// <summary>Joins the dock controls to the manager; the top one shows the bars when it is first shown.</summary>
        public void EndInit()
        {
            foreach (var dock in DockControls) dock.Manager = this;
        }

        public Font DockWindowTabFont { get; set; }
    }
}

namespace DevExpress.XtraBars.Alerter
{
    public delegate void AlertClickEventHandler(object sender, AlertClickEventArgs e);

    public class AlertClickEventArgs : EventArgs
    {
        public AlertClickEventArgs(Form alertForm) { AlertForm = alertForm; }
        public Form AlertForm { get; }
    }

    public class AlertInfo
    {
        public AlertInfo(string caption, string text, string hotTrackedText, Image image)
        {
            Caption = caption; Text = text; HotTrackedText = hotTrackedText; Image = image;
        }
        public string Caption { get; }
        public string Text { get; }
        public string HotTrackedText { get; }
        public Image Image { get; }
    }

    /// <summary>Shows a small borderless window at the bottom right of the screen; clicking it raises AlertClick.</summary>
    public class AlertControl : Component
    {
        public bool AllowHotTrack { get; set; } = true;
        public event AlertClickEventHandler AlertClick;

        public void Show(Form owner, string caption, string text, Image image) => Show(owner, new AlertInfo(caption, text, null, image));

        public void Show(Form owner, AlertInfo info)
        {
            var form = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow, ShowInTaskbar = false, TopMost = true,
                Text = info.Caption ?? "", Size = new Size(300, 100), StartPosition = FormStartPosition.Manual
            };
            var area = Screen.PrimaryScreen.WorkingArea;
            form.Location = new Point(area.Right - form.Width - 8, area.Bottom - form.Height - 8);
            if (info.Image != null) form.Controls.Add(new PictureBox { Image = info.Image, Location = new Point(8, 8), Size = new Size(32, 32) });
            var label = new Label { Text = info.Text ?? "", Location = new Point(48, 8), Size = new Size(240, 50) };
            form.Controls.Add(label);
            EventHandler click = (s, e) => AlertClick?.Invoke(this, new AlertClickEventArgs(form));
            form.Click += click;
            label.Click += click;
            form.Show(owner);
        }
    }
}
