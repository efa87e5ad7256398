/*
 * Clears the incoming, temp, outgoing and preview file caches and the log directory with
 * Disk.DeleteAllFiles, one call per directory in that order.
 */
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal;

public class UpdateData206 : IUpdateData
{
    public void Run(Access access)
    {
        Disk.DeleteAllFiles(AppConfig.IncomingFilesCacheDir, true);
        Disk.DeleteAllFiles(AppConfig.TempFilesCacheDir, true);
        Disk.DeleteAllFiles(AppConfig.OutgoingFilesCacheDir, true);
        Disk.DeleteAllFiles(AppConfig.PreviewFilesCacheDir, true);
        Disk.DeleteAllFiles(AppConfig.LogDir, true);
    }
}
