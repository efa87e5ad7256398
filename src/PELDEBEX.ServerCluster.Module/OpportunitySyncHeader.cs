/*
 * Declares no members; all state, equality and hashing come from GuidIdSyncHeader.
 */
namespace PELDEBEX.ServerCluster.Module
{
    using System;
    using System.Runtime.Serialization;
    using PELDEBEX.ServerCluster.Object;

    [DataContract]
    [Serializable]
    public class OpportunitySyncHeader : GuidIdSyncHeader
    {
    }
}
