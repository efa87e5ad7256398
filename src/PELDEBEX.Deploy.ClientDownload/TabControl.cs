/*
 * Tab control that can hide its tab strip. When HideTabs is on, Multiline is forced on and the
 * page area covers the whole control. Otherwise DisplayRectangle removes the tab rows from the
 * side given by Alignment.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PELDEBEX.Deploy.ClientDownload
{
  [ToolboxBitmap(typeof (System.Windows.Forms.TabControl))]
  public class TabControl : System.Windows.Forms.TabControl
  {
    private bool hideTabs;

    [DefaultValue(false)]
    [RefreshProperties(RefreshProperties.All)]
    public bool HideTabs
    {
      get => this.hideTabs;
      set
      {
        if (this.hideTabs == value)
          return;
        this.hideTabs = value;
        if (value)
          this.Multiline = true;
        // Reapplies the control's styles so the change takes effect at once.
        this.UpdateStyles();
      }
    }

    [RefreshProperties(RefreshProperties.All)]
    public bool Multiline
    {
      // Always reports true while tabs are hidden, whatever value was last set.
      get => this.HideTabs || base.Multiline;
      set
      {
        if (this.HideTabs)
          base.Multiline = true;
        else
          base.Multiline = value;
      }
    }

    public override Rectangle DisplayRectangle
    {
      get
      {
        if (this.HideTabs)
          return new Rectangle(0, 0, this.Width, this.Height);
        // Left and Right come after Bottom in TabAlignment, so side tabs use ItemSize.Width as
        // their row thickness.
        int rowHeight = this.Alignment > TabAlignment.Bottom ? this.ItemSize.Width : this.ItemSize.Height;
        // Thickness of the tab strip, e.g. with 2 rows of height 20 it is 5+40=45 for Normal tabs
        // and (3+20)*2=46 for buttons or flat buttons.
        int y = this.Appearance != TabAppearance.Normal ? (3 + rowHeight) * this.RowCount : 5 + rowHeight * this.RowCount;
        switch (this.Alignment)
        {
          case TabAlignment.Bottom:
            return new Rectangle(4, 4, this.Width - 8, this.Height - y - 4);
          case TabAlignment.Left:
            // Left tabs move the page's left edge past the strip, and each other side keeps a
            // 4-pixel margin.
            return new Rectangle(y, 4, this.Width - y - 4, this.Height - 8);
          case TabAlignment.Right:
            return new Rectangle(4, 4, this.Width - y - 4, this.Height - 8);
          default:
            return new Rectangle(4, y, this.Width - 8, this.Height - y - 4);
        }
      }
    }
  }
}
