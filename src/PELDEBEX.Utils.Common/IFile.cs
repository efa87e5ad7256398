/*
 * File checks, moves, copies, deletes and writes behind an interface, so callers can be handed
 * another implementation; Delete and Move each have a Safe counterpart.
 */
using System;

namespace PELDEBEX.Utils.Common
{
    public interface IFile
    {
        bool Exists(string path);

        void Delete(string path);

        void SafeDelete(string path);

        void Move(string srcPath, string destPath);

        void SafeMove(string srcPath, string destPath);

        DateTime GetCreationTime(string path);

        long GetSize(string path);

        void Copy(string sourceFileName, string destFileName);

        bool IsReadOnly(string path);

        void WriteAllText(string path, string content);
    }
}
