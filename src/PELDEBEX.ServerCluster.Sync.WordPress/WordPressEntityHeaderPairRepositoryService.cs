/*
 * Stores pairs that link a JalneLix Guid id to an external long id and looks them up in either
 * direction. Lookups and full loads run in read-only transactions. Update applies adds, updates
 * and deletes together in one repeatable-read transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressEntityHeaderPairRepositoryService<T>:ObjectService<T>,IWordPressEntityHeaderPairRepositoryService<T> where T:HeaderIdPair<long>
    {
        public WordPressEntityHeaderPairRepositoryService(IObjectDao<T> wordPressProjectHeaderPairDao) : base(wordPressProjectHeaderPairDao)
        {
        }
        public void Initialize(SyncConfig config)
        {
        }

        [Transaction(ReadOnly = true)]
        public Guid GetJalneLixId(long externalId)
        {
            // SingleOrDefault throws if more than one pair has this external id; when there is no
            // match, Guid.Empty is returned.
            var header = m_objectDao.GetQuery().SingleOrDefault(hp => hp.ExternalId == externalId);

            return header == null ? Guid.Empty : header.JalneLixId;
        }

        [Transaction(ReadOnly = true)]
        public long GetExternalId(Guid jalneLixId)
        {
            // When no pair matches, 0 is returned; more than one match makes SingleOrDefault
            // throw.
            var header = m_objectDao.GetQuery().SingleOrDefault(hp => hp.JalneLixId == jalneLixId);

            return header == null ? 0 : header.ExternalId;
        }

        [Transaction(ReadOnly = true)]
        public virtual IList<T> LoadAllHeaderPairs() => LoadAll();
        
        [TransactionAttribute(System.Data.IsolationLevel.RepeatableRead)]
        public IList<T> Update(IList<T> addList, IList<T> updateList, IList<Guid> deleteList)
        {
            // The result holds the saved pairs followed by the updated ones, and deleted ids add
            // nothing; for two adds, one update and three deletes it holds three items.
            IList<T> result = new List<T>();

            foreach (var entity in addList)
            {
                result.Add(Save(entity));
            }

            foreach (var entity in updateList)
            {
                result.Add(Update(entity));
            }

            foreach (var id in deleteList)
            {
                Delete(id);
            }

            return result;
        }
    }
}
