/*
 * Fixes the first id type of BaseHeaderIdPair to Guid, adding no members.
 */
using System;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Sync
{
    [Serializable]
    [DataContract]
    public class HeaderIdPair<TId> : BaseHeaderIdPair<Guid, TId>
    {
    }
}
