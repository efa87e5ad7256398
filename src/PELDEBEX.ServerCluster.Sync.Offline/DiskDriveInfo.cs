/*
 * Plain record of one physical drive's reported fields, with nullable size and partition count so
 * a missing value stays distinct from zero.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public class DiskDriveInfo
    {
        public string Status
        {
            get;
            set;
        }

        public long? Size
        {
            get;
            set;
        }

        public string SerialNumber
        {
            get;
            set;
        }

        public string Model
        {
            get;
            set;
        }

        public string LastErrorCode
        {
            get;
            set;
        }

        public string DeviceId
        {
            get;
            set;
        }

        public string Caption
        {
            get;
            set;
        }

        public uint? Partitions
        {
            get;
            set;
        }

        /// <summary>
        /// Caller-set flag with no effect inside this class.
        /// </summary>
        public bool IsChecked
        {
            get;
            set;
        }

        public bool IsStatusOk
        {
            get
            {
                // Exact, case-sensitive match, so "ok", "OK " or a null Status all give false.
                return Status == "OK";
            }
        }

    }
}
