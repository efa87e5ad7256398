/*
 * Describes one logical disk and adds read-only views: free space and size passed through
 * Format.FormatSize, and the free share of the disk.
 */
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public class LogicalDiskInfo
    {
        public string DeviceID
        {
            get;
            set;
        }

        public uint? DriveType
        {
            get;
            set;
        }

        public long? FreeSpace
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public long? Size
        {
            get;
            set;
        }

        public string VolumeName
        {
            get;
            set;
        }

        public string VolumeSerialNumber
        {
            get;
            set;
        }

        public string FreeGB
        {
            get
            {
                // A missing FreeSpace yields null rather than a formatted string; SizeGB treats a
                // missing Size the same way.
                if(!FreeSpace.HasValue)
                {
                    return null;
                }
                return Format.FormatSize(FreeSpace.Value);
            }
        }

        public string SizeGB
        {
            get
            {
                if(!Size.HasValue)
                {
                    return null;
                }
                return Format.FormatSize(Size.Value);
            }
        }

        public double? FreePercent
        {
            get
            {
                // Missing values and a zero Size return 0, not null, which also avoids dividing by
                // zero.
                if (FreeSpace == null || Size == null || Size == 0)  return 0;
                // A fraction, not a percentage: FreeSpace 25 and Size 100 give 0.25.
                return (double)FreeSpace.Value / Size;
            }
        }
    }
}
