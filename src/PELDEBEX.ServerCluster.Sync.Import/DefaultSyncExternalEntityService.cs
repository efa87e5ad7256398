/*
 * Base classes for the external side of a sync. The entity service leaves fetching, saving,
 * updating, deleting, id reading and header building to subclasses. The header service adds shared
 * header handling on top of an abstract bulk header load. Both store an injected IDateTime, and
 * the header service's MarkAsDeleted stamps removals from it rather than from the system clock.
 */
using System;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public abstract class DefaultSyncExternalEntityService<TExternalId, TExternalHeader, TExternalEntity> :
        ISyncExternalEntityService<TExternalId, TExternalHeader, TExternalEntity>
    {
        /// <summary>
        /// Kept for subclasses; nothing in this base class reads it.
        /// </summary>
        protected readonly IDateTime m_dateTime;

        protected DefaultSyncExternalEntityService(IDateTime dateTime)
        {
            m_dateTime = dateTime;
        }

        public abstract Task<TExternalEntity> Get(AccountBase account, TExternalId id);
        public abstract Task<TExternalEntity> Save(AccountBase account, TExternalEntity entity);
        public abstract Task<TExternalEntity> Update(AccountBase account, TExternalEntity entity);
        public abstract Task Delete(AccountBase account, TExternalId id);
        public abstract TExternalId GetId(TExternalEntity entity);
        public abstract TExternalHeader GetEntityHeader(AccountBase account, TExternalEntity entity, bool isDeleteOperation);
    }

    public abstract class DefaultSyncExternalHeaderService<TExternalId, TExternalHeader, TSyncHeaderInfo> :
        ISyncExternalHeaderService<TExternalId, TExternalHeader, TSyncHeaderInfo>
        where TExternalHeader : Integration.IEntityHeaderBase<TExternalId>
    {
        protected readonly IDateTime m_dateTime;

        protected DefaultSyncExternalHeaderService(IDateTime dateTime)
        {
            m_dateTime = dateTime;
        }

        /// <summary>
        /// Does nothing and completes at once. It is not virtual, so a subclass cannot replace it
        /// through this class.
        /// </summary>
        public async Task Init(AccountBase account)
        {
            await Task.CompletedTask;
        }

        public abstract Task<System.Collections.Generic.IDictionary<TExternalId, TExternalHeader>> LoadAllExternalHeaders(AccountBase account,
            TSyncHeaderInfo originalSyncHeaderInfo,
            TSyncHeaderInfo updatingSyncHeaderInfo);

        /// <summary>
        /// A default header, such as null, is returned as is without cloning. Otherwise the result
        /// comes from Clone and is stamped as removed at the current time.
        /// </summary>
        public TExternalHeader MarkAsDeleted(TExternalHeader externalHeader)
        {
            if (externalHeader.IsDefault()) return externalHeader;

            TExternalHeader result = Clone(externalHeader);

            // Time comes from the injected IDateTime, so the stamp follows whatever clock was
            // supplied.
            result.Timestamp = m_dateTime.UtcNow;
            result.IsRemoved = true;

            return result;
        }

        /// <summary>
        /// A default header yields default(TExternalId): null for reference ids, zero or empty for
        /// value types.
        /// </summary>
        public virtual TExternalId GetExternalId(TExternalHeader externalHeader)
        {
            if (externalHeader.IsDefault()) return default;

            return externalHeader.Id;
        }

        /// <summary>
        /// Returns a new empty list on each call, so there are no distinctions unless a subclass
        /// overrides this.
        /// </summary>
        public virtual System.Collections.Generic.IList<string> GetDistinctions(TExternalHeader externalHeader)
        {
            return new System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// Delegates copying to the header's own Clone method.
        /// </summary>
        protected virtual TExternalHeader Clone(TExternalHeader externalHeader)
        {
            return externalHeader.Clone();
        }
    }
}
