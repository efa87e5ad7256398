/*
 * Clears eight old directories under \Extranet.TIS, each resolved from the current drive's root.
 * Each one is passed to Disk.DeleteAllFiles with true only after its own Directory.Exists check,
 * so an absent directory is simply skipped.
 */
using System.IO;
using PELDEBEX.ServerCluster.Database;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Personal
{
    public class UpdateData99 : IUpdateData
    {
        public void Run(Access access)
        {
            if (Directory.Exists(@"\Extranet.TIS\Configuration"))
            {
                Disk.DeleteAllFiles(@"\Extranet.TIS\Configuration", true);
            }
            if (Directory.Exists(@"\Extranet.TIS\Configuration.DK"))
            {
                Disk.DeleteAllFiles(@"\Extranet.TIS\Configuration.DK", true);
            }
            if (Directory.Exists(@"\Extranet.TIS\Configuration.DV"))
            {
                Disk.DeleteAllFiles(@"\Extranet.TIS\Configuration.DV", true);
            }
            if (Directory.Exists(@"\Extranet.TIS\PerformanceIndicators"))
            {
                Disk.DeleteAllFiles(@"\Extranet.TIS\PerformanceIndicators", true);
            }
            // Same path that UpdateData96 clears; the existence check guards it here as well.
            if (Directory.Exists(@"\Extranet.TIS\Pipelines\DataPlan\Employee"))
            {
                Disk.DeleteAllFiles(@"\Extranet.TIS\Pipelines\DataPlan\Employee", true);
            }
            if (Directory.Exists(@"\Extranet.TIS\PerformanceIndicators.DK"))
            {
                Disk.DeleteAllFiles(@"\Extranet.TIS\PerformanceIndicators.DK", true);
            }
            if (Directory.Exists(@"\Extranet.TIS\PerformanceIndicators.DV"))
            {
                Disk.DeleteAllFiles(@"\Extranet.TIS\PerformanceIndicators.DV", true);
            }
            if (Directory.Exists(@"\Extranet.TIS\PerformanceIndicators.TG"))
            {
                Disk.DeleteAllFiles(@"\Extranet.TIS\PerformanceIndicators.TG", true);
            }
        }
    }
}
