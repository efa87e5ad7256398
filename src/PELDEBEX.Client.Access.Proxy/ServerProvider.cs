using System;
using System.Collections.Generic;
using System.Net.Http;
using PELDEBEX.ServerCluster.Module;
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
            SavedSearchDB = new EntityDB<SavedSearch, SavedSearchListView>(connection, "SavedSearch");
            NoteSettingsDB = new NotOffered(connection);
            RelationDB = (IRelationDB)NoteSettingsDB;
            ItemRelationDB = (IItemRelationDB)NoteSettingsDB;
            BinaryFileTransferImpl = (IBinaryFileTransfer)NoteSettingsDB;
            Tickets(connection);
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

        private sealed class GatheringEntityDB : EntityDB<Gathering, GatheringListView>, IGatheringDB
        {
            public GatheringEntityDB(ServerConnection connection) : base(connection, "Gathering") { }
            public void SyncFromRoster(Guid gatheringId) => throw NotOffered("make an event's attendees those of its roster");
            public IList<GatheringAttendee> UpdateAttendees(IList<GatheringAttendee> attendees, IProgress<AsyncRequestProgress> progress, System.Threading.CancellationToken cancellationToken) =>
                throw NotOffered("update an event's attendees");
        }

        /// <summary>The calls that the server's REST API does not offer (its services for them have no remote host).</summary>
        private sealed class NotOffered : INoteSettingsDB, IRelationDB, IItemRelationDB, IBinaryFileTransfer
        {
            private readonly ServerConnection connection;
            public NotOffered(ServerConnection connection) { this.connection = connection; }
            private static NotSupportedException Fail(string call) => new NotSupportedException($"The server's REST API offers no call to {call}.");
            public NoteSettings Get() => throw Fail("read the note settings");
            public void Save(Entity entity, ItemType itemType, IList<Guid> itemIds) => throw Fail("link items to an entity");
            public void Move(Entity moveFrom, Entity moveTo, ItemType itemType, IList<Guid> itemIds) => throw Fail("move items between entities");
            public void Delete(Entity entity, ItemType itemType, IList<Guid> itemIds) => throw Fail("unlink items from an entity");
            public bool Contains(EntityType leftType, Guid leftId, ItemType rightType, Guid rightId, ItemDirection direction) => throw Fail("look up an item relation");
            public void Delete(EntityType leftType, Guid leftId, ItemType rightType, Guid rightId) => throw Fail("remove an item relation");
            public void Insert(ItemRelation relation) => connection.Send<ItemRelation>(HttpMethod.Post, "api/ItemRelation", relation);
            public void Move(ItemRelation relation, Entity moveFrom) => throw Fail("move an item relation");
            public IList<ItemRelation> ListAll(Guid userId, ItemType itemType, Guid entityId) => throw Fail("list an item's relations");
            public IList<ItemRelation> ListAllShared(Guid userId, ItemType itemType, Guid entityId) => throw Fail("list an item's shared relations");
            public string DownloadFromServerToClient(Guid binaryFileId) => throw Fail("download a stored file");
        }
    }
}
