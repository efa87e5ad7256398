using System;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// Outcome of syncing one item, with the time recorded for each side.
    /// </summary>
    [Serializable]
    public class SyncResult
    {
        //Represents the result of the synching of that item.
        public bool Result { get; set; }

        public DateTime LastSyncedJalneLixDateTime { get; set; }

        public DateTime LastSyncedExternalDateTime { get; set; }
    }
}
