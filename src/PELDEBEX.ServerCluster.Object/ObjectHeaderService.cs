/*
 * Builds sync headers keyed by id for one object type. Current rows come from the object DAO and
 * deleted rows from the history service. Each LoadAll first projects live objects into headers
 * with ObjectToSyncHeader, then merges in deleted-object headers built by
 * ObjectHistoryToSyncHeader. A deleted header replaces a live one with the same id. Subclasses
 * only supply the two projections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using Spring.Data.NHibernate.Generic;
using NHibernate;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Object
{
    public abstract class ObjectHeaderService<TObject, TObjectHistory, TObjectHeader> : IObjectHeaderService<TObjectHeader>
        where TObject : IObjectBase
        where TObjectHistory : IHistoryBase, IObjectBase
        where TObjectHeader : GuidIdSyncHeader, new()
    {
        protected readonly IObjectDao<TObject> m_objectDao;
        private readonly IObjectHistoryService<TObjectHistory> m_objectHistoryService;
        /// <summary>
        /// These are expression trees rather than delegates so the LINQ provider can turn the
        /// projection into the query's select.
        /// </summary>
        protected abstract Expression<Func<TObject, TObjectHeader>> ObjectToSyncHeader { get; }
        protected abstract Expression<Func<TObjectHistory, TObjectHeader>> ObjectHistoryToSyncHeader { get; }

        protected ObjectHeaderService(IObjectDao<TObject> objectDao, IObjectHistoryService<TObjectHistory> objectHistoryService)
        {
            this.m_objectDao = objectDao;
            this.m_objectHistoryService = objectHistoryService;
        }

        [Transaction(ReadOnly = true)]
        public virtual IDictionary<Guid, TObjectHeader> LoadAll(DateTime lastSyncedDateTime)
        {
            // Takes every object whose Timestamp is at or after the cutoff. ToDictionary throws if
            // the projection yields two headers with the same Id.
            IDictionary<Guid, TObjectHeader> objectHeaderDictionary = m_objectDao.GetQuery().Where(p => p.Timestamp >= lastSyncedDateTime).Select(ObjectToSyncHeader).ToDictionary(p => p.Id);
            foreach (TObjectHeader deletedObjectHeader in m_objectHistoryService.LoadAllDeleted<TObjectHeader>(ObjectHistoryToSyncHeader, lastSyncedDateTime))
            {
                // The indexer overwrites, so an id both live and deleted since the cutoff ends up
                // with its deleted header.
                objectHeaderDictionary[deletedObjectHeader.Id] = deletedObjectHeader;
            }
            return objectHeaderDictionary;
        }

        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, TObjectHeader> LoadAll(IList<Guid> idList)
        {
            Dictionary<Guid, TObjectHeader> objectHeaderDictionary = new Dictionary<Guid, TObjectHeader>();
            // Ids are queried in batches from Split(2000), so each Contains stays a bounded IN
            // list. For example, 4500 ids give three queries.
            foreach (IList<Guid> tempIdList in idList.Split<Guid>(2000))
            {
                foreach (TObjectHeader header in m_objectDao.GetQuery().Where(p => tempIdList.Contains(p.Id)).Select(ObjectToSyncHeader))
                {
                    objectHeaderDictionary[header.Id] = header;
                }
            }

            // The deleted lookup gets the full id list, not the batches. Its headers are merged
            // last and override live headers for the same id. An empty idList runs no live query
            // but still makes this call.
            foreach (TObjectHeader deletedObjectHeader in m_objectHistoryService.LoadAllDeleted<TObjectHeader>(ObjectHistoryToSyncHeader, idList))
            {
                objectHeaderDictionary[deletedObjectHeader.Id] = deletedObjectHeader;
            }
            return objectHeaderDictionary;
        }
    }
}
