/*
 * Deletes the per-user CopyTemplates report files, if that folder exists under the relative
 * Reports path.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData135 : IUpdateData
    {
        public void Run(Access access)
        {
            if (Directory.Exists(@"Reports\CopyTemplates\users"))
            {
                Disk.DeleteAllFiles(@"Reports\CopyTemplates\users", true);
            }
        }
    }
}
