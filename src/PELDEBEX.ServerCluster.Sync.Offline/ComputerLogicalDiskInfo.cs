/*
 * Pairs one logical disk's details with the partitions under it, keyed by string.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public class ComputerLogicalDiskInfo
    {
        public string DeviceID
        {
            get;
            set;
        }

        public LogicalDiskInfo LogicalDiskInfo
        {
            get;
            set;
        }

        public IDictionary<string, DiskPartitionInfo> DiskPartitionDictionary
        {
            get;
            set;
        }

        public ComputerLogicalDiskInfo()
        {
            // Only the dictionary is created here; LogicalDiskInfo stays null until a caller sets
            // it.
            DiskPartitionDictionary = new Dictionary<string, DiskPartitionInfo>();
        }
    }
}
