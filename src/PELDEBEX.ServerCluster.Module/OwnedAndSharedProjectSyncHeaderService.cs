/*
 * Builds sync headers for one user's projects, keyed by project id, by merging projects the user
 * owns with projects shared to them through shared-entity records. The user-scoped overloads pass
 * a fixed projection into generic overloads, which accept any projection deriving from
 * SyncHeader<Guid>. Each generic overload queries owned projects first and shared projects second,
 * and a shared entry replaces an owned entry with the same id. The overloads that take no user id
 * throw NotSupportedException.
 */
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    public class OwnedAndSharedProjectSyncHeaderService : IProjectSyncHeaderService
    {
        private readonly IProjectDao projectDao;
        private readonly Relation.ISharedEntityDao sharedEntityDao;

        public OwnedAndSharedProjectSyncHeaderService(IProjectDao projectDao, Relation.ISharedEntityDao sharedEntityDao)
        {
            this.projectDao = projectDao;
            this.sharedEntityDao = sharedEntityDao;
        }

        [Transaction(ReadOnly = true)]
        public System.Collections.Generic.IDictionary<System.Guid, ProjectSyncHeader> LoadAll(System.Guid userId, System.DateTime lastSyncedDateTime)
        {
            return this.LoadAll(userId, lastSyncedDateTime, this.Expression());
        }

        [Transaction(ReadOnly = true)]
        public System.Collections.Generic.IDictionary<System.Guid, ProjectSyncHeader> LoadAll(System.Guid userId, System.Collections.Generic.IList<System.Guid> idList)
        {
            return this.LoadAll(userId, idList, this.Expression());
        }

        public System.Collections.Generic.IDictionary<System.Guid, ProjectSyncHeader> LoadAll(System.DateTime lastSyncedDateTime)
        {
            throw new System.NotSupportedException();
        }

        public System.Collections.Generic.IDictionary<System.Guid, ProjectSyncHeader> LoadAll(IList<System.Guid> idList)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returned as an expression tree rather than a delegate, so Select on the IQueryable hands
        /// it to the query provider instead of running it in memory. LastUpdate takes the project
        /// Timestamp.
        /// </summary>
        private System.Linq.Expressions.Expression<System.Func<Project, ProjectSyncHeader>> Expression()
        {
            return p => new ProjectSyncHeader
            {
                Id = p.Id,
                TicketId = p.TicketId,
                IsRemoved = p.IsRemoved,
                LastUpdate = (System.DateTime?)p.Timestamp
            };
        }

        [Transaction(ReadOnly = true)]
        public System.Collections.Generic.IDictionary<System.Guid, T> LoadAll<T>(System.Guid userId, System.DateTime lastSyncedDateTime,
            System.Linq.Expressions.Expression<System.Func<Project, T>> expression)
             where T : PELDEBEX.ServerCluster.Object.SyncHeader<System.Guid>
        {
            // The timestamp filter is inclusive, so a project stamped exactly at
            // lastSyncedDateTime is returned again. ToDictionary throws if the projection yields
            // two rows with the same Id.
            System.Collections.Generic.IDictionary<System.Guid, T> projects;
            // Own data: not sharing
            projects = projectDao.GetQuery()
                                 .Where(p => p.OwnerId == userId && !p.IsRemoved && p.Timestamp >= lastSyncedDateTime)
                                 .Select(expression)
                                 .ToDictionary(p => p.Id);

            // Shared data
            IQueryable<System.Guid> sharedProjectIds = sharedEntityDao.GetQuery()
                                                               .Where(se => se.EntityType == Object.EntityType.Project && se.UserId == userId && !se.IsRemoved)
                                                               .Select(se => se.EntityId);
            // Unlike the owned query, this one does not filter on p.IsRemoved. A removed project
            // that is still shared comes back with IsRemoved true. Only share records that are
            // themselves removed are dropped. sharedProjectIds is still an unexecuted query when
            // it is used inside this Where.
            foreach (KeyValuePair<System.Guid, T> pair in projectDao.GetQuery()
                                                                    .Where(p => sharedProjectIds.Contains(p.Id) && p.Timestamp >= lastSyncedDateTime)
                                                                    .Select(expression)
                                                                    .ToDictionary(p => p.Id))
            {
                // The indexer overwrites, so a project that is both owned and shared ends up with
                // the value from this second query.
                projects[pair.Key] = pair.Value;
            }

            return projects;
        }

        [Transaction(ReadOnly = true)]
        public System.Collections.Generic.IDictionary<System.Guid, T> LoadAll<T>(System.Guid userId, System.Collections.Generic.IList<System.Guid> idList,
            System.Linq.Expressions.Expression<System.Func<Project, T>> expression)
            where T : PELDEBEX.ServerCluster.Object.SyncHeader<System.Guid>
        {
            // Same owned-plus-shared merge as the timestamp overload, but limited to idList and
            // with no timestamp filter. An empty idList matches no rows, so the result is an empty
            // dictionary.
            Dictionary<System.Guid, T> dict = new Dictionary<System.Guid, T>();
            var result = projectDao.GetQuery()
                                 .Where(p => p.OwnerId == userId && !p.IsRemoved && idList.Contains(p.Id))
                                 .Select(expression); ;

            IQueryable<System.Guid> sharedProjectIds = sharedEntityDao.GetQuery()
                                                              .Where(se => se.EntityType == Object.EntityType.Project && se.UserId == userId && !se.IsRemoved)
                                                              .Select(se => se.EntityId);
                var result2 =
                projectDao.GetQuery()
                          .Where(p => sharedProjectIds.Contains(p.Id) && idList.Contains(p.Id))
                          .Select(expression);

            // Both queries are deferred and only run when enumerated here. Owned rows are added
            // first and shared rows second, so on a duplicate id the shared row wins.
            foreach (T item in result)
            {
                dict[item.Id] = item;
            }

            foreach (T item in result2)
            {
                dict[item.Id] = item;
            }
            return dict;

        }
    }
}
