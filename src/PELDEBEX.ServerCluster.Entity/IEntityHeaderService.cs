/*
 * Adds two per-user bulk loads of sync headers, keyed by Guid, to the object header service.
 * Header types must derive from GuidIdSyncHeader.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    public interface IEntityHeaderService<TEntitySyncHeader> : IObjectHeaderService<TEntitySyncHeader> where TEntitySyncHeader : GuidIdSyncHeader
    {
        /// <summary>
        /// One overload takes a last-synced time and the other an explicit id list.
        /// </summary>
        IDictionary<Guid, TEntitySyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime);

        IDictionary<Guid, TEntitySyncHeader> LoadAll(Guid userId, IList<Guid> idList);
    }
}
