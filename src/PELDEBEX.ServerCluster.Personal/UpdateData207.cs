/*
 * Clears the outgoing and preview file caches and the log directory with Disk.DeleteAllFiles, one
 * directory after another.
 */
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal;

public class UpdateData207 : IUpdateData
{
    public void Run(Access access)
    {
        Utils.Common.Disk.DeleteAllFiles(AppConfig.OutgoingFilesCacheDir, true);
        Utils.Common.Disk.DeleteAllFiles(AppConfig.PreviewFilesCacheDir, true);
        Utils.Common.Disk.DeleteAllFiles(AppConfig.LogDir, true);
    }
}
