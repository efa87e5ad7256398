/*
 * Adds typed list-view operations on top of the non-generic and entity-typed services. These cover
 * bulk delete by list views, paged loading through PageSortFilter, lookup by id or by entity, and
 * relation queries against Object.Entity values.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Entity
{
    #region Header Generated Code
    
    public interface IEntityService<TEntity, TListView> : IEntityService, IEntityService<TEntity> where TEntity : IEntityBase
    {
        void Delete(IList<TListView> listViews);
        ListResponse<TListView> LoadAllListView(PageSortFilter pageSortFilter);
        /// <summary>
        /// This overload adds an Object.Entity argument and a deepView flag ahead of the paging
        /// settings.
        /// </summary>
        ListResponse<TListView> LoadAllListView(Object.Entity entity, Boolean deepView, PageSortFilter pageSortFilter);
        /// <summary>
        /// Unlike the paged loads, this returns a plain list rather than a ListResponse.
        /// </summary>
        IList<TListView> LoadAllListView(IList<Guid> ids);
        TListView GetListView(Guid id);
        TListView GetListView(TEntity entity);

        IList<Object.Entity> LoadAllRelatedEntities(Guid itemId);
        Boolean HasRelation(Object.Entity entity, Guid itemId);
    }
    #endregion
}
