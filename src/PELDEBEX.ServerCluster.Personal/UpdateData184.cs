/*
 * Clears one image directory under the web data folder by calling Disk.DeleteAllFiles with true,
 * doing nothing when the directory does not exist.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData184: IUpdateData
    {
        public void Run(Access access)
        {
            var dir = @"/data/Personal.Web/App_Data/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
        }
    }
}
