using System;
using System.IO;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Library.ClientLibrary
{
    /// <summary>The client's cache of downloaded item files: a folder per item type and item under the client's data folder.</summary>
    public static class Disk
    {
        public static string MovePath(ItemType itemType, string srcFile) => MovePath(itemType, srcFile, Guid.NewGuid(), true);

        /// <summary>
        /// Moves a downloaded file into the cache folder of its item; returns the new path. A file already cached under
        /// that name is replaced when overwrite is set, else kept (and the downloaded copy left where it is).
        /// </summary>
        public static string MovePath(ItemType itemType, string srcFile, Guid itemId, bool overwrite)
        {
            var folder = Path.Combine(PELDEBEX.Client.Global.Global.DataPath, itemType.ToString(), itemId.ToString());
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, Path.GetFileName(srcFile));
            if (File.Exists(path))
            {
                if (!overwrite)
                {
                    return path;
                }
                File.Delete(path);
            }
            File.Move(srcFile, path);
            return path;
        }
    }
}
