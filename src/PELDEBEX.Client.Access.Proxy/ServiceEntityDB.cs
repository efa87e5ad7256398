using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>
    /// Records of one type through the server's REST controller api/{name} (read, save, delete), and their list rows
    /// through the entity service that the controller stands on (I{name}Service by api/Service), as the controller
    /// does not list them.
    /// </summary>
    public class ServiceEntityDB<TEntity, TListView> : EntityDB<TEntity, TListView>, IEntityDB<TEntity, TListView>
        where TEntity : class, IObjectBase where TListView : IId
    {
        public ServiceEntityDB(ServerConnection connection, string name) : base(connection, name)
        {
        }

        protected override ListResponse<TListView> LoadAllListView(PageSortFilter page) =>
            Connection.Invoke<ListResponse<TListView>>(Service, nameof(LoadAllListView), page);

        public new IList<TListView> LoadAllListView(IList<Guid> ids) =>
            Connection.Invoke<List<TListView>>(Service, nameof(LoadAllListView), ids);
    }
}
