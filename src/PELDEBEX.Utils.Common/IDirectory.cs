/*
 * Directory operations behind an interface, so callers can be given another implementation in
 * place of the real one.
 */
using System.Collections.Generic;
using System.IO;

namespace PELDEBEX.Utils.Common
{
    public interface IDirectory
    {
        void CreateDirectory(string path);

        void SafeCreate(string path);

        bool Exists(string path);

        void Delete(string path);

        string[] GetDirectories(string path);

        string[] GetFiles(string path, string searchPattern = null);

        void Copy(string srcDir, string destDir);

        string GetRelativePathName(string inputPath, string srcDir);

        /// <summary>
        /// SearchOption, from System.IO, chooses between the top directory only and all
        /// subdirectories; the shorter overloads leave it, or the pattern as well, unstated.
        /// </summary>
        IEnumerable<string> EnumerateFiles(string path, string searchPattern, SearchOption searchOption);

        IEnumerable<string> EnumerateFiles(string path);

        IEnumerable<string> EnumerateFiles(string path, string searchPattern);
    }
}
