/*
 * Reads entity relations that tie a project (left side) to a company (right side) as a member and
 * turns each into a sync header keyed by the relation's id. One overload selects relations stamped
 * at or after a given time; the other looks up a given list of ids. Both run in read-only
 * transactions against the injected relation DAO and include removed relations, flagged through
 * IsRemoved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class CompanyToProjectSyncHeaderService : ICompanyToProjectSyncHeaderService
    {
        private readonly IEntityRelationDao _entityRelationDao;

        public CompanyToProjectSyncHeaderService(IEntityRelationDao entityRelationDao)
        {
            _entityRelationDao = entityRelationDao;
        }

        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, CompanyToProjectSyncHeader> LoadAll(DateTime lastSyncedDateTime)
        {
            // The timestamp test is inclusive, so a relation stamped exactly at lastSyncedDateTime
            // is returned again by a sync that starts from that same time.
            var relationList = _entityRelationDao.GetQuery()
                .Where(e => e.Timestamp >= lastSyncedDateTime &&
                            e.LeftType == EntityType.Project &&
                            e.RightType == EntityType.Company &&
                            e.Type == EntityRelationType.Member);
            // ToDictionary throws if two returned rows share an Id.
            return relationList.ToDictionary(e => e.Id,
                e => new CompanyToProjectSyncHeader
                {
                    Id = e.Id,
                    CompanyId = e.RightId,
                    ProjectId = e.LeftId,
                    IsRemoved = e.IsRemoved,
                    LastUpdate = e.Timestamp
                });
        }

        [Transaction(ReadOnly = true)]
        public IDictionary<Guid, CompanyToProjectSyncHeader> LoadAll(IList<Guid> idList)
        {
            var dic = new Dictionary<Guid, CompanyToProjectSyncHeader>();

            // The ids are split using 2000 as the size, so each query's Contains list stays
            // bounded; ids that match nothing or fail the type filter are simply absent from the
            // result.
            foreach (var tempIdList in idList.Split(2000))
            {
                var relationList = _entityRelationDao.GetQuery()
                    .Where(e => tempIdList.Contains(e.Id) &&
                                e.LeftType == EntityType.Project &&
                                e.RightType == EntityType.Company &&
                                e.Type == EntityRelationType.Member);
                // Assigning through the indexer means an id repeated across chunks overwrites its
                // earlier entry instead of throwing.
                foreach (var e in relationList)
                    dic[e.Id] = new CompanyToProjectSyncHeader
                    {
                        Id = e.Id,
                        CompanyId = e.RightId,
                        ProjectId = e.LeftId,
                        IsRemoved = e.IsRemoved,
                        LastUpdate = e.Timestamp
                    };
            }

            return dic;
        }
    }
}
