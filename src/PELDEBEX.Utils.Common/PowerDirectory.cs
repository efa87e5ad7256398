/*
 * Removes empty subdirectories below a root through an injected IDirectory, never deleting the
 * root itself. CleanEmptyDirectories normalizes the root with FormatDirectory and walks the tree
 * depth-first with a stack. When it deletes an empty folder, DeleteEmptyParent removes ancestors
 * that became empty as a result. An optional pause throttles long scans.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Common
{
    public class PowerDirectory
    {
        private static readonly ILogger m_logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);

        private readonly IDirectory m_directory;

        public PowerDirectory(IDirectory directory)
        {
            m_directory = directory;
        }

        /// <summary>
        /// A sleepPercent of 0 or less turns pausing off.
        /// </summary>
        public void CleanEmptyDirectories(string root, int sleepPercent = 0)
        {
            if (!m_directory.Exists(root))
            {
                return;
            }

            // Normalizing gives the string comparisons with root, here and in DeleteEmptyParent,
            // one form to match, e.g. "C:\data\" becomes "C:\data".
            root = FormatDirectory(root);
            var stack = new Stack<string>();
            stack.Push(root);
            var stopwatch = Stopwatch.StartNew();
            while (stack.Count > 0)
            {
                var folder = stack.Pop();

                var files = m_directory.GetFiles(folder);
                var folders = m_directory.GetDirectories(folder);
                // The root is never deleted, even when it is empty.
                if (files.Length == 0 && folders.Length == 0 && folder != root)
                {
                    m_logger.LogDebug("Delete Empty Folder {Folder}", folder);
                    m_directory.Delete(folder);

                    DeleteEmptyParent(root, folder);
                    // A deleted folder had no subfolders, so nothing is pushed for it.
                    continue;
                }

                foreach (var item in folders)
                {
                    stack.Push(item);
                }

                if (sleepPercent <= 0)
                {
                    continue;
                }

                var elapsed = stopwatch.Elapsed;
                // After more than 200 ms of work since the last pause, sleeps 2 * sleepPercent ms
                // and restarts timing; with sleepPercent 10 that is a 20 ms pause per 200 ms of
                // scanning.
                if (elapsed <= TimeSpan.FromMilliseconds(200))
                {
                    continue;
                }
                Thread.Sleep(2 * sleepPercent);
                stopwatch.Reset();
                stopwatch.Start();
            }
            stopwatch.Stop();
        }

        /// <summary>
        /// Makes relative paths absolute, turns a bare drive "C:" into "C:\", and trims trailing
        /// separators from longer paths, so "C:\" stays but "C:\data\" becomes "C:\data".
        /// </summary>
        public string FormatDirectory(string directory)
        {
            if (!Path.IsPathRooted(directory))
            {
                directory = Path.GetFullPath(directory);
            }

            if (directory.Length == 2)
            {
                directory = $"{directory}{Path.DirectorySeparatorChar}";
            }

            if (directory.Length > 3)
            {
                directory = directory.TrimEnd(Path.DirectorySeparatorChar);
            }

            return directory;
        }

        private void DeleteEmptyParent(string root, string folder)
        {
            // Checks each ancestor up to but not including root and deletes any that now has no
            // files or subfolders; the walk ends at null once no ancestor is left.
            for (var parent = Path.GetDirectoryName(folder); parent != null && parent != root; parent = Path.GetDirectoryName(parent))
            {
                var dirs = m_directory.GetDirectories(parent);
                var files = m_directory.GetFiles(parent);
                if (dirs.Length == 0 && files.Length == 0)
                {
                    m_logger.LogDebug("Delete parent Empty Folder {Folder}", parent);
                    m_directory.Delete(parent);
                }
            }
        }
    }
}
