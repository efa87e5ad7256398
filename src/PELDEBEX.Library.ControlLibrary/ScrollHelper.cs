/*
 * Turns mouse-wheel motion over a panel's content into vertical scrolling of that panel. An
 * instance hooks the wheel event of every descendant of its container and scrolls that container.
 * The static ScrollParent instead climbs from a given control to its nearest auto-scrolling
 * ancestor. Both paths end in Scroll.
 */
using System.Windows.Forms;

namespace PELDEBEX.Library.ControlLibrary
{
    /// <summary>Lets the mouse wheel scroll a scrollable panel wherever the pointer is over its content.</summary>
    public class ScrollHelper
    {
        private readonly ScrollableControl container;

        public ScrollHelper(ScrollableControl container)
        {
            this.container = container;
        }

        public void EnableScrollOnMouseWheel()
        {
            Attach(container);
            container.ControlAdded += (sender, e) => Attach(e.Control);
        }

        private void Attach(Control control)
        {
            foreach (Control child in control.Controls)
            {
                child.MouseWheel += OnMouseWheel;
                Attach(child);
            }
        }

        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            // A focused combo box keeps the wheel for changing its selection, so the container
            // does not move under it.
            if (sender is Control control && control.Focused && control is ComboBox) return;
            Scroll(container, e.Delta);
        }

        /// <summary>Scrolls the nearest scrollable parent of the control by one wheel step.</summary>
        internal static void ScrollParent(Control control, int delta)
        {
            var parent = control.Parent;
            while (parent != null && !(parent is ScrollableControl scrollable && scrollable.AutoScroll)) parent = parent.Parent;
            if (parent != null) Scroll((ScrollableControl)parent, delta);
        }

        private static void Scroll(ScrollableControl scrollable, int delta)
        {
            // AutoScrollPosition reads back negated, hence the sign flip. With delta 120 and three
            // wheel lines, y moves 24 pixels toward the top, and Max stops it at 0.
            var y = -scrollable.AutoScrollPosition.Y - delta / 120 * SystemInformation.MouseWheelScrollLines * 8;
            scrollable.AutoScrollPosition = new System.Drawing.Point(-scrollable.AutoScrollPosition.X, System.Math.Max(0, y));
        }
    }
}
