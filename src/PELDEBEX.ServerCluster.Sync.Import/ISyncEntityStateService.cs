/*
 * Account-scoped persistence of sync entity states: load all, load filtered, and apply a batch of
 * updated states together with deletions by Guid.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface ISyncEntityStateService<TSyncEntityState>
    {
        Task<IList<TSyncEntityState>> LoadAll(AccountBase account);

        /// <summary>
        /// The filter is an expression tree rather than a compiled delegate, so an implementation
        /// can inspect or translate the predicate.
        /// </summary>
        Task<IList<TSyncEntityState>> LoadAll(AccountBase account, Expression<Func<TSyncEntityState, bool>> whereClause);

        Task<IList<TSyncEntityState>> Update(AccountBase account, IList<TSyncEntityState> updateList, IList<Guid> deleteList);
    }
}
