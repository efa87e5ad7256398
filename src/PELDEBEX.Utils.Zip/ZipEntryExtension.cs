/*
 * Turns file paths, or the files Disk.GetFiles finds under given directories, into ZipEntry
 * objects that pair an absolute path with its path relative to a base directory. ToZipEntries
 * expands each directory and sends every file to ToZipEntry with the same base path. Paths that
 * exist as neither file nor directory are logged and skipped.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Zip
{
    public static class ZipEntryExtension
    {
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);


        /// <summary>
        /// Convert file path to zip entry.
        /// </summary>
        /// <param name="filePath">Path of the file.</param>
        /// <param name="basePath">Base path of the zipped directory.</param>
        /// <returns></returns>
        public static ZipEntry? ToZipEntry(this string filePath, string? basePath = null)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return null;
            }

            // Makes the path absolute, so that the relative path is computed from two full paths.
            // A relative input resolves against the current directory.
            filePath = Path.GetFullPath(filePath);
            if (basePath == null)
            {
                // Without a base path, the zip path is taken against the file's own directory.
                basePath = Path.GetDirectoryName(filePath);
            }

            // GetDirectoryName returns null for a root path, which has no parent.
            if (basePath == null)
            {
                throw new ArgumentOutOfRangeException(nameof(basePath), "Base path is null.");
            }

            basePath = Path.GetFullPath(basePath);

            return new ZipEntry(filePath, Disk.GetRelativePath(basePath, filePath));
        }

        /// <summary>
        /// Convert file or directories to zip entries.
        /// </summary>
        /// <param name="fileOrDirPaths">Path of file or folder to compress.</param>
        /// <param name="basePath">Base path of the zipped files and directories.</param>
        /// <returns></returns>
        public static IList<ZipEntry> ToZipEntries(this IList<string> fileOrDirPaths, string basePath)
        {
            // This check comes before the empty-list shortcut, so a blank base path throws even
            // when there is nothing to convert.
            if (string.IsNullOrWhiteSpace(basePath))
            {
                throw new ArgumentOutOfRangeException(nameof(basePath), "Base path is null.");
            }

            if (fileOrDirPaths == null || fileOrDirPaths.Count == 0)
            {
                return new List<ZipEntry>();
            }

            IList<ZipEntry> zipEntries = new List<ZipEntry>();

            foreach (var fileOrDirPath in fileOrDirPaths)
            {
                // A directory's files become entries, each relative to basePath, and the directory
                // itself does not.
                if (Directory.Exists(fileOrDirPath))
                {
                    var files = Common.Disk.GetFiles(fileOrDirPath);
                    foreach (var file in files)
                    {
                        zipEntries.Add(ToZipEntry(file, basePath));
                    }

                    continue;
                }

                if (File.Exists(fileOrDirPath))
                {
                    zipEntries.Add(ToZipEntry(fileOrDirPath, basePath));
                }
                else
                {
                    // A missing path is skipped with a warning instead of failing the whole batch.
                    Logger.LogWarning("File {FileOrDirPath} does not exits.", fileOrDirPath);
                }
            }

            return zipEntries;
        }
    }
}
