using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Framework;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>The server as the desktop client's screens reach it: one access object per kind of record.</summary>
    public partial interface IClientImpl
    {
        IContactDB ContactDB { get; }
        ICompanyDB CompanyDB { get; }
        IObjectDB<Project> ProjectDB { get; }
        IEntityDB<Note, NoteListView> NoteDB { get; }
        IGatheringDB GatheringDB { get; }
        IObjectDB<NoteType> NoteTypeDB { get; }
        INoteSettingsDB NoteSettingsDB { get; }
        IEntityDB<SavedSearch, SavedSearchListView> SavedSearchDB { get; }
        IRelationDB RelationDB { get; }
        IItemRelationDB ItemRelationDB { get; }
        IBinaryFileTransfer BinaryFileTransferImpl { get; }
    }

    /// <summary>Events (gatherings): the entity calls, and the attendee calls the REST API does not offer.</summary>
    public interface IGatheringDB : IEntityDB<Gathering, GatheringListView>
    {
        /// <summary>Makes the event's attendees those of the roster it was made from.</summary>
        void SyncFromRoster(Guid gatheringId);

        IList<GatheringAttendee> UpdateAttendees(IList<GatheringAttendee> attendees, IProgress<AsyncRequestProgress> progress, System.Threading.CancellationToken cancellationToken);
    }

    public interface INoteSettingsDB
    {
        NoteSettings Get();
    }

    /// <summary>Links between entities and items of a type.</summary>
    public interface IRelationDB
    {
        void Save(Entity entity, ItemType itemType, IList<Guid> itemIds);

        void Move(Entity moveFrom, Entity moveTo, ItemType itemType, IList<Guid> itemIds);

        void Delete(Entity entity, ItemType itemType, IList<Guid> itemIds);
    }

    public interface IBinaryFileTransfer
    {
        /// <summary>Fetches a stored file; returns the path of the local copy.</summary>
        string DownloadFromServerToClient(Guid binaryFileId);

        /// <summary>A stored file's content.</summary>
        byte[] OpenStreamFile(Guid binaryFileId);
    }

    /// <summary>A source of the signed-in server connection.</summary>
    public interface IServerProvider
    {
        IClientImpl Server { get; }
    }

    /// <summary>The server that the desktop client is signed in to; set once the sign-in succeeds.</summary>
    public static class ServerProvider
    {
        private sealed class Provider : IServerProvider
        {
            public IClientImpl Server => ServerProvider.Server;
        }

        public static IClientImpl Server { get; set; }

        public static IServerProvider Instance { get; } = new Provider();
    }

    /// <summary>The server's REST API behind the client's access objects.</summary>
    public partial class ClientImpl : IClientImpl
    {
        public ClientImpl(ServerConnection connection)
        {
            this.connection = connection;
            ContactDB = new ContactObjectDB(connection);
            CompanyDB = new CompanyObjectDB(connection);
            ProjectDB = new ObjectDB<Project>(connection, "Project");
            NoteDB = new EntityDB<Note, NoteListView>(connection, "Note");
            WaybillDB = new EntityDB<Waybill, WaybillListView>(connection, "Waybill");
            GatheringDB = new GatheringEntityDB(connection);
            NoteTypeDB = new ObjectDB<NoteType>(connection, "NoteType");
            SavedSearchDB = new SavedSearchEntityDB(connection);
            NoteSettingsDB = new Services(connection);
            RelationDB = (IRelationDB)NoteSettingsDB;
            ItemRelationDB = (IItemRelationDB)NoteSettingsDB;
            BinaryFileTransferImpl = (IBinaryFileTransfer)NoteSettingsDB;
            Tickets(connection);
            Invoices(connection);
        }

        public IContactDB ContactDB { get; }
        public ICompanyDB CompanyDB { get; }
        public IObjectDB<Project> ProjectDB { get; }
        public IEntityDB<Note, NoteListView> NoteDB { get; }
        public IGatheringDB GatheringDB { get; }
        public IObjectDB<NoteType> NoteTypeDB { get; }
        public INoteSettingsDB NoteSettingsDB { get; }
        public IEntityDB<SavedSearch, SavedSearchListView> SavedSearchDB { get; }
        public IRelationDB RelationDB { get; }
        public IItemRelationDB ItemRelationDB { get; }
        public IBinaryFileTransfer BinaryFileTransferImpl { get; }

        /// <summary>Saved searches through ISavedSearchService: api/SavedSearch reads none, answers a save as a list and deletes by a query id.</summary>
        private sealed class SavedSearchEntityDB : ServiceEntityDB<SavedSearch, SavedSearchListView>
        {
            public SavedSearchEntityDB(ServerConnection connection) : base(connection, "SavedSearch") { }
            public override SavedSearch Get(Guid id) => Connection.Invoke<SavedSearch>(Service, "Get", id);
            protected override SavedSearch Save(SavedSearch obj) => Connection.Invoke<SavedSearch>(Service, "Save", obj);
            public override SavedSearch Update(SavedSearch obj) => Connection.Invoke<SavedSearch>(Service, "Update", obj);
            protected override void DeleteRows(IList<SavedSearchListView> listViews) => Connection.Invoke<object>(Service, "Delete", listViews);
        }

        private sealed class GatheringEntityDB : EntityDB<Gathering, GatheringListView>, IGatheringDB
        {
            public GatheringEntityDB(ServerConnection connection) : base(connection, "Gathering") { }
            public void SyncFromRoster(Guid gatheringId) => Connection.Invoke<object>(Service, "SyncFromRoster", gatheringId);
            public IList<GatheringAttendee> UpdateAttendees(IList<GatheringAttendee> attendees, IProgress<AsyncRequestProgress> progress, System.Threading.CancellationToken cancellationToken) =>
                Connection.Invoke<List<GatheringAttendee>>(Service, "UpdateAttendees", attendees);
        }

        /// <summary>
        /// The note settings (INoteSettingsService), links of items to entities (IRelationService), item relations
        /// (api/ItemRelation, listed through IItemRelationService) and stored files (IBinaryFileService), scans among them.
        /// </summary>
        private sealed class Services : INoteSettingsDB, IRelationDB, IItemRelationDB, IBinaryFileTransfer, ServerCluster.Scan.DB.Interface.IScanDB
        {
            private readonly ServerConnection connection;
            public Services(ServerConnection connection) { this.connection = connection; }
            public NoteSettings Get() => connection.Invoke<NoteSettings>("INoteSettingsService", "Get");
            public void Save(Entity entity, ItemType itemType, IList<Guid> itemIds)
            {
                connection.Invoke<object>("IRelationService", "Save", entity, itemType, itemIds);
                Linked("NewLink_Saved", entity, itemType, itemIds);
            }

            public void Move(Entity moveFrom, Entity moveTo, ItemType itemType, IList<Guid> itemIds)
            {
                connection.Invoke<object>("IRelationService", "Move", moveFrom, moveTo, itemType, itemIds);
                Linked("NewLink_Moved", moveFrom, itemType, itemIds);
            }

            public void Delete(Entity entity, ItemType itemType, IList<Guid> itemIds)
            {
                connection.Invoke<object>("IRelationService", "Delete", entity, itemType, itemIds);
                Linked("NewLink_Deleted", entity, itemType, itemIds);
            }

            /// <summary>The list panels hear of links saved, moved (from the entity) or deleted here on the default module, as of rows (EntityDB).</summary>
            private void Linked(string key, Entity entity, ItemType itemType, IList<Guid> itemIds) =>
                ModuleInfoCollection.DefaultModule?.RaiseSupportedEvent(key, this, new RelationEventArgs(entity, itemType, itemIds));

            public bool Contains(EntityType leftType, Guid leftId, ItemType rightType, Guid rightId, ItemDirection direction) =>
                ListAll(Guid.Empty, rightType, rightId).Any(r => r.LeftType == leftType && r.LeftId == leftId && r.Direction == direction);

            public void Delete(EntityType leftType, Guid leftId, ItemType rightType, Guid rightId)
            {
                foreach (var relation in ListAll(Guid.Empty, rightType, rightId).Where(r => r.LeftType == leftType && r.LeftId == leftId))
                {
                    connection.Send<object>(HttpMethod.Delete, $"api/ItemRelation/{relation.Id}");
                }
            }

            public void Insert(ItemRelation relation) => connection.Send<ItemRelation>(HttpMethod.Post, "api/ItemRelation", relation);

            public void Move(ItemRelation relation, Entity moveFrom)
            {
                var moved = ListAll(Guid.Empty, relation.RightType, relation.RightId).FirstOrDefault(r => r.LeftType == moveFrom.EntityType && r.LeftId == moveFrom.Id);
                if (moved == null)
                {
                    Insert(relation);
                    return;
                }
                moved.LeftType = relation.LeftType;
                moved.LeftId = relation.LeftId;
                moved.Direction = relation.Direction;
                connection.Send<ItemRelation>(HttpMethod.Put, $"api/ItemRelation/{moved.Id}", moved);
            }

            /// <summary>The item's relations: the relation rows hold no owner, so every relation of the item is the user's.</summary>
            public IList<ItemRelation> ListAll(Guid userId, ItemType itemType, Guid entityId) =>
                connection.Invoke<ListResponse<ItemRelation>>("IItemRelationService", "LoadAll", new PageSortFilter(new List<Filter> { new Filter("RightId", entityId.ToString()) }, null, 0, 0))
                    .Data.Where(r => r.RightType == itemType).ToList();

            public void Delete(IList<ItemRelation> relations)
            {
                foreach (var relation in relations ?? new List<ItemRelation>())
                    Delete(relation.LeftType, relation.LeftId, relation.RightType, relation.RightId);
            }

            /// <summary>The item's relations that the user sees: with no owner on the rows, the same as ListAll.</summary>
            public IList<ItemRelation> ListAllShared(Guid userId, ItemType itemType, Guid entityId) => ListAll(userId, itemType, entityId);

            /// <summary>The stored file (IBinaryFileService), written under the client's temporary folder.</summary>
            public byte[] OpenStreamFile(Guid binaryFileId) => connection.Invoke<byte[]>("IBinaryFileService", "Read", binaryFileId);

            /// <summary>A scan's file: scans are stored files of upload type Scan (IBinaryFileService.DepotFile).</summary>
            public string ReadPath(Guid scanId) => DownloadFromServerToClient(scanId);

            public string DownloadFromServerToClient(Guid binaryFileId)
            {
                var content = OpenStreamFile(binaryFileId);
                if (content == null)
                {
                    return null;
                }
                var path = System.IO.Path.Combine(Global.Global.TempPath, binaryFileId.ToString("N"));
                System.IO.Directory.CreateDirectory(Global.Global.TempPath);
                System.IO.File.WriteAllBytes(path, content);
                return path;
            }
        }
    }
}
