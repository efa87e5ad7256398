using System;
using PELDEBEX.ServerCluster.Object;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Model for the synchronization header.
    /// </summary>
    [Serializable]
    [DataContract]
    public class NoteSyncHeader : GuidIdSyncHeader
    {
    }
}
