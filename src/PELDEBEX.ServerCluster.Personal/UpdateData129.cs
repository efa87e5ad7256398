/*
 * Deletes the per-user files under both the ReportFeedbackCopy and CopyTemplates report folders;
 * each folder is checked on its own, so a missing one is skipped.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData129 : IUpdateData
    {
        public void Run(Access access)
        {
            if (Directory.Exists(@"Reports\ReportFeedbackCopy\users"))
            {
                Disk.DeleteAllFiles(@"Reports\ReportFeedbackCopy\users", true);
            }

            if (Directory.Exists(@"Reports\CopyTemplates\users"))
            {
                Disk.DeleteAllFiles(@"Reports\CopyTemplates\users", true);
            }
        }
    }
}
