/*
 * Holds a machine's storage picture as two string-keyed maps, one of physical disks and one of
 * logical disks.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public class ComputerStorageInfo
    {
        public ComputerStorageInfo()
        {
            // Both maps start empty rather than null, though the public setters can still replace
            // them.
            ComputerDiskDictionary = new Dictionary<string,ComputerDiskInfo>();
            ComputerLogicalDiskDictionary = new Dictionary<string, ComputerLogicalDiskInfo>();
        }

        public Dictionary<string, ComputerDiskInfo> ComputerDiskDictionary
        {
            get;
            set;
        }

        public Dictionary<string, ComputerLogicalDiskInfo> ComputerLogicalDiskDictionary
        {
            get;
            set;
        }
    }
}
