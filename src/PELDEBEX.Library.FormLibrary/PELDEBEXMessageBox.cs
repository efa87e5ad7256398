/*
 * Offers MessageBox-style Show overloads that all funnel into one owner-taking overload, which
 * shows the dialog through FrmMessageBox.Show and returns its DialogResult.
 */
using System.Windows.Forms;

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>The client's message box: the Show overloads of MessageBox, shown with FrmMessageBox.</summary>
    public static class PELDEBEXMessageBox
    {
        /// <summary>
        /// Overloads without an owner pass null as the owner, and this one also passes an empty
        /// caption.
        /// </summary>
        public static DialogResult Show(string text) => Show(null, text, string.Empty);
        public static DialogResult Show(string text, string caption) => Show(null, text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => Show(null, text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => Show(null, text, caption, buttons, icon);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) =>
            Show(null, text, caption, buttons, icon, defaultButton);

        /// <summary>
        /// Calls FrmMessageBox.Show with a fixed 0 argument, discards its out value and returns
        /// only the DialogResult.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK,
            MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1) =>
            FrmMessageBox.Show(owner, text, caption, buttons, icon, 0, out _);
    }
}
