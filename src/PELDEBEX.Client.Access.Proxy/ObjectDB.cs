using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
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
    /// PUT (update) and DELETE. What the controller does not offer (rows linked to an entity, relations) throws
    /// NotSupportedException naming the missing call.
    /// </summary>
    public class ObjectDB<TObject> : IObjectDB<TObject> where TObject : class, IObjectBase
    {
        protected const int PageSize = 25;
        protected readonly ServerConnection Connection;
        protected readonly string Controller;

        public ObjectDB(ServerConnection connection, string name)
        {
            Connection = connection;
            Controller = "api/" + name;
        }

        public TObject Get(Guid id) => Connection.Send<TObject>(HttpMethod.Get, $"{Controller}/{id}");

        public IList<TObject> LoadAll() => Connection.Send<List<TObject>>(HttpMethod.Get, Controller);

        public TObject SaveOrUpdate(TObject obj) =>
            obj.Id == Guid.Empty || Get(obj.Id) == null ? Connection.Send<TObject>(HttpMethod.Post, Controller, obj) : Update(obj);

        public TObject Update(TObject obj) => Connection.Send<TObject>(HttpMethod.Put, $"{Controller}/{obj.Id}", obj);

        protected NotSupportedException NotOffered(string call) => new NotSupportedException($"{Controller} offers no call to {call}.");
    }

    public class EntityDB<TEntity, TListView> : ObjectDB<TEntity>, IEntityDB<TEntity, TListView>
        where TEntity : class, IObjectBase where TListView : IId
    {
        public EntityDB(ServerConnection connection, string name) : base(connection, name)
        {
        }

        public ListResponse<TListView> LoadAllListView(int pageNumber) =>
            Connection.Send<ListResponse<TListView>>(HttpMethod.Get, $"{Controller}?pageSize={PageSize}&pageNumber={pageNumber}");

        public ListResponse<TListView> LoadAllListView(Entity entity, bool deepView, DateTime dateFrom, DateTime dateTo, int pageNumber) =>
            throw NotOffered("list the rows linked to an entity");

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
            foreach (var listView in listViews)
            {
                Connection.Send<object>(HttpMethod.Delete, $"{Controller}/{listView.Id}");
            }
        }

        public bool HasRelation(Entity entity, Guid itemId) => throw NotOffered("tell whether an item is linked to an entity");

        public IList<Entity> LoadAllRelatedEntities(Guid itemId) => throw NotOffered("list the entities an item is linked to");
    }
}
