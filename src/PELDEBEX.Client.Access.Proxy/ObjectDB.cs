using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>The desktop client's access to the server's records of one type.</summary>
    public interface IObjectDB<TObject>
    {
        TObject Get(Guid id);

        IList<TObject> LoadAll();

        /// <summary>Saves a new record or updates a stored one; returns the record as the server stored it.</summary>
        TObject SaveOrUpdate(TObject obj);

        TObject Update(TObject obj);
    }

    /// <summary>The desktop client's access to the server's entities of one type and their list rows.</summary>
    public interface IEntityDB<TEntity, TListView> : IObjectDB<TEntity>
    {
        /// <summary>One page (1-based) of all list rows.</summary>
        ListResponse<TListView> LoadAllListView(int pageNumber);

        /// <summary>One page (1-based) of the list rows linked to an entity (deep: also to its children) between two dates.</summary>
        ListResponse<TListView> LoadAllListView(Entity entity, bool deepView, DateTime dateFrom, DateTime dateTo, int pageNumber);

        IList<TListView> LoadAllListView(IList<Guid> ids);

        void Delete(IList<TListView> listViews);

        bool HasRelation(Entity entity, Guid itemId);

        IList<Entity> LoadAllRelatedEntities(Guid itemId);
    }

    /// <summary>
    /// Records of one type through the server's REST controller api/{name}: GET (paged list, or one by id), POST (new),
    /// PUT (update) and DELETE. What the controller does not offer (rows linked to an entity, relations) goes to the
    /// server's service I{name}Service through api/Service.
    /// </summary>
    public class ObjectDB<TObject> : IObjectDB<TObject> where TObject : class, IObjectBase
    {
        protected const int PageSize = 25;
        protected readonly ServerConnection Connection;
        protected readonly string Controller;
        protected readonly string Service;

        public ObjectDB(ServerConnection connection, string name, string service = null)
        {
            Connection = connection;
            Controller = "api/" + name;
            Service = service ?? "I" + name + "Service";
        }

        public virtual TObject Get(Guid id) => Connection.Send<TObject>(HttpMethod.Get, $"{Controller}/{id}");

        /// <summary>Every record: the controller lists them in pages (ListResponse), each of which is read.</summary>
        public virtual IList<TObject> LoadAll()
        {
            var all = new List<TObject>();
            for (int page = 1; ; page++)
            {
                var response = Connection.Send<ListResponse<TObject>>(HttpMethod.Get, $"{Controller}?pageSize={PageSize}&pageNumber={page}");
                all.AddRange(response.Data);
                if (response.Data.Count < PageSize || all.Count >= response.Total) return all;
            }
        }

        public TObject SaveOrUpdate(TObject obj) =>
            Saved(obj.Id == Guid.Empty || Get(obj.Id) == null ? Save(obj) : Update(obj));

        /// <summary>A record that SaveOrUpdate stored, as the server answered it.</summary>
        protected virtual TObject Saved(TObject obj) => obj;

        protected virtual TObject Save(TObject obj) => Connection.Send<TObject>(HttpMethod.Post, Controller, obj);

        public virtual TObject Update(TObject obj) => Connection.Send<TObject>(HttpMethod.Put, $"{Controller}/{obj.Id}", obj);
    }

    /// <summary>Records of a type that no REST controller serves: the same calls to the server's service I{name}Service.</summary>
    public class ServiceObjectDB<TObject> : ObjectDB<TObject> where TObject : class, IObjectBase
    {
        public ServiceObjectDB(ServerConnection connection, string name) : base(connection, name)
        {
        }

        public override TObject Get(Guid id) => Connection.Invoke<TObject>(Service, "Get", id);

        public override IList<TObject> LoadAll() => Connection.Invoke<List<TObject>>(Service, "LoadAll");

        protected override TObject Save(TObject obj) => Connection.Invoke<TObject>(Service, "Save", obj);

        public override TObject Update(TObject obj) => Connection.Invoke<TObject>(Service, "Update", obj);
    }

    /// <summary>
    /// Entities and their list rows. The list panels hear of rows saved or deleted here on the default module ("NewItem_Updated",
    /// "NewItem_Deleted"): the server's change notices go to a message server that is not here.
    /// </summary>
    public class EntityDB<TEntity, TListView> : ObjectDB<TEntity>, IEntityDB<TEntity, TListView>
        where TEntity : class, IObjectBase where TListView : IId
    {
        public EntityDB(ServerConnection connection, string name, string service = null) : base(connection, name, service)
        {
        }

        public ListResponse<TListView> LoadAllListView(int pageNumber) => LoadAllListView(new PageSortFilter(null, null, PageSize, pageNumber));

        /// <summary>One page of all list rows, narrowed by the page's filters (the controller's filter query).</summary>
        protected virtual ListResponse<TListView> LoadAllListView(PageSortFilter page) => Connection.Send<ListResponse<TListView>>(HttpMethod.Get,
            $"{Controller}?pageSize={page.PageSize}&pageNumber={page.PageNumber}" + (page.Filters == null ? "" : "&filter=" + Uri.EscapeDataString(JsonConvert.SerializeObject(page.Filters))));

        /// <summary>The rows linked to the entity (with no entity, a panel that no navigator entity scopes: all rows) that were last saved between the two dates.</summary>
        public ListResponse<TListView> LoadAllListView(Entity entity, bool deepView, DateTime dateFrom, DateTime dateTo, int pageNumber)
        {
            var page = new PageSortFilter(new List<Filter>
            {
                new Filter("Timestamp", dateFrom.ToString("o"), FilterOperation.GreaterThanEqual),
                new Filter("Timestamp", dateTo.ToString("o"), FilterOperation.LessThan)
            }, null, PageSize, pageNumber);
            return entity == null ? LoadAllListView(page) : Connection.Invoke<ListResponse<TListView>>(Service, "LoadAllListView", entity, deepView, page);
        }

        public IList<TListView> LoadAllListView(IList<Guid> ids)
        {
            var wanted = new HashSet<Guid>(ids);
            var rows = new List<TListView>();
            for (int page = 1; ; page++)
            {
                var response = LoadAllListView(page);
                rows.AddRange(response.Data.Where(r => wanted.Contains(r.Id)));
                if (response.Data.Count == 0 || page * PageSize >= response.Total)
                {
                    return rows;
                }
            }
        }

        public void Delete(IList<TListView> listViews)
        {
            DeleteRows(listViews);
            ModuleInfoCollection.DefaultModule?.RaiseSupportedEvent("NewItem_Deleted", this, new ListViewEventArgs<TListView>(listViews));
        }

        protected virtual void DeleteRows(IList<TListView> listViews)
        {
            foreach (var listView in listViews)
            {
                Connection.Send<object>(HttpMethod.Delete, $"{Controller}/{listView.Id}");
            }
        }

        protected override TEntity Saved(TEntity entity)
        {
            ModuleInfoCollection.DefaultModule?.RaiseSupportedEvent("NewItem_Updated", this,
                new ListViewEventArgs<TListView>(Connection.Invoke<List<TListView>>(Service, nameof(LoadAllListView), new List<Guid> { entity.Id })));
            return entity;
        }

        public bool HasRelation(Entity entity, Guid itemId) => Connection.Invoke<bool>(Service, "HasRelation", entity, itemId);

        public IList<Entity> LoadAllRelatedEntities(Guid itemId) => Connection.Invoke<List<Entity>>(Service, "LoadAllRelatedEntities", itemId);
    }
}
