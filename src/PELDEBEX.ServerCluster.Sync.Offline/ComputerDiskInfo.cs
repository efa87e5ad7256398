/*
 * Groups one drive's details with its partitions, keyed by string, and the IDs of its logical
 * partitions. The constructor fills the drive record and both collections, so callers can add to
 * them at once.
 */
using System.Collections.Generic;
using System.Linq;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public class ComputerDiskInfo
    {
        public string DeviceID
        {
            get;
            set;
        }

        public DiskDriveInfo DiskDriveInfo
        {
            get;
            set;
        }

        public IDictionary<string, DiskPartitionInfo> DiskPartitionDictionary
        {
            get;
            set;
        }

        public IList<string> LogicalPartitionDeviceIdList
        {
            get;
            set;
        }

        public ComputerDiskInfo()
        {
            DiskDriveInfo = new DiskDriveInfo();
            DiskPartitionDictionary = new Dictionary<string, DiskPartitionInfo>();
            LogicalPartitionDeviceIdList = new List<string>();
        }

        public string LogicalPartitionDeviceIdString
        {
            get
            {
                // Aggregate with no seed throws on an empty list, hence the early null; ["C:",
                // "D:"] joins to "C:, D:", and a single entry comes back unchanged.
                if(LogicalPartitionDeviceIdList.Count == 0)
                {
                    return null;
                }
                return LogicalPartitionDeviceIdList.Aggregate((res, deviceId) => res + ", " + deviceId);
            }
        }
    }
}
