/*
 * Deletes files under C:\WTM\Log when the directory exists, and does no database work.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData71 : IUpdateData
    {
        public void Run(Access access)
        {
            if(Directory.Exists(@"C:\WTM\Log"))
                Utils.Common.Disk.DeleteAllFiles(@"C:\WTM\Log", true);
        }
    }
}
