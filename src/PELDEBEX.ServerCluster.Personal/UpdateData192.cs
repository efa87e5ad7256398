/*
 * Clears two image folders under the mail template directory, calling Disk.DeleteAllFiles with
 * true on each and skipping any folder that does not exist.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData192 : IUpdateData
    {
        public void Run(Access access)
        {
            var dir = @"/data/Personal.Web/PK_Mail/Template/APP_Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
            dir = @"/data/Personal.Web/PK_Mail/Template/Image";
            {
                if (Directory.Exists(dir))
                {
                    Disk.DeleteAllFiles(dir, true);
                }
            }
        }
    }
}
