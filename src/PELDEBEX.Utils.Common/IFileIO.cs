/*
 * A narrower set of file calls: existence, safe delete and move, and file listing.
 */
namespace PELDEBEX.Utils.Common
{
    public interface IFileIO
    {
        bool Exists(string path);

        void SafeDelete(string path);

        void SafeMove(string srcPath, string destPath);

        string[] GetFiles(string path, string searchPattern = null);
    }
}
