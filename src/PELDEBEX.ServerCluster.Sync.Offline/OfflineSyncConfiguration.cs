/*
 * Empty serializable class with no members; it carries no settings of its own.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    [Serializable]
    public class OfflineSyncConfiguration
    {
    }
}
