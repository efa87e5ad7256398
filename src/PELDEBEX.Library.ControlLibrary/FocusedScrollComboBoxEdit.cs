using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELDEBEX.Library.ControlLibrary
{
    /// <summary>
    /// A combo box that changes its selection with the mouse wheel only while it has the focus; otherwise the wheel
    /// scrolls the panel that holds it.
    /// </summary>
    public class FocusedScrollComboBoxEdit : ComboBoxEdit
    {
        public FocusedScrollComboBoxEdit()
        {
            combo.MouseWheel += (sender, e) =>
            {
                if (combo.Focused) return;
                if (e is HandledMouseEventArgs handled) handled.Handled = true;
                ScrollHelper.ScrollParent(this, e.Delta);
            };
        }
    }
}
