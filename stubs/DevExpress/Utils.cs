// Stand-in for DevExpress.Utils / DevExpress.LookAndFeel / DevExpress.Skins (DevExpress WinForms, not served by any registry):
// appearance, format and look-and-feel settings kept as plain values and applied to the System.Windows.Forms control that owns them.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        /// <summary>
        /// FormatType is ignored here, and a non-empty FormatString goes straight to the value's
        /// IFormattable.ToString with the current culture; DevExpress applies the format string
        /// only for the chosen FormatType.
        /// </summary>
        public string GetDisplayText(object value) =>
            value is IFormattable f && FormatString.Length > 0 ? f.ToString(FormatString, null) : Convert.ToString(value);
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    /// <summary>Font and colours of a control; a value set here is applied to the owner control at once.</summary>
    public class AppearanceObject
    {
        private Font font;
        private Color backColor = Color.Empty, foreColor = Color.Empty;
        internal Control Owner;

        public AppearanceObject() { }
        internal AppearanceObject(Control owner) { Owner = owner; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public static Font DefaultFont => Control.DefaultFont;

        public Font Font
        {
            get => font ?? Owner?.Font ?? Control.DefaultFont;
            set { font = value; if (Owner != null && value != null) Owner.Font = value; }
        }

        public Color BackColor
        {
            get => backColor;
            set
            {
                backColor = value;
                // DevExpress paints a transparent background itself; a control that cannot take one keeps its own.
                if (Owner != null && !value.IsEmpty && (value.A == 255 || Owner is ContainerControl || Owner is Label || Owner is ButtonBase))
                    Owner.BackColor = value;
            }
        }

        public Color ForeColor
        {
            get => foreColor;
            set { foreColor = value; if (Owner != null && !value.IsEmpty) Owner.ForeColor = value; }
        }

        /// <summary>
        /// The cache argument is ignored and a new brush is made on each call, where DevExpress
        /// takes its brushes from the GraphicsCache.
        /// </summary>
        public Brush GetBackBrush(GraphicsCache cache) => new SolidBrush(backColor.IsEmpty ? SystemColors.Window : backColor);
        public Brush GetForeBrush(GraphicsCache cache) => new SolidBrush(foreColor.IsEmpty ? SystemColors.WindowText : foreColor);
        /// <summary>
        /// TextOptions are not applied: the stub returns a default StringFormat, unlike DevExpress,
        /// which builds it from the alignment and wrapping settings.
        /// </summary>
        public StringFormat GetStringFormat() => new StringFormat();
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e) =>
            e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; }
    }
}

namespace DevExpress.Utils.Localization
{
    /// <summary>Returns the localized string of an id; the default localizer returns the id's name.</summary>
    public abstract class XtraLocalizer<T> where T : struct
    {
        public abstract string Language { get; }
        public virtual string GetLocalizedString(T id) => id.ToString();
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public string SkinName { get; set; }
    }
}
