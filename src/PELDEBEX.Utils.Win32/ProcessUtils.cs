using System;
using System.Diagnostics;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Win32
{
    /// <summary>
    /// Looks for a window of a child process started by this process.
    /// </summary>
    public static class ProcessUtils
    {
        /// <summary>
        /// Gets Current Process Handle if a child process with the given name has a main window title equal to the caption
        /// </summary>
        /// <param name="childProcessName">Child Process Name</param>
        /// <param name="caption">Child Process Window Title</param>
        /// <returns>Process handle or IntPtr.Zero</returns>
        public static IntPtr GetWindowsHandle(string childProcessName, string caption)
        {
            var childProcess = Process.GetCurrentProcess();

            var processes = Process.GetProcessesByName(childProcessName);
            foreach (var process in processes)
            {
                // Each candidate is resolved through performance counters, which is slow and
                // throws if a parent has already exited.
                try
                {
                    var parentProcess = process.Parent();
                    if (childProcess.Id == parentProcess.Id &&
                        process.MainWindowTitle.EqualsInvariant(caption))
                    {
                        // Returns the current process's handle, not the child's window handle.
                        return childProcess.Handle;
                    }
                }
                catch (Exception)
                {
                    continue;
                }
            }

            return IntPtr.Zero;
        }
    }
}
