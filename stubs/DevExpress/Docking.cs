// Stand-in for DevExpress.XtraBars.Docking and the XtraEditors splitter (DevExpress WinForms, not served by any
// registry): a dock panel is a System.Windows.Forms panel docked to its side with its caption drawn on top; panels
// docked "Fill" inside another dock panel are stacked in it one below the other.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility { Visible, Hidden, AutoHide }

    /// <summary>
    /// These options are only stored and change nothing in this stub; in DevExpress they choose the
    /// caption buttons and where a panel may dock or float.
    /// </summary>
    public class DockPanelOptions
    {
        public bool AllowDockBottom { get; set; } = true;
        public bool AllowDockLeft { get; set; } = true;
        public bool AllowDockRight { get; set; } = true;
        public bool AllowDockTop { get; set; } = true;
        public bool AllowFloating { get; set; } = true;
        public bool FloatOnDblClick { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
    }

    public class ControlContainer : Panel { }

    public class DockPanel : Panel
    {
        private DockingStyle dock = DockingStyle.Float;

        public DockPanel()
        {
            Padding = new Padding(0, 20, 0, 0);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();

        public new DockingStyle Dock
        {
            get => dock;
            set
            {
                dock = value;
                base.Dock = value == DockingStyle.Left ? DockStyle.Left : value == DockingStyle.Right ? DockStyle.Right
                    : value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom
                    : value == DockingStyle.Fill ? DockStyle.Top : DockStyle.None;
            }
        }

        public DockVisibility Visibility
        {
            // AutoHide leaves the panel shown and reads back as Visible; DevExpress collapses an
            // auto-hidden panel to a tab on its container's edge.
            get => Visible ? DockVisibility.Visible : DockVisibility.Hidden;
            set => Visible = value != DockVisibility.Hidden;
        }

        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(SystemBrushes.Control, 0, 0, Width, 19);
            e.Graphics.DrawString(Text, Font, SystemBrushes.ControlText, 3, 3);
        }
    }

    public class DockPanelCollection : List<DockPanel> { }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }
        public ContainerControl Form { get; set; }
        public DockPanelCollection RootPanels { get; } = new DockPanelCollection();
        public List<string> TopZIndexControls { get; } = new List<string>();
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraEditors
{
    public class SplitterControl : System.Windows.Forms.Splitter { }
}
