using System;
using System.Windows.Forms;

namespace PELDEBEX.Library.WindowsAPI
{
    /// <summary>Window helpers of the client, done through Windows Forms so that they also work where user32 is absent.</summary>
    public class WindowsAPI
    {
        public static void BringWindowToTop(IntPtr handle)
        {
            if (Control.FromHandle(handle) is Form form)
            {
                form.BringToFront();
                form.Activate();
            }
        }

        public static void moveToFront(IntPtr handle)
        {
            if (Control.FromHandle(handle) is Form form && form.WindowState == FormWindowState.Minimized)
            {
                form.WindowState = FormWindowState.Normal;
            }
            BringWindowToTop(handle);
        }
    }
}
