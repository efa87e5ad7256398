/*
 * Pairs an antecedent and a dependent device ID to link a drive to a partition.
 */
namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public class DiskDriveToDiskPartitionInfo
    {
        public string AntecedentDeviceID
        {
            get;
            set;
        }

        public string DependentDeviceID
        {
            get;
            set;
        }
    }
}
