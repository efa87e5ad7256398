/*
 * Moves uploaded files into the file depot, records them through the binary file DAO and reads
 * stored files back by id. DepotFile builds a relative object path, moves the file under the depot
 * root and saves an entity holding that relative path and the active depot id. Read joins the
 * stored path with the current depot root.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class BinaryFileService : IBinaryFileService, PELDEBEX.ServerCluster.BinaryFile.Delegate.IFileTransferServer
    {
        private readonly IBinaryDepotService binaryDepotService;
        private readonly IBinaryFileDao binaryFileDao;
        private readonly IDateTime dateTime;
        private readonly IGuid guid;

        public BinaryFileService(IBinaryDepotService binaryDepotService, IBinaryFileDao binaryFileDao,
                                 IDateTime dateTime, IGuid guid)
        {
            this.binaryDepotService = binaryDepotService;
            this.binaryFileDao = binaryFileDao;
            this.dateTime = dateTime;
            this.guid = guid;
        }

        /// <summary>
        /// Runs inside a repeatable-read transaction through the Spring attribute; the size is read
        /// before the move because the source path no longer exists afterwards.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public Guid DepotFile(BinaryFileUploadType type, string path)
        {
            var fileInfo = new FileInfo(path);
            var fileSize = fileInfo.Length;
            var depotPath = binaryDepotService.GetDepotPath();
            var now = dateTime.UtcNow;
            var ext = Path.GetExtension(path);
            // Gives objects/{type}/{year}/{month}/{day}/{new guid}{extension} from the UTC clock,
            // with month and day unpadded, so month 3 yields folder 3; the fresh guid keeps names
            // apart within one day.
            var objectPath = Path.Combine("objects",
                                          type.ToString(),
                                          now.Year.ToString(CultureInfo.InvariantCulture),
                                          now.Month.ToString(CultureInfo.InvariantCulture),
                                          now.Day.ToString(CultureInfo.InvariantCulture),
                                          $"{guid.NewGuid()}{ext}");
            var fullPath = Path.Combine(depotPath, objectPath);
            Disk.SafeCreateDirectory(Path.GetDirectoryName(fullPath));
            File.Move(path,fullPath);
            var depotId = binaryDepotService.GetActiveDepotId();
            var entity = new Common.BinaryFile
                         {
                             ObjectPath = objectPath,
                             ConversionFlag = ConversionFlag.Data,
                             Type = type,
                             Size = fileSize,
                             DepotId = depotId
                         };
            binaryFileDao.Save(entity);
            return entity.Id;
        }

        public byte[] Read(Guid binaryFileId)
        {
            var entity = binaryFileDao.Get(binaryFileId);
            // Returns null when no entity exists; the leading separator is trimmed because
            // Path.Combine returns a rooted second argument unchanged, which would drop the depot
            // root.
            return entity == null ? null : File.ReadAllBytes(Path.Combine(binaryDepotService.GetDepotPath(), entity.ObjectPath.TrimStart(Path.DirectorySeparatorChar)));
        }
    }
}
