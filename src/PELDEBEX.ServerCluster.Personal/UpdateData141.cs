/*
 * Deletes the per-user files under both the CopyTemplates and CopyNewlyUploadedPictures report
 * folders; each folder is checked on its own, so a missing one is skipped.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData141 : IUpdateData
    {
        public void Run(Access access)
        {
            if (Directory.Exists(@"Reports\CopyTemplates\users"))
            {
                Disk.DeleteAllFiles(@"Reports\CopyTemplates\users", true);
            }

            if (Directory.Exists(@"Reports\CopyNewlyUploadedPictures\users"))
            {
                Disk.DeleteAllFiles(@"Reports\CopyNewlyUploadedPictures\users", true);
            }
        }
    }
}
