using System;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Index
{
    public abstract partial class IndexService<TIDao, TIndex, THistoryIndex>
    {
        /// <summary>
        /// Marks an item as indexed: a live item's index entry becomes Ready; a deleted item's
        /// history entry, whose document has been removed, is dropped.
        /// </summary>
        public virtual void UpdateIndexFields(Guid entityId)
        {
            if (m_objectDao.Exists(entityId))
                m_indexDao.Update(new TIndex { Id = entityId, IndexStatus = IndexStatus.Ready });
            else
                m_indexHistoryDao.Delete(new THistoryIndex { Id = entityId });
        }
    }
}
