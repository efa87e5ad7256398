/*
 * Provides two abstract bases for index services. The non-generic IndexService scans the Lucene
 * index on disk for one result type. It returns the entity ids found there that are missing from
 * the set subclasses report as still needing an index. The generic IndexService holds the entity,
 * index and index-history data access objects, and its delete list is the ids of every history
 * record. Both leave LoadAll and the result type to subclasses and offer a short Sleep pause.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lucene.Net.Index;
using Lucene.Net.Store;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Search;
using Spring.Transaction.Interceptor;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Index
{
    public abstract class IndexService : IIndexService
    {
        protected IndexService()
        {

        }

        protected abstract ResultType Type { get; }

        public abstract IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate);

        public abstract void UpdateIndexFields(Guid entityId);

        /// <summary>
        /// Returns ids present in the on-disk index but absent from GetAllRequireIndexIds: if the
        /// required set is {A} and the index holds A and B, the result is [B]. The list is empty
        /// when the index folder does not exist.
        /// </summary>
        public virtual IList<Guid> LoadAllDeleteIds()
        {
            IList<Guid> indexIds = new List<Guid>();

            HashSet<Guid> ids;

            using (new MeasureExecutionTime($"Execute 'LoadAllIds -> Result type:{Type}'"))
                ids = new HashSet<Guid>(GetAllRequireIndexIds());

            // Each result type has its own index folder under the index root, named after the enum
            // value.
            var directory = Path.Combine(DirectoryConstants.IndexRootDirectory, Type.ToString());

            using (new MeasureExecutionTime($"Execute 'GetDeleteIds -> Result type:{Type}'"))
            {
                if (System.IO.Directory.Exists(directory))
                {
                    var t = FSDirectory.Open(new DirectoryInfo(directory));
                    using (var reader = DirectoryReader.Open(t))
                    {
                        var maxDoc = reader.MaxDoc;
                        // Visits every document slot below MaxDoc; an id stored in more than one
                        // document is added once per document.
                        for (var i = 0; i < maxDoc; ++i)
                        {
                            // Guid.Parse throws if the stored entity id is missing or not a Guid,
                            // which ends the whole call.
                            var id = Guid.Parse(reader.Document(i).Get(Constants.ENTITYID));
                            if (!ids.Contains(id))
                                indexIds.Add(id);
                        }
                    }
                }
            }

            return indexIds;
        }

        protected void Sleep()
        {
            // Blocks the calling thread for 20 milliseconds.
            Thread.Sleep(20);
        }

        /// <summary>
        /// By default nothing is reported as required, so unless overridden every indexed id counts
        /// as deletable.
        /// </summary>
        protected virtual IList<Guid> GetAllRequireIndexIds() => new List<Guid>();
    }

    public abstract partial class IndexService<TIDao, TIndex, THistoryIndex>
        : IIndexService
        where TIDao : IObjectDao, IExists
        where TIndex : Entity.Index, new()
        where THistoryIndex : Entity.Index, new()
    {
        protected readonly IIndexDao m_indexDao;
        readonly IIndexDao m_indexHistoryDao;
        protected readonly TIDao m_objectDao;

        protected IndexService(TIDao objectDao, IIndexDao indexDao, IIndexDao indexHistoryDao)
        {
            m_indexDao = indexDao;
            m_indexHistoryDao = indexHistoryDao;
            m_objectDao = objectDao;
        }

        protected abstract ResultType Type { get; }

        /// <summary>
        /// Spring transaction attribute requesting repeatable-read isolation for LoadAll.
        /// </summary>
        [TransactionAttribute(System.Data.IsolationLevel.RepeatableRead)]
        public abstract IList<IndexInfo> LoadAll(DBIndexUpdateMethod indexUpdate);

        [TransactionAttribute(ReadOnly = true)]
        public virtual IList<Guid> LoadAllDeleteIds() => m_indexHistoryDao.LoadAll<THistoryIndex>().Select(e => e.Id).ToList();

        protected void Sleep()
        {
            // Blocks the calling thread for 20 milliseconds.
            Thread.Sleep(20);
        }
    }
}
