/*
 * Specialises the header pair to a Guid id on the JalneLix side and a generic id type on the
 * external side.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync
{
    public class SyncHeaderPair<TId> : BaseSyncHeaderPair<Guid, TId>
    {
        public SyncHeaderPair(EntityHeader<Guid> jalneLixSyncHeader, EntityHeader<TId> externalSyncHeader)
            : base(jalneLixSyncHeader, externalSyncHeader)
        {
        }

        /// <summary>
        /// Overridden so the copy stays a SyncHeaderPair; the base Clone would build a
        /// BaseSyncHeaderPair, which Equals(object) rejects through its exact-type check.
        /// </summary>
        public override object Clone()
        {
            var obj = new SyncHeaderPair<TId>(JalneLixSyncHeader, ExternalSyncHeader)
            {
                JalneLixLastSyncDate = JalneLixLastSyncDate,
                ExternalLastSyncdate = ExternalLastSyncdate,
                HeaderPairState = HeaderPairState
            };

            return obj;
        }
    }
}
