/*
 * Plain record of one volume: nullable capacity, free space and drive type, plus caption, device
 * ID, serial number, drive letter and name.
 */
namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public class VolumeInfo
    {
        /// <summary>
        /// Named Capacity here, where LogicalDiskInfo uses Size; unlike there, no formatted or
        /// percentage views exist.
        /// </summary>
        public long? Capacity
        {
            get;
            set;
        }

        public string Caption
        {
            get;
            set;
        }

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

        public string SerialNumber
        {
            get;
            set;
        }

        public string DriveLetter
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

    }
}
