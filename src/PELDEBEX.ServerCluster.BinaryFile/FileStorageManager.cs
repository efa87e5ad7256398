using System;
using System.IO;
using System.Reflection;
using PELDEBEX.ServerCluster.BinaryFile.Delegate;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace PELDEBEX.ServerCluster.BinaryFile
{
    /// <summary>
    /// This is the implementation of IFileStorageManager
    /// </summary>
    public class FileStorageManager :
        BinaryFile.Delegate.IFileStorageManager
    {
        #region Constructor

        static readonly Microsoft.Extensions.Logging.ILogger logger = PELDEBEX.Utils.Common.AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private static string _strTempDir;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public FileStorageManager()
        {
            logger.LogDebug($"Created");
        }//Constructor
        #endregion

        #region IFileStorageManager Members

        /// <summary>
        /// Save a file to storage and return the id
        /// </summary>
        /// <param name="filename">Source file physical name</param>
        /// <param name="transferFileInfo">transfer file information object</param>
        /// <returns>file id</returns>
        public Guid Save(string filename, TransferFileInfo transferFileInfo)
        {
            // Update a BinaryFile
            if (transferFileInfo.BinaryFileId != Guid.Empty)
            {
                // Replacing an existing file keeps its id; only the content and size change.
                string destFilename = GetFilename(transferFileInfo.BinaryFileId);

                // The old file is removed first because File.Move fails when the destination
                // exists.
                Disk.SafeDelete(destFilename);
                File.Move(filename, destFilename);

                filename = destFilename;

                using (Access db = Access.NewAccess("BinaryFile"))
                {
                    PELDEBEX.ServerCluster.Common.BinaryFile binaryFile = EntityDao<PELDEBEX.ServerCluster.Common.BinaryFile>.Read(db, transferFileInfo.BinaryFileId);
                    // Size is refreshed from the moved file so the record matches the new content.
                    binaryFile.Size = new FileInfo(filename).Length;
                    EntityDao<PELDEBEX.ServerCluster.Common.BinaryFile>.Update(db, binaryFile);
                }

                return transferFileInfo.BinaryFileId;
            }
            // A new id is created only when no existing id was supplied.
            return FileDepotManager.SaveBinaryFile(transferFileInfo.DestFilePathWithoutDepot, transferFileInfo.FileType);
        }//Save(string,TransferFileInfo)

        /// <summary>
        /// Save a temporary file to depot
        /// </summary>
        /// <param name="filename">Source file name</param>
        /// <returns>The temp file full name</returns>
        public string SaveTempFile(string filename)
        {
            string tempFileName;
            if (_strTempDir == null)
            {
                // The Temp folder is resolved once per process and stays under whichever depot
                // root was current at that time.
                _strTempDir = $"{GetDepotPath()}{Path.DirectorySeparatorChar}Temp";
                DirectoryInfo tempDir = new DirectoryInfo(_strTempDir);
                if (!tempDir.Exists)
                {
                    tempDir.Create();
                }
            }

            tempFileName = string.Format("{0}{1}{2}", _strTempDir, Path.DirectorySeparatorChar, Path.GetFileName(filename));
            // Copy then delete acts as a move that overwrites an existing temp file with the same
            // name.
            File.Copy(filename, tempFileName, true);
            File.Delete(filename);
            logger.LogDebug($"Move {filename} to {tempFileName}");

            return tempFileName;
        }//SaveTempFile(string)

        /// <summary>
        /// make a copy of source file to a dest file and return DestFilePath source file
        /// </summary>
        /// <param name="binaryFileId">source binary file id</param>
        /// <param name="transferFileInfo">dest transfer file information object</param>
        /// <returns>id for new file</returns>
        public Guid Copy(Guid binaryFileId, TransferFileInfo transferFileInfo)
        {
            logger.LogDebug($"Copy Binary From {binaryFileId}");

            // The destination keeps the source file's name but is placed under the current depot
            // root.
            string srcFileName = GetFilename(binaryFileId);

            // Update Destination file name
            transferFileInfo.DestFilename = Path.GetFileName(srcFileName);

            // New Destination file Full file name
            string depotPath = GetDepotPath();

            string destFileName = transferFileInfo.GetNewDestFilePath(depotPath);

            Disk.SafeCreateDirectory(Path.GetDirectoryName(destFileName));

            // Overwrites any existing destination; a new record is then always inserted.
            File.Copy(srcFileName, destFileName, true);

            return FileDepotManager.SaveBinaryFile(transferFileInfo.DestFilePathWithoutDepot, transferFileInfo.FileType);
        }//Copy(Guid, TransferFileInfo)

        /// <summary>
        /// Copy source file to destination file path
        /// </summary>
        /// <param name="srcBinaryFileId">Source Binary file id</param>
        /// <param name="destBinaryFileId">Destination Binary file id</param>
        public void Copy(Guid srcBinaryFileId, Guid destBinaryFileId)
        {
            // Both ids must already resolve to files; no record is changed, only the destination
            // content.
            string srcFileName = GetFilename(srcBinaryFileId);
            string destFileName = GetFilename(destBinaryFileId);

            Disk.SafeCreateDirectory(Path.GetDirectoryName(destFileName));

            File.Copy(srcFileName, destFileName, true);
        }

        /// <summary>
        /// Get file path by id
        /// </summary>
        /// <param name="binaryFileId">binary file id</param>
        /// <returns>physical file name</returns>
        public string GetFilename(Guid binaryFileId)
        {
            return FileDepotManager.GetFileName(binaryFileId);
        }//GetFilename(Guid)

        /// <summary>
        /// Get file name by TransferFileInfo information
        /// </summary>
        /// <param name="transferFileInfo">transfer file information object</param>
        /// <returns>the new physical path of file</returns>
        public string GetFilename(TransferFileInfo transferFileInfo)
        {
            // Update a existing BinaryFile
            if (transferFileInfo.BinaryFileId != Guid.Empty)
            {
                string filename = GetFilename(transferFileInfo.BinaryFileId);
                string updateFilename = transferFileInfo.GetUpdateDestFilePath(filename);
                // The target is cleared so the caller can write a fresh file at that path.
                Disk.SafeDelete(updateFilename);
                return updateFilename;
            }

            string depotPath = GetDepotPath();

            string newDestFilename = transferFileInfo.GetNewDestFilePath(depotPath);
            Disk.SafeDelete(newDestFilename);
            Disk.SafeCreateDirectory(Path.GetDirectoryName(newDestFilename));
            return newDestFilename;
        }//GetFilename(TransferFileInfo)

        /// <summary>
        /// Duplicate a file to Temp file
        /// </summary>
        /// <param name="binaryFileId">Binary Id</param>
        /// <returns>New Binary file id</returns>
        public Guid Duplicate(Guid binaryFileId)
        {
            logger.LogDebug($"Duplicate {binaryFileId}");
            string depotPath, relativePath;

            // Source file
            string srcFilename = FileDepotManager.GetFileName(binaryFileId, out depotPath, out relativePath);

            // Copy to Temp folder
            string duplicateFilename = Path.Combine(Disk.GetTempFileNameWithFullPath(Path.GetDirectoryName(Path.GetDirectoryName(srcFilename)), null), Path.GetFileName(srcFilename));

            // dup to destination folder
            string destDepotPath = GetDepotPath();
            // Rebases the path from the source depot root onto the current depot root so the copy
            // lands in the active depot.
            duplicateFilename = duplicateFilename.Replace(depotPath, destDepotPath);

            Disk.SafeCreateDirectory(Path.GetDirectoryName(duplicateFilename));
            File.Copy(srcFilename, duplicateFilename, true);

            // Save to BinaryFile
            string nRelativePath = (duplicateFilename.Replace(destDepotPath, "")?.TrimStart('\\'));
            // The duplicate inherits the source file's upload type.
            PELDEBEX.ServerCluster.Object.BinaryFileUploadType nType = FileDepotManager.GetFileType(binaryFileId);
            return FileDepotManager.SaveBinaryFile(nRelativePath, nType);
        }//Duplicate(Guid)

        /// <summary>
        /// Get Depot Root Path
        /// </summary>
        /// <returns>Depot Root path</returns>
        public string GetDepotPath()
        {
            return FileDepotManager.GetDepotPath();
        }//GetDepotPath()
        #endregion
    }// FileStorageManager
}// PELDEBEX.ServerCluster.BinaryFile
