/*
 * Deletes the per-user ReportFeedbackCopy files under the relative Reports path, if that folder
 * exists.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData126 : IUpdateData
    {
        public void Run(Access access)
        {
            // The relative path resolves against the process's current directory.
            if (Directory.Exists(@"Reports\ReportFeedbackCopy\users"))
            {
                Disk.DeleteAllFiles(@"Reports\ReportFeedbackCopy\users", true);
            }
        }
    }
}
