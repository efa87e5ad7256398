/*
 * Runs as an update step: when the shared person-files logic folder exists, Disk.DeleteAllFiles is
 * called on it; when it is missing, nothing happens.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData151 : IUpdateData
    {
        public void Run(Access access)
        {
            //archivos de perfiles de personas
            if (Directory.Exists("/Shared/PersonalResources/PersonFiles/logic"))
            {
                Disk.DeleteAllFiles("/Shared/PersonalResources/PersonFiles/logic", true);
            }
        }
    }
}
