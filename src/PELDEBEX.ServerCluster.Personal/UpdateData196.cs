/*
 * Update step whose Run clears one fixed log folder on the C: drive, and does nothing when that
 * folder does not exist.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData196 : IUpdateData
    {
        /// <param name="access"></param>
        public void Run(Access access)
        {
            if (Directory.Exists("C:/GameCenter/FormAttatch/ext_log"))
            {
                Disk.DeleteAllFiles("C:/GameCenter/FormAttatch/ext_log", true);
            }
        }
    }
}
