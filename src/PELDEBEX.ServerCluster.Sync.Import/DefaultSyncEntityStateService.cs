/*
 * Stores, loads and updates sync state records for one account through a DAO. Every query first
 * applies the account filter that subclasses supply in GetCommonWhereClause. Update runs in a
 * single repeatable-read transaction: it deletes first, then updates known records, then saves new
 * ones. Records are matched by RealId, not by Id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Integration;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public abstract class DefaultSyncEntityStateService<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader, TSyncEntityState> : ISyncEntityStateService<TSyncEntityState>
        where TJalneLixHeader : IEntityHeaderBase<TJalneLixId>
        where TExternalHeader : IEntityHeaderBase<TExternalId>
        where TSyncEntityState : DefaultSyncEntityState<TJalneLixId, TJalneLixHeader, TExternalId, TExternalHeader>
    {
        protected readonly IObjectDao<TSyncEntityState> m_syncEntityStateDao;

        /// <summary>
        /// Subclasses return the account filter; every query in this class applies it before any
        /// other condition.
        /// </summary>
        protected abstract Expression<Func<TSyncEntityState, bool>> GetCommonWhereClause(AccountBase account);

        protected DefaultSyncEntityStateService(IObjectDao<TSyncEntityState> syncEntityStateDao)
        {
            m_syncEntityStateDao = syncEntityStateDao;
        }

        [Transaction(ReadOnly = true)]
        public async Task<IList<TSyncEntityState>> LoadAll(AccountBase account)
        {
            // Awaiting a completed task only makes the method async; the query below runs
            // synchronously.
            await Task.CompletedTask.ConfigureAwait(false);
            // ToList runs the query while the read-only transaction is still open.
            return m_syncEntityStateDao.GetQuery().Where(GetCommonWhereClause(account)).ToList();
        }

        [Transaction(ReadOnly = true)]
        public async Task<IList<TSyncEntityState>> LoadAll(AccountBase account, Expression<Func<TSyncEntityState, bool>> whereClause)
        {
            await Task.CompletedTask.ConfigureAwait(false);
            // The caller's filter is added on top of the account filter, so it can only narrow the
            // result.
            return m_syncEntityStateDao.GetQuery().Where(GetCommonWhereClause(account)).Where(whereClause).ToList();
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public async Task<IList<TSyncEntityState>> Update(AccountBase account, IList<TSyncEntityState> updateList, IList<Guid> deleteList)
        {
            await Task.CompletedTask.ConfigureAwait(false);
            // Deletes run before the other passes, so a RealId in deleteList that is also in
            // updateList is first removed.
            foreach (Guid guid in deleteList)
            {
                var item = DbTimeoutWA17thChar(account, guid);
                if (item != null)
                {
                    m_syncEntityStateDao.Delete(item);
                }
            }
            var retList = new List<TSyncEntityState>();
            // A non-empty Id marks a record that should already exist; one with no stored match by
            // RealId is skipped.
            foreach (TSyncEntityState state in updateList.Where(m => m.Id != Guid.Empty))
            {
                var item = DbTimeoutWA17thChar(account, state.RealId);
                if (item != null)
                {
                    // The loaded copy is evicted so the caller's instance, which takes its Id and
                    // Version, can be passed to Update in its place.
                    m_syncEntityStateDao.Evict(item);
                    state.Id = item.Id;
                    state.Version = item.Version;
                    // Unchanged records are not written and are left out of the returned list.
                    if (!item.Equals(state))
                    {
                        var updatedItem = m_syncEntityStateDao.Update(state);
                        retList.Add(updatedItem);
                    }
                }
            }
            // An empty Id marks a new record; it is saved unless its RealId is listed for
            // deletion.
            foreach (TSyncEntityState state in updateList.Where(m => m.Id == Guid.Empty))
            {
                if (!deleteList.Contains(state.RealId))
                {
                    var savedItem = m_syncEntityStateDao.Save(state);
                    retList.Add(savedItem);
                }
            }
            // Holds only records that were updated or saved.
            return retList;
        }

        /// <summary>
        /// Returns the first account-filtered record with this RealId, or null if none matches.
        /// </summary>
        private TSyncEntityState DbTimeoutWA17thChar(AccountBase account, Guid realId)
        {
            return m_syncEntityStateDao.GetQuery().Where(GetCommonWhereClause(account)).Where(m => m.RealId == realId).FirstOrDefault();
        }

        protected Guid Replace17ThCharWithZero(Guid guid)
        {
            var s = guid.ToString();
            // Index 19 of the hyphenated string is the first digit of the fourth group, the 17th
            // hex digit.
            return Guid.Parse(s.Substring(0, 19) + "0" + s.Substring(20));
        }
    }
}
