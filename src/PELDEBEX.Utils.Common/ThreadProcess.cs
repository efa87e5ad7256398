/*
 * Starts and stops external processes. LaunchShell opens a path through the shell and returns the
 * Process to the caller. RunProcess blocks until the program exits or a timeout passes, and
 * KillProcess escalates from a close request to a kill.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace PELDEBEX.Utils.Common
{
    /// <summary>
    /// Threading Process
    /// </summary>
    public static class ThreadProcess
    {
        public static Process LaunchShell(string path)
        {
            var process = new Process
            {
                StartInfo = new ProcessStartInfo(path)
                {
                    UseShellExecute = true,
                },
            };

            // Start returns false when no new process was started, so callers must handle null. A
            // non-null Process is the caller's to dispose.
            if (!process.Start()) { return null; }
            return process;
        }

        public static void KillProcess(Process[] processes)
        {
            foreach (var process in processes)
            {
                try
                {
                    if (!process.HasExited)
                    {
                        // A windowed process gets 30 seconds after CloseMainWindow before it is
                        // killed. Either kill path waits 10 seconds and throws if the process is
                        // still running, which skips any later array entries.
                        if (process.MainWindowHandle != IntPtr.Zero)
                        {
                            process.CloseMainWindow();
                            if (!process.WaitForExit(30000))
                            {
                                process.Kill();
                                if (!process.WaitForExit(10000))
                                {
                                    throw new ApplicationException("Cancel procedure failed!");
                                }
                            }
                        }
                        else
                        {
                            process.Kill();
                            if (!process.WaitForExit(10000))
                            {
                                throw new ApplicationException("Cancel procedure failed!");
                            }
                        }
                    }
                }
                finally
                {
                    // This runs even when the exception above is thrown, so the current Process
                    // object is released.
                    process.Close();
                    process.Dispose();
                }
            }
        }

        public static void RunProcess(string path, string filename, string parameter)
        {
            RunProcess(path, filename, parameter, 0);
        }

        public static void RunProcess(string path, string filename, string parameter, int milliseconds)
        {
            var proc = new Process()
            {
                StartInfo =
                {
                    FileName = filename,
                    WorkingDirectory = path,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true,
                }
            };
            if (!string.IsNullOrEmpty(parameter))
            {
                proc.StartInfo.Arguments = parameter;
            }
            proc.Start();
            // Both pipes are drained with no handlers attached, so the child cannot block on a
            // full buffer, and its text is discarded.
            proc.BeginOutputReadLine();
            proc.BeginErrorReadLine();
            // A value of 0 or less waits without limit. After a timed wait, the Process object is
            // disposed even if the child is still running, and the child is not stopped.
            if (milliseconds > 0)
            {
                proc.WaitForExit(milliseconds);
            }
            else
            {
                proc.WaitForExit();
            }
            proc.Dispose();
        }

        /// <summary>
        /// Explorer opens filename; the default waits only 200 ms, and 0 or less waits for Explorer
        /// to exit.
        /// </summary>
        public static void RunProcessWithoutAdminPrivilege(string filename, int milliseconds = 200)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
            Process oProgram = new Process
            {
                StartInfo =
                {
                    WindowStyle = ProcessWindowStyle.Hidden ,
                    FileName    = Path.Combine(path,"explorer.exe"),
                    Arguments   = filename,
                    UseShellExecute = true
                }
            };
            oProgram.Start();
            if (milliseconds > 0)
            {
                oProgram.WaitForExit(milliseconds);
            }
            else
            {
                oProgram.WaitForExit();
            }
            oProgram.Dispose();
        }

        public static void StopApplication()
        {
            Process.GetCurrentProcess().Kill();
        }
    }
}
