/*
 * JalneLix-side counterparts of the external sync services. The entity service is wholly abstract,
 * with fetch, save, update, delete, id and header methods for subclasses. The header service
 * leaves the bulk load abstract and supplies removal marking, id reading and copying. Unlike the
 * external side, it takes no clock, stamps removals with DateTime.UtcNow and does not skip default
 * headers.
 */
using System;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public abstract class DefaultSyncJalneLixEntityService<TJalneLixId, TJalneLixHeader, TJalneLixEntity> :
        ISyncJalneLixEntityService<TJalneLixId, TJalneLixHeader, TJalneLixEntity>
    {
        /// <summary>The context header under which a save runs as the account's owner.</summary>
        protected const string HEADER_OWNER_ID = Utils.Common.ContextHeader.UserIdHeaderName;

        public abstract Task<TJalneLixEntity> Get(AccountBase account, TJalneLixId id);
        public abstract Task<TJalneLixEntity> Save(AccountBase account, TJalneLixEntity entity);
        public abstract Task<TJalneLixEntity> Update(AccountBase account, TJalneLixEntity entity);
        public abstract Task Delete(AccountBase account, TJalneLixId id);
        public abstract TJalneLixId GetId(TJalneLixEntity entity);
        public abstract TJalneLixHeader GetEntityHeader(AccountBase account, TJalneLixEntity entity, bool isDeleteOperation);
    }

    public abstract class DefaultSyncJalneLixHeaderService<TJalneLixId, TJalneLixHeader, TSyncHeaderInfo> :
        ISyncJalneLixHeaderService<TJalneLixId, TJalneLixHeader, TSyncHeaderInfo>
        where TJalneLixHeader : Integration.IEntityHeaderBase<TJalneLixId>
    {
        public abstract Task<System.Collections.Generic.IDictionary<TJalneLixId, TJalneLixHeader>> LoadAllJalneLixHeaders(AccountBase account,
            TSyncHeaderInfo originalBaseSyncHeaderInfo,
            TSyncHeaderInfo updatingBaseSyncHeaderInfo);
            
        /// <summary>
        /// With the default Clone, the input is left unchanged. The new copy gets the system UTC
        /// time and IsRemoved set to true.
        /// </summary>
        public TJalneLixHeader MarkAsDeleted(TJalneLixHeader jalneLixHeader)
        {
            TJalneLixHeader result = Clone(jalneLixHeader);

            result.Timestamp = DateTime.UtcNow;
            result.IsRemoved = true;

            return result;
        }

        /// <summary>
        /// Reads Id straight from the header, with no default check.
        /// </summary>
        public virtual TJalneLixId GetJalneLixId(TJalneLixHeader jalneLixHeader)
        {
            return jalneLixHeader.Id;
        }

        /// <summary>
        /// A new empty list on each call, meaning no distinctions unless overridden.
        /// </summary>
        public virtual System.Collections.Generic.IList<string> GetDistinctions(TJalneLixHeader currentJalneLixHeader)
        {
            return new System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// Makes a deep copy by a JSON round trip, so the copy holds only what survives
        /// serialisation, and members the serializer skips come back at their defaults.
        /// </summary>
        protected virtual TJalneLixHeader Clone(TJalneLixHeader jalneLixHeader)
        {
            return jalneLixHeader.ToJson().FromJson<TJalneLixHeader>();
        }
    }
}
