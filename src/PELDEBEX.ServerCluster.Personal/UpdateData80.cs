/*
 * Removes files from one temporary image folder by passing it to Disk.DeleteAllFiles with the flag
 * true, only if it exists; the database access argument is unused.
 */
namespace PELDEBEX.ServerCluster.Personal;

using System.Collections.Generic;
using System.IO;
using PELDEBEX.Utils.Common;
/// <summary>
/// 刪除COIN的暫存檔案
/// </summary>
public class UpdateData80 : IUpdateData {
    public void Run(Database.Access access) {
        var directories = new List<string>() {
            @"C:\Inetpub\grouptestsite\COIN\image\Temp"
        };
        foreach (var directory in directories) {
            if (Directory.Exists(directory)) {
                Disk.DeleteAllFiles(directory, true);
            }
        }
    }
}
