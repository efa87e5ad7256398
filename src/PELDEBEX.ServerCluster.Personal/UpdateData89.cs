/*
 * Passes one stock news folder to Disk.DeleteAllFiles with the flag true, only when that folder
 * exists.
 */
#nullable enable

namespace PELDEBEX.ServerCluster.Personal;

using System.IO;
using PELDEBEX.Utils.Common;

public class UpdateData89 : IUpdateData {
    public void Run(Database.Access access) {
        var directory = @"C:\Inetpub\grouptestsite\Inetpub\MyFile\個股新聞\CMOT";
        if (Directory.Exists(directory)) { 
            Disk.DeleteAllFiles(directory, true);
        }
    }
}
