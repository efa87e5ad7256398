/*
 * Describes one partition by caption, device ID, name and nullable sizes.
 */
namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public class DiskPartitionInfo
    {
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

        public string Name
        {
            get;
            set;
        }

        public long? BlockSize
        {
            get;
            set;
        }

        public long? NumberOfBlocks
        {
            get;
            set;
        }

        /// <summary>
        /// Set on its own; nothing here ties Size to BlockSize times NumberOfBlocks, so the three
        /// can disagree.
        /// </summary>
        public long? Size
        {
            get;
            set;
        }
    }
}
