using System;
using System.IO;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.BinaryFile.Delegate
{
    public interface IFileStorageManager
    {
        Guid Save(string filename, TransferFileInfo transferFileInfo);

        string SaveTempFile(string filename);

        Guid Copy(Guid binaryFileId, TransferFileInfo transferFileInfo);

        void Copy(Guid srcBinaryFileId, Guid destBinaryFileId);

        string GetFilename(Guid binaryFileId);

        string GetFilename(TransferFileInfo transferFileInfo);

        Guid Duplicate(Guid binaryFileId);

        string GetDepotPath();
    }

    /// <summary>
    /// A file on its way into the depot. A new file goes to its own folder under the folder of
    /// its upload type (&lt;type&gt;/&lt;folder&gt;/&lt;name&gt;, relative to the depot root); a
    /// file that replaces the one of BinaryFileId is first written beside it.
    /// </summary>
    [Serializable]
    public class TransferFileInfo
    {
        private readonly string _folder;

        public TransferFileInfo(string filename, Object.Entity authorEntity, BinaryFileUploadType fileType)
        {
            DestFilename = Path.GetFileName(filename);
            AuthorEntity = authorEntity;
            FileType = fileType;
            _folder = Path.Combine(fileType.ToString(), Guid.NewGuid().ToString("N"));
        }

        public TransferFileInfo(FileUploadArgs fileUploadArgs)
            : this(fileUploadArgs.Filename, fileUploadArgs.AuthorEntity, fileUploadArgs.BinaryFileUploadType)
        {
        }

        public Guid BinaryFileId { get; set; }

        public Object.Entity AuthorEntity { get; set; }

        public BinaryFileUploadType FileType { get; set; }

        public string DestFilename { get; set; }

        public string DestFilePathWithoutDepot => Path.Combine(_folder, DestFilename);

        public string GetNewDestFilePath(string depotPath)
        {
            return Path.Combine(depotPath, DestFilePathWithoutDepot);
        }

        public string GetUpdateDestFilePath(string filename)
        {
            return filename + ".upload";
        }
    }
}
