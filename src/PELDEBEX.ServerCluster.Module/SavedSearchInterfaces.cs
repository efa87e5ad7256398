/*
 * Names the data-access, history and message contracts of SavedSearch. It also declares a service
 * that adds list-view deletion, paged list loading and lookups of the entities related to a stored
 * item.
 */
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using Spring.Transaction.Interceptor;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Linq;
using System;

namespace PELDEBEX.ServerCluster.Module
{
    public interface ISavedSearchDao : IEntityDao<SavedSearch>
    {
    }

    public interface ISavedSearchHistoryDao : IObjectHistoryDao<SavedSearchHistory>
    {
    }

    public interface ISavedSearchHistoryService : IObjectHistoryService<SavedSearchHistory>
    {
    }

    public interface ISavedSearchMessageService : IEntityMessageService<SavedSearch, SavedSearchListView>
    {
    }

    /// <summary>
    /// Beyond the generic entity service it declares four members, and the two related-entity calls
    /// take an item's Guid rather than a list view.
    /// </summary>
    public interface ISavedSearchService : IEntityService<SavedSearch, SavedSearchListView>
    {
        void Delete(IList<SavedSearchListView> listViews);
        ListResponse<SavedSearchListView> LoadAllListView(Object.Entity entity, bool deepView, PageSortFilter pageSortFilter);
        IList<Object.Entity> LoadAllRelatedEntities(Guid itemId);
        bool HasRelation(Object.Entity entity, Guid itemId);
    }
}
