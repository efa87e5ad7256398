/*
 * Pairs an antecedent and a dependent device ID, with optional starting and ending addresses, to
 * link a logical disk to a partition.
 */
namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public class LogicalDiskToPartitionInfo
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

        public long? StartingAddress
        {
            get;
            set;
        }

        public long? EndingAddress
        {
            get;
            set;
        }
    }
}
