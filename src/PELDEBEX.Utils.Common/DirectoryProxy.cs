/*
 * Wraps the static System.IO.Directory calls behind IDirectory, with several members left virtual
 * so they can be overridden. Copy walks every file under a source tree. For each file it builds a
 * matching folder under the destination with GetRelativePathName, creates that folder through
 * SafeCreate when absent, and passes the actual file copy to the injected IFile.
 */
namespace PELDEBEX.Utils.Common;

using System;
using System.Collections.Generic;
using System.IO;

public class DirectoryProxy : IDirectory
{
    private readonly IFile _file;

    public DirectoryProxy(IFile file)
    {
        _file = file;
    }

    public void CreateDirectory(string path)
    {
        Directory.CreateDirectory(path);
    }

    public virtual void SafeCreate(string path)
    {
        if (!Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }

    public virtual bool Exists(string path) => Directory.Exists(path);

    /// <summary>
    /// A missing path is ignored. Directory.Delete without the recursive flag only removes an empty
    /// folder.
    /// </summary>
    public void Delete(string path)
    {
        if (!Exists(path)) return;
        Directory.Delete(path);
    }

    public virtual string[] GetDirectories(string path) => Directory.GetDirectories(path);

    /// <summary>
    /// A null, empty or whitespace pattern lists every file. Either way, only the top level of path
    /// is searched.
    /// </summary>
    public virtual string[] GetFiles(string path, string searchPattern = null)
    {
        if (string.IsNullOrWhiteSpace(searchPattern))
        {
            return Directory.GetFiles(path);
        }

        return Directory.GetFiles(path, searchPattern);
    }

    /// <summary>
    /// Null arguments throw, but a missing source or destination folder makes the call return
    /// without copying anything. The destination root must therefore already exist.
    /// </summary>
    public void Copy(string srcDir, string destDir)
    {
        if (srcDir == null)
            throw new ArgumentNullException(nameof(srcDir));
        if (destDir == null)
            throw new ArgumentNullException(nameof(destDir));


        if (Exists(srcDir) == false) return;
        if (Exists(destDir) == false) return;


        var filesList = EnumerateFiles(srcDir);

        foreach (var file in filesList)
        {
            var pureFileName = Path.GetFileName(file);
            var fileDirectoryPath = Path.GetDirectoryName(file);


            var destDirFullPath = Path.Combine(destDir, GetRelativePathName(fileDirectoryPath, srcDir));
            var destFileName = Path.Combine(destDirFullPath, pureFileName);

            SafeCreate(destDirFullPath);

            _file.Copy(file, destFileName);
        }
    }

    /// <summary>
    /// Removes everything before srcDir's own last segment, so that segment is kept. For srcDir
    /// C:\data\src and input C:\data\src\sub, the length 11 minus 3 for "src" strips 8 characters,
    /// giving src\sub.
    /// </summary>
    public string GetRelativePathName(string inputPath, string srcDir)
    {
        var dirName = new DirectoryInfo(inputPath).FullName;
        var srcDirLen = new DirectoryInfo((srcDir)).FullName.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Length;
        var srcDirDirLen = new DirectoryInfo((srcDir)).Name.Length;

        return dirName.Remove(0, srcDirLen - srcDirDirLen);
    }
    public IEnumerable<string> EnumerateFiles(string path, string searchPattern, SearchOption searchOption) =>
        Directory.EnumerateFiles(path, searchPattern, searchOption);

    public virtual IEnumerable<string> EnumerateFiles(string path) => Directory.EnumerateFiles(path, "*.*", SearchOption.AllDirectories);

    public IEnumerable<string> EnumerateFiles(string path, string searchPattern) => Directory.EnumerateFiles(path, searchPattern, SearchOption.AllDirectories);
}
