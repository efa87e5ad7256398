/*
 * Serializable status values for IIndex.IndexStatus. Add is first, so it is the zero default.
 */
using System;

namespace PELDEBEX.ServerCluster.Entity
{
    [Serializable]
    public enum IndexStatus
    {
         Add,
         Update,
         Delete,
         Ready,
         Pending,
         Create,
    }
}
