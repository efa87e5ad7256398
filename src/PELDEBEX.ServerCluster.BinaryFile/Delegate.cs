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

    /// <summary>The server's side of a file transfer: a file put into the depot, and a stored file's content.</summary>
    public interface IFileTransferServer
    {
        Guid DepotFile(BinaryFileUploadType type, string path);

        byte[] Read(Guid binaryFileId);
    }

    /// <summary>A file transfer of a sender that runs on the server's machine: it hands files over by their local path.</summary>
    public interface ILocalFileTransferClient
    {
        string GetFile(Guid binaryFileId);

        byte[] GetFileBytes(Guid binaryFileId);

        Guid UploadFile(TransferFileInfo transferFileInfo);

        Guid UploadFileBytes(TransferFileInfo transferFileInfo, byte[] bytes);
    }

    /// <summary>
    /// The file transfer of one sender on the server's machine: a file taken out of the depot is written under the
    /// sender's folder of the temporary folder; a file or bytes handed in are put into the depot.
    /// </summary>
    public class FileTransferClient : ILocalFileTransferClient
    {
        private readonly IFileTransferServer _server;
        private readonly string _folder;

        public FileTransferClient(IFileTransferServer server, string senderKey)
        {
            _server = server;
            _folder = Path.Combine(Path.GetTempPath(), senderKey);
        }

        public string GetFile(Guid binaryFileId)
        {
            Directory.CreateDirectory(_folder);
            var filename = Path.Combine(_folder, binaryFileId.ToString("N"));
            File.WriteAllBytes(filename, _server.Read(binaryFileId));
            return filename;
        }

        public byte[] GetFileBytes(Guid binaryFileId)
        {
            return _server.Read(binaryFileId);
        }

        public Guid UploadFile(TransferFileInfo transferFileInfo)
        {
            return _server.DepotFile(transferFileInfo.FileType, transferFileInfo.SourceFilename);
        }

        public Guid UploadFileBytes(TransferFileInfo transferFileInfo, byte[] bytes)
        {
            Directory.CreateDirectory(_folder);
            var filename = Path.Combine(_folder, Guid.NewGuid().ToString("N") + Path.GetExtension(transferFileInfo.DestFilename));
            File.WriteAllBytes(filename, bytes);
            return _server.DepotFile(transferFileInfo.FileType, filename);
        }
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
            : this(filename, null, authorEntity, fileType)
        {
        }

        /// <summary>The file <paramref name="filename"/> stored under the name <paramref name="destFilename"/> (its own name when null).</summary>
        public TransferFileInfo(string filename, string destFilename, Object.Entity authorEntity, BinaryFileUploadType fileType)
        {
            SourceFilename = filename;
            DestFilename = destFilename ?? Path.GetFileName(filename);
            AuthorEntity = authorEntity;
            FileType = fileType;
            _folder = Path.Combine(fileType.ToString(), Guid.NewGuid().ToString("N"));
        }

        public TransferFileInfo(FileUploadArgs fileUploadArgs)
            : this(fileUploadArgs.Filename, fileUploadArgs.AuthorEntity, fileUploadArgs.BinaryFileUploadType)
        {
        }

        public Guid BinaryFileId { get; set; }

        public string SourceFilename { get; }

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
