/*
 * Clears eight fixed folders in a set order, each through DeleteDirectory; the database access
 * argument is unused.
 */
namespace PELDEBEX.ServerCluster.Personal;

using System.IO;
using PELDEBEX.Utils.Common;

public class UpdateData90 : IUpdateData {
    public void Run(Database.Access access) {
        DeleteDirectory(@"C:\Inetpub\grouptestsite\VMEW\HotFile\資訊商刪除檔出清歷史資料\股市新聞");
        DeleteDirectory(@"C:\Inetpub\grouptestsite\VMEW\HotFile\資訊商刪除檔出清歷史資料\鉅亨新聞");
        DeleteDirectory(@"C:\Inetpub\grouptestsite\Inetpub\MyFile\即時新聞\CMOT");
        DeleteDirectory(@"C:\Inetpub\grouptestsite\Inetpub\MyFile\市場新聞\CMOT");
        DeleteDirectory(@"C:\Inetpub\grouptestsite\Inetpub\MyFile\個股新聞\CMOT");
        DeleteDirectory(@"C:\Inetpub\grouptestsite\COIN\image\Temp");
        DeleteDirectory(@"C:\Inetpub\grouptestsite\Inetpub\MyFile\績優金選");
        DeleteDirectory(@"C:\Inetpub\grouptestsite\COIN\image\阿發自主觀察");
    }

    /// <summary>
    /// Checking existence first means a missing folder is skipped without error, and the remaining
    /// calls in Run still go ahead.
    /// </summary>
    private static void DeleteDirectory(string directory) {
        if (Directory.Exists(directory)) {
            Disk.DeleteAllFiles(directory, true);
        }
    }
}
