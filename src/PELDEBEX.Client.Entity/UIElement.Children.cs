/*
 * Makes a UIElement raise its modified notification when any editor inside it changes. The
 * constructor watches the element's own added and removed controls, and ChildAttach and
 * ChildDetach walk a control tree to hook or unhook each editor's value change and each
 * container's add and remove events.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELDEBEX.Client.Entity
{
    public partial class UIElement<T>
    {
        public UIElement()
        {
            ControlAdded += UIElement_ControlAdded;
            ControlRemoved += UIElement_ControlRemoved;
        }

        /// <summary>
        /// Follows the editors inside a control (and the rows added to it later), so that a change in any of them
        /// raises Modified.
        /// </summary>
        private void ChildAttach(Control control)
        {
            // Unhooking first means attaching the same control twice still leaves a single
            // subscription on each editor and container.
            ChildDetach(control);
            // An editor ends the walk, so the controls inside an editor are never visited.
            if (control is BaseEdit edit)
            {
                edit.EditValueChanged += OnFormModified;
                return;
            }
            // The element itself is skipped because its constructor already subscribes these two
            // events, and a second subscription would run each handler twice.
            if (control != this)
            {
                control.ControlAdded += UIElement_ControlAdded;
                control.ControlRemoved += UIElement_ControlRemoved;
            }
            foreach (Control child in control.Controls) ChildAttach(child);
        }

        private void ChildDetach(Control control)
        {
            if (control is BaseEdit edit)
            {
                edit.EditValueChanged -= OnFormModified;
                return;
            }
            if (control != this)
            {
                control.ControlAdded -= UIElement_ControlAdded;
                control.ControlRemoved -= UIElement_ControlRemoved;
            }
            foreach (Control child in control.Controls) ChildDetach(child);
        }
    }
}
