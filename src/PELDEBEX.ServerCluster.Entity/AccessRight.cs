using System;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Access rights
    /// </summary>
    [Flags]
    public enum AccessRight
    {
        /// <summary>
        /// Represent for none privilege
        /// </summary>
        None    = 0x00000000,
        /// <summary>
        /// Represent for Read privilege
        /// </summary>
        Read    = 0x00000001,
        /// <summary>
        /// Represent for create new item
        /// </summary>
        Create  = 0x00000002,
        /// <summary>
        /// Represent for edit current item
        /// </summary>
        Edit    = 0x00000004,
        /// <summary>
        /// Represent for delete current item
        /// </summary>
        Delete  = 0x00000008,
        /// <summary>
        /// Represent for share current item
        /// </summary>
        Share   = 0x00000010
    }
}
