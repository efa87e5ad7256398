/*
 * Declares the category sync header service, which has the same four LoadAll overloads as the
 * calendar's plus two LoadAllOwnedAndShared overloads, all returning headers keyed by Guid.
 */
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ICategorySyncHeaderService : IEntityHeaderService<CategorySyncHeader>
    {
        IDictionary<Guid, CategorySyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime);
        IDictionary<Guid, CategorySyncHeader> LoadAll(Guid userId, IList<Guid> idList);
        IDictionary<Guid, CategorySyncHeader> LoadAll(DateTime lastSyncedDateTime);
        IDictionary<Guid, CategorySyncHeader> LoadAll(IList<Guid> idList);
        /// <summary>
        /// Taken by name, these also cover categories shared to the user, which CategoryLongService
        /// records as SharedEntity rows.
        /// </summary>
        IDictionary<Guid, CategorySyncHeader> LoadAllOwnedAndShared(Guid userId, DateTime lastSyncedDateTime);
        IDictionary<Guid, CategorySyncHeader> LoadAllOwnedAndShared(Guid userId, IList<Guid> idList);
    }
}
