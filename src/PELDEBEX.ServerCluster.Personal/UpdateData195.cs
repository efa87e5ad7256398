/*
 * Update step whose Run clears two fixed logo folders on the C: drive, each only if that folder
 * exists.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData195 : IUpdateData
    {
        /// <param name="access"></param>
        public void Run(Access access)
        {
            if (Directory.Exists("C:/GameCenter/FormAttatch/ext_logo"))
            {
                Disk.DeleteAllFiles("C:/GameCenter/FormAttatch/ext_logo", true);
            }
            // Checked independently of the first folder, so this one is still cleared when the
            // other is absent.
            if (Directory.Exists("C:/GameCenter/FormAttatch/ext_logoSub"))
            {
                Disk.DeleteAllFiles("C:/GameCenter/FormAttatch/ext_logoSub", true);
            }
        }
    }
}
