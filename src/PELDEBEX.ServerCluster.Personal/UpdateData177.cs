/*
 * Runs Disk.DeleteAllFiles(path, true) on C:\AstaLogsM, C:\Blocking and D:\JALMEREL\AstaEntity in
 * turn, each only when Directory.Exists reports that folder, so absent ones are passed over.
 */
using System.IO;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData177 : IUpdateData
    {
        public void Run(Database.Access access)
        {
            if (Directory.Exists(@"C:\AstaLogsM"))
            {
                Disk.DeleteAllFiles(@"C:\AstaLogsM", true);
            }

            if (Directory.Exists(@"C:\Blocking"))
            {
                Disk.DeleteAllFiles(@"C:\Blocking", true);
            }

            if (Directory.Exists(@"D:\JALMEREL\AstaEntity"))
            {
                Disk.DeleteAllFiles(@"D:\JALMEREL\AstaEntity", true);
            }
        }
    }
}
