/*
 * Manages a scratch folder for exported email files. It hands out random file and directory paths
 * under one base path, and converts between full paths and short file ids, which are bare file
 * names resolved against that base.
 */
using System;
using System.IO;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Utils.Redemption
{
    public class FileInfoService : IFileInfoService
    {
        private readonly string basePath;
        
        public FileInfoService(string basePath)
        {
            this.basePath = basePath;
        }

        /// <summary>
        /// Without an argument, the base is PELDEBEX\CRD\Tmp under the user's application data
        /// folder, and Disk.DeleteAllFiles runs on it before the folder is ensured to exist.
        /// </summary>
        public FileInfoService()
        {
            var localApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            this.basePath = Path.Combine(localApplicationData, "PELDEBEX", "CRD", "Tmp");
            
            Disk.DeleteAllFiles(basePath, false);
            Disk.SafeCreateDirectory(basePath);
        }

        public string GetRandomFileName(string extension)
        {
            return Disk.GetTempFileNameWithFullPath(basePath, extension);
        }

        public string GetRandomDirectory()
        {
            var randomDirectory = Disk.GetTempFileNameWithFullPath(basePath, null);
            Disk.SafeCreateDirectory(randomDirectory);
            return randomDirectory;
        }

        public void CleanAllFiles()
        {
            Disk.DeleteAllFiles(basePath, false);
        }

        /// <summary>
        /// The round trip holds only for files directly inside basePath: basePath\a.html gives
        /// "a.html", which maps back to basePath\a.html.
        /// </summary>
        public string GetFileIdFromFileName(string fileName)
        {
            return Path.GetFileName(fileName);
        }

        public string GetFileNameFromFileId(string fileId)
        {
            return Path.Combine(basePath, fileId);
        }
    }
}
