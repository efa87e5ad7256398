using System;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// Defines Project Property Types
    /// </summary>
    [Serializable]
    public enum ProjectPropertyType
    {
        /// <summary>
        /// priority type
        /// </summary>
        Priority = 1,
        /// <summary>
        /// status type
        /// </summary>
        Status,
        /// <summary>
        /// type type
        /// </summary>
        Type
    }
}
