/*
 * Exposes the id, removal flag and last update time of a SyncHeader as read-only properties that
 * read through to the wrapped instance, which the constructor stores unchecked.
 */
using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync
{
    public class EntityHeader<TId>
    {
        #region Members

        protected readonly SyncHeader<TId> m_syncHeader;

        #endregion

        #region Properties

        public TId Id => m_syncHeader.Id;
        public bool IsRemoved => m_syncHeader.IsRemoved;
        public DateTime? LastUpdate => m_syncHeader.LastUpdate;

        #endregion

        #region Constructor(s)

        public EntityHeader(SyncHeader<TId> syncHeader)
        {
            m_syncHeader = syncHeader;
        }

        #endregion
    }
}
