using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>
    /// Records of one type through the server's REST controller api/{name} (read, save, delete), and their list rows and
    /// relations through the entity service that the controller stands on (api/Service/{service}: IEntityService's
    /// LoadAllListView, HasRelation, LoadAllRelatedEntities), which the controllers do not offer.
    /// </summary>
    public class ServiceEntityDB<TEntity, TListView> : EntityDB<TEntity, TListView>, IEntityDB<TEntity, TListView>
        where TEntity : class, IObjectBase where TListView : IId
    {
        protected readonly string Service;

        public ServiceEntityDB(ServerConnection connection, string name, string service) : base(connection, name)
        {
            Service = service;
        }

        private static PageSortFilter Page(int pageNumber) => new PageSortFilter(Scope.All, null, null, PageSize, pageNumber);

        public new ListResponse<TListView> LoadAllListView(int pageNumber) =>
            Connection.Invoke<ListResponse<TListView>>(Service, nameof(LoadAllListView), Page(pageNumber));

        /// <summary>The rows linked to the entity; with no entity (a log panel), all rows.</summary>
        public new ListResponse<TListView> LoadAllListView(Entity entity, bool deepView, DateTime dateFrom, DateTime dateTo, int pageNumber) =>
            entity == null ? LoadAllListView(pageNumber) : Connection.Invoke<ListResponse<TListView>>(Service, nameof(LoadAllListView), entity, deepView, Page(pageNumber));

        public new IList<TListView> LoadAllListView(IList<Guid> ids) =>
            Connection.Invoke<List<TListView>>(Service, nameof(LoadAllListView), ids);

        public new bool HasRelation(Entity entity, Guid itemId) => Connection.Invoke<bool>(Service, nameof(HasRelation), entity, itemId);

        public new IList<Entity> LoadAllRelatedEntities(Guid itemId) => Connection.Invoke<List<Entity>>(Service, nameof(LoadAllRelatedEntities), itemId);
    }
}
