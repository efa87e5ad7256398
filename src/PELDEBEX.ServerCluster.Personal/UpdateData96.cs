/*
 * Deletes the files of one old pipeline directory, resolved from the current drive's root, but
 * only when Directory.Exists finds it.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData96 : IUpdateData
    {
        public void Run(Access access)
        {
            //Old folders
            if (Directory.Exists(@"\Extranet.TIS\Pipelines\DataPlan\Employee"))
            {
                Disk.DeleteAllFiles(@"\Extranet.TIS\Pipelines\DataPlan\Employee", true);
            }
        }
    }
}
