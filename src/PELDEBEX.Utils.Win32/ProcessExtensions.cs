/*
 * Finds a process's parent through Windows performance counters. The PID is first matched to its
 * counter instance name, and that instance's Creating Process ID counter then gives the parent
 * PID, which is resolved back to a Process.
 */
using System.Diagnostics;

namespace PELDEBEX.Utils.Win32
{
    public static class ProcessExtensions
    {
        private static string FindIndexedProcessName(int pid)
        {
            var processName = Process.GetProcessById(pid).ProcessName;
            var processesByName = Process.GetProcessesByName(processName);
            string processIndexedName = null;

            for (var index = 0; index < processesByName.Length; index++)
            {
                // Same-named processes appear as name, name#1, name#2 and so on, so each name is
                // probed until its ID Process counter equals the PID. If none matches, the last
                // name tried is returned.
                processIndexedName = index == 0 ? processName : processName + "#" + index;
                using (var processId = new PerformanceCounter("Process", "ID Process", processIndexedName))
                {
                    if ((int)processId.NextValue() == pid)
                    {
                        return processIndexedName;
                    }
                }
            }

            return processIndexedName;
        }

        private static Process FindPidFromIndexedProcessName(string indexedProcessName)
        {
            using (var parentId = new PerformanceCounter("Process", "Creating Process ID", indexedProcessName))
            {
                return Process.GetProcessById((int)parentId.NextValue());
            }
        }

        public static Process Parent(this Process process)
        {
            return FindPidFromIndexedProcessName(FindIndexedProcessName(process.Id));
        }
    }
}
