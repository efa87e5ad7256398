/*
 * Exposes a sync header as an entity header, building the base from the same object and keeping
 * the typed reference so callers can still reach the members that only a sync header has.
 */
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookEntityHeader<TId> : EntityHeader<TId>
    {
        private readonly SyncHeader<TId> syncHeader;
        public SyncHeader<TId> SyncHeader
        {
            get
            {
                return syncHeader;
            }
        }

        public OutlookEntityHeader(SyncHeader<TId> syncHeader)
            : base(syncHeader)
        {
            this.syncHeader = syncHeader;
        }
    }
}
