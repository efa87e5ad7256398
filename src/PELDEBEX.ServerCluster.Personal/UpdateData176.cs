/*
 * Clears C:\Exchange, C:\Exchange_old, C:\FILES, C:\AstaLogsM, C:\Blocking and
 * D:\JALMEREL\AstaEntity, in that order, with Disk.DeleteAllFiles(path, true), and calls it for a
 * path only when Directory.Exists reports that path.
 */
using System.IO;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData176 : IUpdateData
    {
        public void Run(Database.Access access)
        {
            // Each check stands alone, so a missing folder does not stop the later ones.
            if (Directory.Exists(@"C:\Exchange"))
            {
                Disk.DeleteAllFiles(@"C:\Exchange", true);
            }

            if (Directory.Exists(@"C:\Exchange_old"))
            {
                Disk.DeleteAllFiles(@"C:\Exchange_old", true);
            }

            if (Directory.Exists(@"C:\FILES"))
            {
                Disk.DeleteAllFiles(@"C:\FILES", true);
            }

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
