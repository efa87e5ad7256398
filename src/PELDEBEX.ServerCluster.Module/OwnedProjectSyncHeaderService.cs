/*
 * Builds sync headers for projects as dictionaries keyed by project Id, each value carrying only
 * Id, TicketId, IsRemoved and Timestamp as LastUpdate. Every lookup starts from
 * projectDao.GetQuery() and filters by update time or by an Id list, optionally limited to
 * projects whose OwnerId is the requesting user. Each result then goes through the shared
 * ObjectToSyncHeader projection. The four non-generic LoadAll overloads run in read-only Spring
 * transactions; the two generic overloads that take a custom projection throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
    public class OwnedProjectSyncHeaderService : IProjectSyncHeaderService
    {
        private readonly IProjectDao projectDao;

        public OwnedProjectSyncHeaderService(IProjectDao projectDao)
        {
            this.projectDao = projectDao;
        }

        /// <summary>
        /// Kept as an expression tree so Select stays on the query and the projection is translated
        /// with it, instead of mapping loaded entities afterward.
        /// </summary>
        protected Expression<Func<Project, ProjectSyncHeader>> ObjectToSyncHeader
        {
            get
            {
                return entity => new ProjectSyncHeader
                {
                    Id = entity.Id,
                    TicketId = entity.TicketId,
                    IsRemoved = entity.IsRemoved,
                    LastUpdate = entity.Timestamp
                };
            }
        }

        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public IDictionary<Guid, ProjectSyncHeader> LoadAll(Guid userId, DateTime lastSyncedDateTime)
        {
            // The time test is inclusive: a project stamped exactly at lastSyncedDateTime is
            // returned again. ToDictionary throws if two rows share an Id.
            return projectDao.GetQuery()
                .Where(e =>
                    // 이 프로젝트 담당자는 동기화를 요청한 사용자입니다.   
                    e.OwnerId == userId &&

                    // 마지막 동기화 이후 갱신 되었습니다.   
                    e.Timestamp >= lastSyncedDateTime
                )
                .Select(ObjectToSyncHeader)
                .ToDictionary(e => e.Id)
            ;
        }

        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public IDictionary<Guid, ProjectSyncHeader> LoadAll(Guid userId, IList<Guid> idList)
        {
            var dictionary = new Dictionary<Guid, ProjectSyncHeader>();

            // Each batch from Split(2000) is queried on its own, so the Contains filter carries
            // one batch rather than the whole list.
            var lists = idList.Split(2000);

            foreach (var tempIdList in lists)
            {
                foreach (var item in projectDao.GetQuery()
                    .Where(e =>
                        // 이 프로젝트 담당자는 동기화를 요청한 사용자입니다.   
                        e.OwnerId == userId &&

                        // ID 리스트 조건에 맞습니다.   
                        tempIdList.Contains(e.Id)
                    )
                    .Select(ObjectToSyncHeader))
                {
                    // Indexer assignment instead of Add, so an Id that turns up in more than one
                    // batch overwrites the earlier entry rather than throwing. Ids not found, or
                    // owned by another user, are simply absent.
                    dictionary[item.Id] = item;
                }
            }

            return dictionary;
        }

        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public IDictionary<Guid, ProjectSyncHeader> LoadAll(DateTime lastSyncedDateTime)
        {
            // Same time filter as the per-user overload but with no OwnerId condition, so updated
            // projects of every owner are returned.
            return projectDao.GetQuery()
                .Where(e =>
                    // 마지막 동기화 이후 갱신되었습니다.    
                    e.Timestamp >= lastSyncedDateTime
                )
                .Select(ObjectToSyncHeader)
                .ToDictionary(e => e.Id)
            ;
        }

        [Spring.Transaction.Interceptor.Transaction(ReadOnly = true)]
        public IDictionary<Guid, ProjectSyncHeader> LoadAll(IList<Guid> idList)
        {
            var dictionary = new Dictionary<Guid, ProjectSyncHeader>();

            var lists = idList.Split(2000);

            foreach (var tempIdList in lists)
            {
                foreach (var item in projectDao.GetQuery()
                    .Where(e =>
                        // ID 리스트 조건에 맞습니다.   
                        tempIdList.Contains(e.Id)
                    )
                    .Select(ObjectToSyncHeader))
                {
                    dictionary[item.Id] = item;
                }
            }

            return dictionary;
        }

        public IDictionary<Guid, T> LoadAll<T>(Guid userId, DateTime lastSyncedDateTime, Expression<Func<Project, T>> expression) where T : SyncHeader<Guid>
        {
            throw new NotSupportedException();
        }

        public IDictionary<Guid, T> LoadAll<T>(Guid userId, IList<Guid> idList, Expression<Func<Project, T>> expression) where T : SyncHeader<Guid>
        {
            throw new NotSupportedException();
        }
    }
}
