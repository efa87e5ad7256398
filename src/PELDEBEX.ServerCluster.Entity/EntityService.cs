/*
 * Provides the generic service layer for one entity type: permission-filtered id, name and
 * list-view queries, single-row lookups and reindex requests. Each list query starts from the
 * object DAO's IQueryable, narrows it by id filters, and passes it through the query service for
 * permission, sort, filter and paging, which also reports the total item count. The abstract
 * EntityToListView expression is the one projection that subclasses supply, and it is used both
 * inside database queries and compiled for in-memory entities. Reindexing is done by writing an
 * index row through the index DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Entity
{
    /// <summary>
    /// TEntity is the stored entity, TEntityListView the row shape that EntityToListView projects,
    /// and TIndex the index row written when reindexing.
    /// </summary>
    public abstract class EntityService<TEntity, TEntityListView, TIndex> : ObjectService<TEntity>, IEntityService
        where TEntity : class, IEntityBase, new()
        where TEntityListView : class, IObjectBase, IEntityAccess
        where TIndex : Index, new()
    {
        protected readonly IIndexDao m_indexDao;
        protected readonly IQueryService m_queryService;
        /// <summary>
        /// Pairs of a name and a permission attribute; the list starts empty and stays assignable
        /// for subclasses.
        /// </summary>
        protected IList<Tuple<string, PermissionRequiredAttribute>> m_defaultPermissions = new List<Tuple<string, PermissionRequiredAttribute>>();

        /// <summary>
        /// Uses the system clock; the other constructor lets callers supply their own clock.
        /// </summary>
        protected EntityService(IEntityDao<TEntity> entityDao, IIndexDao indexDao, IQueryService queryService)
            : this(entityDao, indexDao, queryService, new DateTimeSystem())
        {
        }

        protected EntityService(IEntityDao<TEntity> entityDao
            , IIndexDao indexDao
            , IQueryService queryService
            , IDateTime dateTime)
            : base(entityDao, dateTime)
        {
            m_indexDao = indexDao;
            m_queryService = queryService;
        }

        #region LoadAll + Permission

        /// <summary>
        /// Returns a query that has not yet run, so callers can compose it further; only ids
        /// passing the exclusive permission check for the required right remain.
        /// </summary>
        public IQueryable<Guid> LoadAllIds(IQueryable<Guid> ids, AccessRight requiredAccessRight)
        {
            var entityQuery = m_objectDao.GetQuery();
            entityQuery = m_queryService.ApplyPermission(entityQuery, Scope.Exclusive, requiredAccessRight, ids);

            return entityQuery.Select(x => x.Id);
        }

        [TransactionAttribute(ReadOnly = true)]
        public virtual ListResponse<EntityView> LoadAllEntityView(PageSortFilter pageSortFilter, IQueryable<Guid> filterIds)
        {
            if (pageSortFilter == null) throw new ArgumentNullException("pageSortFilter");
            if (m_objectDao == null) throw new MemberAccessException("m_objectDao");
            if (filterIds == null) throw new ArgumentNullException("filterIds");

            var entityQuery = m_objectDao.GetQuery();
            // Because filterIds is itself IQueryable, the Contains becomes part of the same query
            // rather than an in-memory list.
            entityQuery = entityQuery.Where(x => filterIds.Contains(x.Id));

            var totalItem = 0;
            IQueryable<EntityAccessRight> entityAccessRights;
            entityQuery = m_queryService.ApplyAll(entityQuery, Scope.Exclusive, AccessRight.Read, pageSortFilter, out entityAccessRights, ref totalItem);

            var entities = entityQuery.Select(x => new EntityView
            {
                Name = x.DisplayName,
                Id = x.Id
            }).ToList();

            // With paging off (PageSize 0 or less) the count from ApplyAll is replaced by the
            // loaded row count, so 7 returned rows give a total of 7.
            totalItem = pageSortFilter.PageSize > 0 ? totalItem : entities.Count;

            return new ListResponse<EntityView>(entities, totalItem);
        }

        public bool HasAccessRight(Guid id, AccessRight requiredAccessRight)
        {
            return HasAccessRight<TEntity>(id, requiredAccessRight);
        }
        #endregion

        /// <summary>
        /// With reIndex false the call does nothing.
        /// </summary>
        [TransactionAttribute(System.Data.IsolationLevel.RepeatableRead)]
        public virtual void RecreateSharing(Guid id, bool reIndex = false)
        {
            if (reIndex)
            {
                ReIndex(id);
            }
        }

        protected virtual void ReIndex(Guid id)
        {
            // The record is marked Update for reindexing by writing a new index row carrying only
            // the id and status.
            var index = new TIndex
            {
                Id = id,
                IndexStatus = IndexStatus.Update
            };

            m_indexDao.Update(index);
        }

        /// <summary>
        /// True when the entity with this id still exists after the permission filter is applied to
        /// it, false otherwise.
        /// </summary>
        protected bool HasAccessRight<T>(Guid id, AccessRight requiredAccessRight)
            where T : IEntityBase
        {
            var query = base.GetQuery<T>();
            query = m_queryService.ApplyPermission(query, Scope.Exclusive, requiredAccessRight, new List<Guid> { id });

            return query.Any();
        }

        [TransactionAttribute(ReadOnly = true)]
        public virtual IList<TEntityListView> LoadAllListView(IList<Guid> filterIds)
        {
            return this.LoadAllListView(new PageSortFilter(), filterIds).Data;
        }

        [TransactionAttribute(ReadOnly = true)]
        public virtual ListResponse<TEntityListView> LoadAllListView(PageSortFilter pageSortFilter, IEnumerable<Guid> filterIds)
        {
            // A null id set becomes a null list, which applies no id filter rather than matching
            // nothing.
            return this.LoadAllListView(pageSortFilter, filterIds == null ? null : new List<IEnumerable<Guid>> { filterIds });
        }

        [TransactionAttribute(ReadOnly = true)]
        public virtual ListResponse<TEntityListView> LoadAllListView(PageSortFilter pageSortFilter, IList<IEnumerable<Guid>> filterIdsList)
        {
            if (pageSortFilter == null) throw new ArgumentNullException("pageSortFilter");
            if (m_objectDao == null) throw new MemberAccessException("m_objectDao");

            Scope scope = pageSortFilter.Scope;
            string name = typeof(TEntity).Name;
            var entityQuery = m_objectDao.GetQuery();

            // A null or empty list leaves the query unfiltered, so every entity is a candidate
            // before permissions apply.
            if (filterIdsList != null && filterIdsList.Count > 0)
            {
                // The id sets are OR-ed, so an entity matches when its id appears in any set; for
                // sets {A} and {B,C}, ids A, B and C all pass.
                Expression<Func<TEntity, bool>> predicate = PredicateBuilder.Create<TEntity>(x => filterIdsList[0].Contains(x.Id));
                for (int i = 1; i < filterIdsList.Count; i++)
                {
                    // Copying the set into a local makes each lambda capture its own list;
                    // capturing the loop counter would give every lambda the final index, which is
                    // past the end of the list.
                    var filterIds = filterIdsList[i];
                    predicate = predicate.Or(x => filterIds.Contains(x.Id));
                }
                entityQuery = entityQuery.Where(predicate);
            }

            var totalItem = 0;

            // The subclass hook runs before ApplyAll, so its narrowing is in place before
            // permissions, sorting and paging.
            entityQuery = BeforeRunQuery(entityQuery);
            entityQuery = m_queryService.ApplyAll(entityQuery, scope, AccessRight.Read, pageSortFilter, out var entityAccessRights, ref totalItem);

            var entityListViewQuery = entityQuery.Select(EntityToListView());

            // The projected rows are loaded into memory here and then enriched using the access
            // rights that ApplyAll returned for the entity type named by TEntity.
            var entities = m_queryService.LoadEntityAccessRights(name, entityListViewQuery.ToList(), entityAccessRights);
            totalItem = pageSortFilter.PageSize > 0 ? totalItem : entities.Count;

            return new ListResponse<TEntityListView>(entities, totalItem);
        }

        protected virtual IQueryable<TEntity> BeforeRunQuery(IQueryable<TEntity> entityQuery)
        {
            return entityQuery;
        }

        [TransactionAttribute(ReadOnly = true)]
        public virtual ListResponse<TEntityListView> LoadAllListView(PageSortFilter pageSortFilter)
        {
            // An empty filter list means no id restriction.
            return this.LoadAllListView(pageSortFilter, new List<IEnumerable<Guid>>());
        }

        protected abstract Expression<Func<TEntity, TEntityListView>> EntityToListView();

        /// <summary>
        /// Get single TEntityListView by Id
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>TEntityListView</returns>
        [TransactionAttribute(ReadOnly = true)]
        public virtual TEntityListView GetListView(Guid id)
        {
            var query = m_objectDao.GetQuery<TEntity>();

            var entity = query
                .Where(x => x.Id == id)
                .Select(EntityToListView())
                .ToList()
                .SingleOrDefault();

            return entity;
        }

        public virtual TEntityListView GetListView(TEntity entity)
        {
            // Compiles the projection on every call and applies it to an entity already in memory,
            // without querying the database.
            return EntityToListView().Compile()(entity);
        }

        public override void Initialize()
        {
        }
        
        [TransactionAttribute(ReadOnly = true)]
        public Guid GetOwnerId(Guid id)
        {
            var entityQuery = m_objectDao.GetQuery();
            entityQuery = entityQuery.Where(x => x.Id == id);
            // Expects at most one matching row; more than one throws.
            return entityQuery.Select(x => x.OwnerId).SingleOrDefault();
        }
    }
}
