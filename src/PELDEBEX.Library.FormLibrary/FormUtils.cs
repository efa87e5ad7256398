/*
 * Translates WinForms message box enums into what a custom message box needs: the ordered dialog
 * results for a button layout, and the system icon for an icon kind. Both methods are stateless
 * lookups.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELDEBEX.Library.FormLibrary
{
    public static class FormUtils
    {
        #region 显示信息框

        /// <summary>
        /// Results come back in the listed order, so YesNoCancel gives Yes, No, Cancel. Any value
        /// not matched below yields an empty array, never null, so callers can iterate the result
        /// without a check.
        /// </summary>
        public static DialogResult[] SwitchButtons(MessageBoxButtons buttons)
        {
            DialogResult[] results = Array.Empty<DialogResult>();
            if (buttons == MessageBoxButtons.AbortRetryIgnore)
            {
                results = new DialogResult[] {
                    DialogResult.Abort,
                    DialogResult.Retry,
                    DialogResult.Ignore
                };
            }
            else if (buttons == MessageBoxButtons.OK)
            {
                results = new DialogResult[] {
                    DialogResult.OK
                };
            }
            else if (buttons == MessageBoxButtons.OKCancel)
            {
                results = new DialogResult[] {
                    DialogResult.OK,
                    DialogResult.Cancel
                };
            }
            else if (buttons == MessageBoxButtons.RetryCancel)
            {
                results = new DialogResult[] {
                    DialogResult.Retry,
                    DialogResult.Cancel
                };
            }
            else if (buttons == MessageBoxButtons.YesNo)
            {
                results = new DialogResult[] {
                    DialogResult.Yes,
                    DialogResult.No
                };
            }
            else if (buttons == MessageBoxButtons.YesNoCancel)
            {
                results = new DialogResult[] {
                    DialogResult.Yes,
                    DialogResult.No,
                    DialogResult.Cancel
                };
            }
            return results;
        }

        /// <summary>
        /// The enum gives Error and Stop the same value as Hand, Information the same as Asterisk,
        /// and Warning the same as Exclamation. Those names therefore match here too, and Error
        /// yields SystemIcons.Hand. None, or any other value, returns null, so callers must handle
        /// a missing icon.
        /// </summary>
        public static Icon? SwitchIcons(MessageBoxIcon icon)
        {
            Icon? icon2 = null;
            if (icon == MessageBoxIcon.Asterisk)
            {
                icon2 = SystemIcons.Asterisk;
            }
            else if (icon == MessageBoxIcon.Exclamation)
            {
                icon2 = SystemIcons.Warning;
            }
            else if (icon == MessageBoxIcon.Hand)
            {
                icon2 = SystemIcons.Hand;
            }
            else if (icon == MessageBoxIcon.Question)
            {
                icon2 = SystemIcons.Question;
            }
            return icon2;
        }

        #endregion //显示信息框
    }
}
