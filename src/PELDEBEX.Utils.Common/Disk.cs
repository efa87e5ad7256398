/*
 * Static file-system helpers that cover creating directories, listing, deleting, moving, merging
 * and copying folder trees, trimming and cleaning path names, querying free space and folder size,
 * and generating random temporary names. The recursive walks use an explicit stack of pending
 * folders instead of recursion, so they visit folders depth-first and in no sorted order.
 * GetTempFileName draws temporary names from a shared Random guarded by m_lockRandomSeed, and
 * GetTempFolder and ReplaceStringInFile reach it through GetTempFileNameWithFullPath. The Safe*
 * methods, DeleteAllFiles and MergeFolders catch failures and log them, while MoveFiles,
 * MoveResources and CopyDirectory let IO exceptions reach the caller.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Common
{
    public static partial class Disk
    {
        #region Private Fields

        /// <summary>
        /// GetCurrentMethod in a static field initializer is the static constructor, so
        /// DeclaringType resolves to Disk; every method here logs through this instance.
        /// </summary>
        private static readonly ILogger m_logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);
        /// <summary>
        /// Guards RandomSeed and m_random; GetRandom and the character loop in GetTempFileName both
        /// take it.
        /// </summary>
        private static readonly object m_lockRandomSeed = new object();
        /// <summary>
        /// Seed m_random was last built from; compared with the current tick value to decide
        /// whether to rebuild the generator.
        /// </summary>
        private static int RandomSeed;
        /// <summary>
        /// Shared generator, created lazily by the first GetRandom call.
        /// </summary>
        private static Random m_random;

        #endregion Private Fields

        #region Public Methods

        /// <summary>
        /// A null or empty dirName makes rootPath itself the directory to ensure;
        /// Directory.CreateDirectory also creates any missing parents.
        /// </summary>
        public static string InitDirectory(string rootPath, string dirName)
        {
            var path = string.IsNullOrEmpty(dirName) ? rootPath : Path.Combine(rootPath, dirName);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        public static string GetTempFolder()
        {
            return GetTempFolder(Path.GetTempPath());
        }

        /// <summary>
        /// Draws random names under rootFolder until one does not name an existing directory, then
        /// creates that directory and returns its path.
        /// </summary>
        public static string GetTempFolder(string rootFolder)
        {
            string folder;
            do
            {
                // A null ext makes GetTempFileName append no extension, so the folder name is just
                // the eight random characters.
                folder = GetTempFileNameWithFullPath(rootFolder, null);
            } while (Directory.Exists(folder));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static IList<string> GetFiles(string path, string ext)
        {
            return IntGetFiles(path, ext);
        }

        public static IList<string> GetFiles(string path)
        {
            return IntGetFiles(path, null);
        }

        /// <summary>
        /// A missing path yields an empty list rather than an exception. A non-null ext must
        /// include the leading dot because it is compared with Path.GetExtension, which returns
        /// values like ".txt"; the comparison ignores case, so ".TXT" also matches.
        /// </summary>
        private static IList<string> IntGetFiles(string path, string ext)
        {
            var fileList = new List<string>();

            if (!Directory.Exists(path))
            {
                return fileList;
            }

            var stack = new Stack<string>();
            stack.Push(path);
            while (stack.Count != 0)
            {
                var temp = stack.Pop();

                var files = Directory.GetFiles(temp);
                if (ext == null)
                {
                    fileList.AddRange(files);
                }
                else
                {
                    foreach (var file in files)
                    {
                        if (string.Compare(Path.GetExtension(file), ext, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            fileList.Add(file);
                        }
                    }
                }

                // Subfolders are pushed after the current folder's files are taken, so a folder's
                // files come before its descendants' files, while siblings come out in reverse
                // enumeration order.
                foreach (var item in Directory.GetDirectories(temp))
                {
                    stack.Push(item);
                }
            }
            return fileList;
        }

        /// <summary>
        /// Removes everything under folder and keeps folder itself unless ifDeleteRoot is true; a
        /// null or missing folder is a no-op. Each failure is logged at debug level and skipped, so
        /// the caller is never told whether everything went.
        /// </summary>
        public static void DeleteAllFiles(string folder, bool ifDeleteRoot = false)
        {
            if (folder == null) { return; }
            if (!Directory.Exists(folder)) { return; }
            var stackFolders = new Stack<string>();
            var stackFiles = new Stack<string>();
            stackFolders.Push(folder);
            while (stackFolders.Count != 0)
            {
                var temp = stackFolders.Pop();
                // Every visited folder is recorded before its children, so popping this stack
                // later yields children before their parents.
                stackFiles.Push(temp);
                foreach (var item in Directory.GetFiles(temp))
                {
                    try
                    {
                        // Attributes are cleared first because File.Delete refuses read-only
                        // files.
                        File.SetAttributes(item, FileAttributes.Normal);
                        File.Delete(item);
                    }
                    catch (Exception ex)
                    {
                        m_logger.LogDebug(ex, "Delete File {File} Failed", item);
                    }
                }
                foreach (var item in Directory.GetDirectories(temp))
                {
                    stackFolders.Push(item);
                }
            }
            // Second pass removes folders deepest first; Directory.Delete is recursive, so
            // anything left inside a folder goes with it.
            while (stackFiles.Count != 0)
            {
                var p = stackFiles.Pop();
                // Exact string match, so the root is spared only in the form the caller passed it.
                if (p == folder && !ifDeleteRoot)
                {
                    continue;
                }

                {
                    try
                    {
                        Directory.Delete(p, true);
                    }
                    catch (Exception ex)
                    {
                        m_logger.LogDebug(ex, "Delete Folder {Folder} Failed", p);
                    }
                }
            }
        }

        /// <summary>
        /// Null or empty gives false without touching the disk.
        /// </summary>
        public static bool IsFileExists(string path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }

        /// <summary>
        /// Same test as IsFileExists.
        /// </summary>
        public static bool IsValidFile(string path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }

        /// <summary>
        /// Keeps only letters, digits, spaces, hyphens and underscores in the base name, leaving
        /// the folder part and extension as they are: "C:\out\a*b?c.txt" becomes "C:\out\abc.txt",
        /// and "C:\out\??.txt" becomes "C:\out\None.txt". Null returns null; a path with no
        /// directory separator throws InvalidPathException.
        /// </summary>
        public static string RemoveInvalidChar(string path)
        {
            if (path == null)
            {
                return null;
            }

            var pos = path.LastIndexOf(Path.DirectorySeparatorChar);
            if (pos == -1)
            {
                throw new InvalidPathException(path);
            }

            var folderPath = path.Substring(0, pos);
            var name = path.Substring(pos + 1);
            // The last dot starts the extension, so "a.b.txt" keeps ".txt" and filters "a.b",
            // which loses its inner dot.
            var extPos = name.LastIndexOf(".", StringComparison.Ordinal);
            string file;
            string ext;
            if (extPos == -1)
            {
                file = name;
                ext = string.Empty;
            }
            else
            {
                file = name.Substring(0, extPos);
                ext = name.Substring(extPos);
            }
            var sb = new StringBuilder();

            foreach (var c in file)
            {
                if (char.IsLetterOrDigit(c) || " -_".Contains(c.ToString(CultureInfo.InvariantCulture)))
                {
                    sb.Append(c);
                }
            }
            // The result is trimmed, so a name made only of spaces also falls back to "None".
            if (sb.ToString().Trim().Length == 0)
            {
                sb.Append("None");
            }
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}", folderPath, Path.DirectorySeparatorChar, sb.ToString().Trim(), ext);
        }

        /// <summary>
        /// path must be a file path not be a folder.        ///
        /// </summary>
        /// <param name="path">a file path. </param>
        /// <returns>
        /// a path that length is less than 260
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// if path is null
        /// </exception>
        /// <exception cref="InvalidPathException">
        /// if path is invalid, such as it hasn't file name.
        /// </exception>
        /// <exception cref="PathTooLongToTrimException">
        /// if path is too long to make it's length less than 260 even though trimming.
        /// </exception>
        public static string GetMaxFilePath(string path)
        {
            // Paths shorter than 260 characters, and null, are returned unchanged.
            if (path == null || path.Length < 260)
            {
                return path;
            }

            var pos = path.LastIndexOf(Path.DirectorySeparatorChar);
            if (pos == -1)
            {
                throw new InvalidPathException(path);
            }

            var folderPath = path.Substring(0, pos);
            var name = path.Substring(pos + 1);
            var extPos = name.LastIndexOf(".", StringComparison.Ordinal);
            string file;
            string ext;
            if (extPos == -1)
            {
                file = name;
                ext = string.Empty;
            }
            else
            {
                file = name.Substring(0, extPos);
                ext = name.Substring(extPos);
            }

            // Space left for the base name after the folder, one separator and the extension,
            // keeping the result at 259 characters. Example: a 250-character folder with ".txt"
            // gives 259 - 250 - 4 - 1 = 4, so "longname.txt" becomes "long.txt" and the full path
            // is 259 long.
            var maxLength = 259 - folderPath.Length - ext.Length - 1;

            if (maxLength <= 0)
            {
                throw new PathTooLongToTrimException(path);
            }

            return Path.Combine(folderPath, file.Substring(0, maxLength) + ext);
        }

        /// <summary>
        /// True only for an existing directory; a file path or a missing path gives false.
        /// </summary>
        public static bool IsFolder(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Same walk as GetFiles with no filter, but with no existence check, so a missing
        /// rootFolder makes Directory.GetFiles throw DirectoryNotFoundException.
        /// </summary>
        public static IList<string> ListAllFiles(string rootFolder)
        {
            var ret = new List<string>();
            var stack = new Stack<string>();
            stack.Push(rootFolder);
            while (stack.Count > 0)
            {
                var item = stack.Pop();
                ret.AddRange(Directory.GetFiles(item));
                foreach (var child in Directory.GetDirectories(item))
                {
                    stack.Push(child);
                }
            }
            return ret;
        }

        /// <summary>
        /// Ordinal, case-sensitive prefix test; null when fullPath does not start with root.
        /// Example: root "C:\data" and fullPath "C:\data\a\b.txt" give "a\b.txt" once the leading
        /// separator is cut.
        /// </summary>
        public static string GetRelativePath(string root, string fullPath)
        {
            if (fullPath.IndexOf(root, StringComparison.Ordinal) != 0)
            {
                return null;
            }

            var ret = fullPath.Substring(root.Length);
            if (ret.StartsWith(Path.DirectorySeparatorChar.ToString(CultureInfo.InvariantCulture)))
            {
                ret = ret.Substring(1);
            }
            return ret;
        }

        /// <summary>
        /// An existing directory yields its own name; any other path yields the name of its parent,
        /// so "C:\data\x.txt" gives "data".
        /// </summary>
        public static string GetFolderName(string path)
        {
            var dir = IsFolder(path) ? path : Path.GetDirectoryName(path);
            // A trailing backslash would make Path.GetFileName return an empty string, so it is
            // cut first.
            if (dir != null && dir.EndsWith("\\"))
            {
                dir = dir.Substring(0, dir.Length - 1);
            }
            return Path.GetFileName(dir);
        }

        /// <summary>
        /// Collects each file's directory once, then drops any directory lying below another
        /// collected one. Example: "C:\a\1.txt", "C:\a\b\2.txt" and "D:\c\3.txt" give "C:\a" and
        /// "D:\c". A null or empty array gives an empty list.
        /// </summary>
        public static IList<string> GetRootFolders(string[] fileList)
        {
            if (fileList == null || fileList.Length == 0)
            {
                return new List<string>();
            }

            List<string> pathList = new List<string>();

            foreach (var item in fileList)
            {
                var folder = Path.GetDirectoryName(item);
                if (!pathList.Contains(folder))
                {
                    pathList.Add(folder);
                }
            }

            var result = new List<string>();
            foreach (var item in pathList)
            {
                if (IsParent(item, pathList))
                {
                    continue;
                }

                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// True when src lies below any entry of others; GetRootFolders uses it to drop nested
        /// folders.
        /// </summary>
        private static bool IsParent(string src, IEnumerable<string> others)
        {
            foreach (var item in others)
            {
                if (IsParent(src, item))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Walks src upward with Path.GetDirectoryName while it is still longer than
        /// possibleParent; "C:\a\b\c" matches "C:\a" on the second step. Equality is exact, so case
        /// and trailing separators must agree, and an equal or shorter src returns false at once,
        /// so a folder never counts as its own parent.
        /// </summary>
        private static bool IsParent(string src, string possibleParent)
        {
            if (src.Length <= possibleParent.Length)
            {
                return false;
            }
            string temp = src;
            while (temp != null && temp.Length > possibleParent.Length)
            {
                temp = Path.GetDirectoryName(temp);
                if (temp == possibleParent)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces each of the nine characters Windows forbids in file names with an underscore:
        /// "a:b?.txt" becomes "a_b_.txt".
        /// </summary>
        public static string RemoveInvalidCharFromFilename(string filename)
        {
            foreach (var invalidChar in new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' })
            {
                filename = filename.Replace(invalidChar, '_');
            }
            return filename;
        }

        /// <summary>
        /// The directory is whatever Path.GetDirectoryName returns for folder. If that path is
        /// taken, " (n)" goes before the extension with n counting up from 1: "report.txt" is
        /// followed by "report (1).txt", then "report (2).txt". No file is created, so the name is
        /// free only at the moment of the check.
        /// </summary>
        public static string AutoFilename(string folder, string filename)
        {
            var dir = Path.GetDirectoryName(folder);
            var path = Path.Combine(dir, filename);

            if (!File.Exists(path))
            {
                return path;
            }

            int count = 1;
            var file = Path.GetFileNameWithoutExtension(filename);
            var ext = Path.GetExtension(filename);
            while (true)
            {
                path = Path.Combine(dir, string.Format(CultureInfo.InvariantCulture, "{0} ({1}){2}", file, count, ext));
                if (!File.Exists(path))
                {
                    break;
                }

                count++;
            }
            return path;
        }

        /// <summary>
        /// Returns true also when the file was already absent; any failure is logged as an error
        /// and returns false instead of throwing.
        /// </summary>
        public static bool SafeDelete(string fullPath)
        {
            try
            {
                if (File.Exists(fullPath))
                {
                    // Clearing attributes lets read-only files be deleted.
                    File.SetAttributes(fullPath, FileAttributes.Normal);
                    File.Delete(fullPath);
                }
                return true;
            }
            catch (Exception ex)
            {
                m_logger.LogError(ex, "SafeDelete File {File} Failed", fullPath);
            }
            return false;
        }

        /// <summary>
        /// Deletes the directory recursively; true when it is gone or never existed, false after
        /// logging a failure.
        /// </summary>
        public static bool SafeDeleteDirectory(string directory)
        {
            try
            {
                if (Directory.Exists(directory))
                {
                    Directory.Delete(directory, true);
                }
                return true;
            }
            catch (Exception ex)
            {
                m_logger.LogError(ex, "SafeDeleteDirectory Folder {Folder} Failed", directory);
            }
            return false;
        }

        /// <summary>
        /// Creates the directory and any missing parents; true on success or if it already existed,
        /// false after logging a failure.
        /// </summary>
        public static bool SafeCreateDirectory(string directory)
        {
            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                return true;
            }
            catch (Exception ex)
            {
                m_logger.LogError(ex, "SafeCreateDirectory Folder {Folder} Failed", directory);
            }
            return false;
        }

        /// <summary>
        /// Merge all srcFolders into destFolder.
        /// </summary>
        /// <remarks>
        /// Only move files and root folders.
        /// If file exists in destFolder, file in srcFolder would be ignored. Don't move files in next sub-level folders.
        /// If folder exists in destFolder, don't move it.
        /// </remarks>
        /// <param name="srcFolders">
        /// Folders to be merged into dstFolder.
        /// </param>
        /// <param name="destFolder">
        /// Folder to which srcFolders merge.
        /// </param>
        public static void MergeFolders(string[] srcFolders, string destFolder)
        {
            if (string.IsNullOrEmpty(destFolder))
            {
                return;
            }

            if (!Directory.Exists(destFolder))
            {
                Directory.CreateDirectory(destFolder);
            }
            // Full paths let a source that names destFolder relatively be recognized and skipped
            // below.
            var destPath = Path.GetFullPath(destFolder);
            foreach (var item in srcFolders)
            {
                var srcPath = Path.GetFullPath(item);
                if (srcPath == destPath)
                {
                    continue;
                }

                // Only top-level entries are moved; a subfolder moves as a whole, with its
                // contents.
                var files = Directory.GetFiles(srcPath);
                foreach (var file in files)
                {
                    var dest = Path.Combine(destPath, Path.GetFileName(file) ?? "");
                    try
                    {
                        // File.Move throws when dest already exists, so on a name clash the source
                        // file stays where it is and the clash is only logged at debug level.
                        File.Move(file, dest);
                    }
                    catch (Exception ex)
                    {
                        m_logger.LogDebug(ex, "File {SrcFile} might not be merged into {DestFile}", file, dest);
                    }
                }

                foreach (var subFolder in Directory.GetDirectories(srcPath))
                {
                    var destFullPath = Path.Combine(destPath, Path.GetFileName(subFolder) ?? "");

                    try
                    {
                        // Directory.Move likewise fails when the destination exists, and the
                        // source folder then stays in place.
                        Directory.Move(subFolder, destFullPath);
                    }
                    catch (Exception ex)
                    {
                        m_logger.LogDebug(ex, "Folder {SrcFolder} might not be merged into {DestFolder}", subFolder, destFullPath);
                    }
                }
            }
        }

        /// <summary>
        /// Moves files from srcFolder to destFolder.
        /// </summary>
        public static void MoveFiles(string srcFolder, string destFolder, bool ifDeleteSrcFolder)
        {
            // Rebuilds the source's relative layout under destFolder by swapping the srcFolder
            // prefix: with srcFolder "C:\s" and destFolder "D:\d", "C:\s\x\a.txt" moves to
            // "D:\d\x\a.txt".
            var files = GetFiles(srcFolder);
            var sub = srcFolder.Length;
            foreach (var path in files)
            {
                var newPath = destFolder + path.Substring(sub);
                var dir = Path.GetDirectoryName(newPath);
                if (dir != null && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // The target is shortened below 260 characters before the move; File.Move throws
                // if the target exists, and that exception ends the method with the remaining
                // files unmoved.
                newPath = GetMaxFilePath(newPath);
                File.Move(path, newPath);
            }

            // Clears what remains in srcFolder, and removes srcFolder itself when
            // ifDeleteSrcFolder is true.
            DeleteAllFiles(srcFolder, ifDeleteSrcFolder);
        }

        /// <summary>
        /// Moves resource files from srcFolder to destFolder.
        /// </summary>
        public static void MoveResources(string srcFolder, string destFolder, bool deleteDestination)
        {
            // Flattens the tree: files from any depth go straight into destFolder under their own
            // names, so same-named files from different subfolders land on the same target.
            var files = GetFiles(srcFolder);

            foreach (var path in files)
            {
                var newPath = Path.Combine(destFolder, Path.GetFileName(path));

                var dir = Path.GetDirectoryName(newPath);
                if (dir != null && !Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                newPath = GetMaxFilePath(newPath);
                // With deleteDestination an existing target is deleted first; without it File.Move
                // throws on the clash and no further files are moved.
                if (File.Exists(newPath) && deleteDestination)
                {
                    File.Delete(newPath);
                }

                File.Move(path, newPath);
            }
        }

        /// <summary>
        /// Each stack entry pairs a source folder with its destination. File.Copy does not
        /// overwrite, so an existing target file throws and stops the copy part-way.
        /// </summary>
        public static void CopyDirectory(string source, string target)
        {
            Stack<CopyFolder> stack = new Stack<CopyFolder>();
            stack.Push(new CopyFolder(source, target));

            while (stack.Count > 0)
            {
                var folders = stack.Pop();
                // CreateDirectory does nothing for a folder that already exists, so copying into
                // an existing target folder is allowed.
                Directory.CreateDirectory(folders.Target);
                foreach (var file in Directory.GetFiles(folders.Source, "*.*"))
                {
                    File.Copy(file, Path.Combine(folders.Target, Path.GetFileName(file)));
                }

                foreach (var folder in Directory.GetDirectories(folders.Source))
                {
                    stack.Push(new CopyFolder(folder, Path.Combine(folders.Target, Path.GetFileName(folder))));
                }
            }
        }

        /// <summary>
        /// Replace all old strings with new ones within a file. Create a new file if destination file already exists.
        /// The used encoding comes from the file.
        /// </summary>
        /// <param name="file">the file path</param>
        /// <param name="oldString">the old string</param>
        /// <param name="newString">the new string</param>
        public static void ReplaceStringInFile(string file, string oldString, string newString)
        {
            // Blank or missing paths return silently.
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                return;
            }

            try
            {
                string text;
                using (var streamReader = File.OpenText(file))
                {
                    text = streamReader.ReadToEnd();
                }

                text = text.Replace(oldString, newString);

                // The new text goes to a fresh file in the system temp folder, which then replaces
                // the original through delete and move; any exception along the way is logged and
                // swallowed, so callers see no failure.
                var tempFile = GetTempFileNameWithFullPath(null);
                using (StreamWriter streamWriter = new StreamWriter(tempFile))
                {
                    streamWriter.Write(text);
                }

                File.Delete(file);
                File.Move(tempFile, file);
            }
            catch (Exception ex)
            {
                m_logger.LogError(ex, "Replace Key Failed.");
            }
        }

        /// <summary>
        /// Get The Available Disk Size.
        /// </summary>
        public static long GetAvailableFreeSpace(string path)
        {
            // Returns 0 for a blank path, -1 when the UNC query fails, and 0 when no root is found
            // or the drive is not ready.
            if (string.IsNullOrWhiteSpace(path))
            {
                return 0;
            }

            // 支持UNC网络路径
            if (path.StartsWith("\\\\"))
            {
                // Total and total-free sizes are discarded; only the bytes available to the
                // calling user are returned.
                if (Win32.GetDiskFreeSpaceEx(path, out long freeBytesAvailable,
                    out long _, out long _))
                {
                    return freeBytesAvailable;
                }

                return -1;
            }

            // The root's first character names the drive: "D:\data\x" has root "D:\", so DriveInfo
            // is built for "D".
            var driverPath = Path.GetPathRoot(path);
            if (!string.IsNullOrEmpty(driverPath))
            {
                DriveInfo driveInfo = new DriveInfo(driverPath.Substring(0, 1));
                if (driveInfo.IsReady)
                {
                    return driveInfo.AvailableFreeSpace;
                }
            }

            return 0;
        }

        /// <summary>
        /// Get directory size.
        /// </summary>

        public static long GetDirectorySize(string path)
        {
            // Sums FileInfo.Length over every file in the tree; blank or missing paths give 0.
            if (string.IsNullOrWhiteSpace(path))
            {
                return 0;
            }

            if (!Directory.Exists(path))
            {
                return 0;
            }

            // Add file sizes.
            long size = 0;
            var stack = new Stack<string>();
            stack.Push(path);
            while (stack.Count > 0)
            {
                var folder = stack.Pop();

                string[] files = Directory.GetFiles(folder);
                size += files.Sum(file => new FileInfo(file).Length);

                foreach (var item in Directory.GetDirectories(folder))
                {
                    stack.Push(item);
                }
            }

            return size;
        }

        /// <summary>
        /// Get temporary file name with extension. Note If you don't care extension, please never using this method, there is a .net based function.
        /// </summary>
        /// <param name="basePath">The Path files to be stored temporary.</param>
        /// <param name="ext">the extension</param>
        /// <returns>An Full name of temporary file. Not creating a file</returns>
        public static string GetTempFileNameWithFullPath(string basePath = null, string ext = ".tmp")
        {
            // Blank basePath falls back to the system temp folder. Only a name is built: nothing
            // is created and uniqueness is not checked.
            if (string.IsNullOrWhiteSpace(basePath))
            {
                basePath = Path.GetTempPath();
            }

            return Path.Combine(basePath, GetTempFileName(ext));
        }

        #endregion Public Methods

        #region Private Methods

        // thread safe random generator
        private static Random GetRandom()
        {
            // Rebuilds the generator only when the low 32 bits of the tick count differ from the
            // last seed. Calls within one tick reuse the existing instance and continue its
            // sequence rather than restarting a generator with the same seed, which would repeat
            // names.
            using (TimedLock.Lock(m_lockRandomSeed))
            {
                if (m_random == null)
                {
                    // Ticks are masked to 32 bits before the cast, so values above int.MaxValue
                    // wrap to negative seeds, which Random accepts.
                    RandomSeed = (int)(DateTime.Now.Ticks & 0xFFFFFFFF);
                    m_random = new Random(RandomSeed);
                    m_logger.LogDebug("m_random Created {Seed}", RandomSeed);
                }
                else
                {
                    var newSeed = (int)(DateTime.Now.Ticks & 0xFFFFFFFF);
                    if (RandomSeed == newSeed)
                    {
                        m_logger.LogDebug("m_random The same {Seed}", RandomSeed);
                    }
                    else
                    {
                        RandomSeed = newSeed;
                        m_random = new Random(RandomSeed);

                        m_logger.LogDebug("m_random Created {Seed}", RandomSeed);
                    }
                }

                return m_random;
            }
        }

        /// <summary>
        /// Get temporary file name with extension. Note If you don't care extension, please never using this method, there is a .net based function.
        /// </summary>
        /// <param name="ext">the extension</param>
        /// <returns>Temporary file name</returns>
        public static string GetTempFileName(string ext = ".tmp")
        {
            // Appends eight characters, each picked by a random index into CHARACTER_SET, then the
            // extension.
            var random = GetRandom();

            var ret = new StringBuilder();

            // Random is not safe for concurrent use, so Next runs under the same lock that
            // GetRandom uses.
            using (TimedLock.Lock(m_lockRandomSeed))
            {
                for (var i = 0; i < 8; i++)
                {
                    var index = random.Next(CHARACTER_SET.Length);
                    ret.Append(CHARACTER_SET[index]);
                }
            }

            // A null ext adds nothing; "txt" gets a dot prepended and ".log" is used as given.
            if (ext != null)
            {
                if (!ext.StartsWith("."))
                {
                    ret.Append(".");
                }

                foreach (var item in ext)
                {
                    ret.Append(item);
                }
            }

            return ret.ToString();
        }

        #endregion Private Methods
    }

    /// <summary>
    /// Immutable pair of a source folder and its destination folder, used as the stack entry in
    /// CopyDirectory.
    /// </summary>
    public class CopyFolder
    {
        private readonly string m_source;
        private readonly string m_target;

        public string Source
        {
            get { return m_source; }
        }

        public string Target
        {
            get { return m_target; }
        }

        public CopyFolder(string source, string target)
        {
            m_source = source;
            m_target = target;
        }
    }
}
