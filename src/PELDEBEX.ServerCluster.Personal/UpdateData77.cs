/*
 * Removes files from a fixed set of five folders on the local disk. Each folder that currently
 * exists is passed to Disk.DeleteAllFiles with the flag true, and the database access argument is
 * not used.
 */
namespace PELDEBEX.ServerCluster.Personal;

using System.Collections.Generic;
using System.IO;
using PELDEBEX.Utils.Common;
/// <summary>
/// 刪除新聞相關的檔案
/// </summary>
public class UpdateData77 : IUpdateData {
    public void Run(Database.Access access) {
        var directories = new List<string>() {
            @"C:\Inetpub\grouptestsite\VMEW\HotFile\資訊商刪除檔出清歷史資料\股市新聞",
            @"C:\Inetpub\grouptestsite\VMEW\HotFile\資訊商刪除檔出清歷史資料\鉅亨新聞",
            @"C:\Inetpub\grouptestsite\Inetpub\MyFile\市場新聞\CMOT",
            @"C:\Inetpub\grouptestsite\Inetpub\MyFile\個股新聞\CMOT",
            @"C:\Inetpub\grouptestsite\VMEW\HotFile\資訊商刪除檔出清歷史資料\配息通知_已砍除"
        };
        foreach (var directory in directories) {
            // A missing folder is skipped, so it makes no call and doesn't stop the loop.
            if (Directory.Exists(directory)) {
                Disk.DeleteAllFiles(directory, true);
            }
        }
    }
}
