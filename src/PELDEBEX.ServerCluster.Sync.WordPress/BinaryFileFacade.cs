/*
 * Copies an uploaded file into the active file depot, under a folder built from the related entity
 * type, the upload type and the UTC date. It then inserts a BinaryFile row pointing at the copy
 * and returns the Guid from EntityDao.Insert.
 */
using System;
using PELDEBEX.ServerCluster.BinaryFile;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using File = System.IO.File;
using FileInfo = System.IO.FileInfo;
using Path = System.IO.Path;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class BinaryFileFacade : IBinaryFileFacade
    {
        public Guid SaveFile(string srcFile, EntityType? relatedEntityType, BinaryFileUploadType fileType)
        {
            var depotPath = FileDepotManager.GetDepotPath();
            var depotId = FileDepotManager.GetActiveDepotId();
            var now = DateTime.UtcNow;

            var path = relatedEntityType.HasValue ? relatedEntityType.ToString() : "Unknown";
            // The folder chain is entity type ("Unknown" when none), then upload type, year, month
            // and day. Month and day are not zero-padded, so month 3 and day 5 give the segments
            // "3" and "5".
            var relativePath = Path.Combine(Disk.GetTempFileNameWithFullPath(Path.Combine(path, fileType.ToString(), now.Year.ToString(), now.Month.ToString(), now.Day.ToString())), Path.GetFileName(srcFile));

            var filePath = Path.Combine(Path.GetFullPath(depotPath), relativePath);
            filePath = Disk.GetMaxFilePath(Disk.RemoveInvalidChar(filePath));

            Disk.SafeCreateDirectory(Path.GetDirectoryName(filePath));
            File.Copy(srcFile, filePath);
            var size = new FileInfo(srcFile).Length;

            // Recomputed from the final sanitized path so ObjectPath matches the file actually
            // written. Leading separators are stripped so the path stays relative to the depot.
            relativePath = filePath.Substring(Path.GetFullPath(depotPath).Length).TrimStart('\\', Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);

            var file = new ServerCluster.Common.BinaryFile
            {
                DepotId = depotId,
                ObjectPath = relativePath,
                Type = EquatableUtils.ParseEnum<BinaryFileUploadType>(fileType.ToString()),
                Size = size
            };

            using (var db = Access.NewAccess("JalneLixAccount"))
            {
                return EntityDao<ServerCluster.Common.BinaryFile>.Insert(db, file);
            }
        }
    }
}
