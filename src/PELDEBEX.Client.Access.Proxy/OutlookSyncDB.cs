/*
 * Gathers the server calls that the sync and calendar code use, each going through
 * ServerConnection.Invoke with a service name and a method name. ClientImpl builds a new wrapper
 * on every property read, and each wrapper holds only the shared connection. The generic
 * header-pair and exclusion wrappers build their service name from the type parameter's name, so
 * one class serves every entity type. Appointment and category reads make a second call for the
 * item's sync header and copy its LastUpdate into Timestamp. E-mail reads can also fetch the
 * message bytes and write them to a .eml file under the temporary path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.Client.Access.Proxy
{
    // The server calls of the desktop client's Outlook sync (PELDEBEX.Client.Outlook.Sync) and calendar (PELDEBEX.Client.Calendar.Main), as their callers use them: the
    // Outlook header-pair and exclusion services of ServerCluster.OutlookSync, the sync-header reads, the server calendar (and the
    // background daemon's appointment files), the CRM categories, the e-mail intake and the item records through api/Service.

    public partial interface IClientImpl
    {
        IOutlookEmailHeaderPairDB OutlookEmailHeaderPairDB { get; }
        IOutlookContactHeaderPairDB OutlookContactHeaderPairDB { get; }
        IOutlookCategoryHeaderPairDB OutlookCategoryHeaderPairDB { get; }
        IOutlookCalendarHeaderPairDB OutlookCalendarHeaderPairDB { get; }
        IOutlookExclusionDB<OutlookEmailExclusion> OutlookEmailExclusionDB { get; }
        IOutlookExclusionDB<OutlookEmailOutlookExclusion> OutlookEmailOutlookExclusionDB { get; }
        IOutlookExclusionDB<OutlookContactExclusion> OutlookContactExclusionDB { get; }
        IOutlookExclusionDB<OutlookContactOutlookExclusion> OutlookContactOutlookExclusionDB { get; }
        IOutlookExclusionDB<OutlookCategoryExclusion> OutlookCategoryExclusionDB { get; }
        IOutlookExclusionDB<OutlookCategoryOutlookExclusion> OutlookCategoryOutlookExclusionDB { get; }
        IOutlookExclusionDB<OutlookCalendarExclusion> OutlookCalendarExclusionDB { get; }
        IOutlookExclusionDB<OutlookCalendarOutlookExclusion> OutlookCalendarOutlookExclusionDB { get; }
        ICalendarDB CalendarDB { get; }
        ICalendarCategoryDB CalendarCategoryDB { get; }
        ICategoryDB CategoryDB { get; }
        IEmailDB EmailDB { get; }
        IItemNewDB ItemNewDB { get; }
        IEmailFileTransfer EmailFileTransferImpl { get; }
        /// <summary>The signed-in line to the server, for the client caches' calls of its object-graph services.</summary>
        ServerConnection Connection { get; }
    }

    /// <summary>
    /// Adds to the generic object store the lookups from a user to the contact that stands for
    /// them, and the two sync-header reads.
    /// </summary>
    public interface IContactDB : IObjectDB<Contact>
    {
        /// <summary>The id of the contact that stands for the signed-in user.</summary>
        Guid GetOwnedSystemContactId();
        /// <summary>The id of the contact that stands for a user (as the user ownerId sees it).</summary>
        Guid ReadContactIdFromUserId(Guid ownerId, Guid userId);
        /// <summary>
        /// Both overloads send the same server method, "LoadAll", and differ only in their second
        /// argument: a time since the last sync, or a list of contact ids.
        /// </summary>
        IList<ContactSyncHeader> LoadAllContactHeaders(Guid userId, DateTime lastSyncedDateTime);
        IList<ContactSyncHeader> LoadAllContactHeaders(Guid userId, IList<Guid> ids);
    }

    public interface ICompanyDB : IObjectDB<Company>
    {
        /// <summary>Of the given companies, the one created first.</summary>
        Guid LoadFirstCreatedCompanyId(IList<Guid> companyIds);
    }

    public partial class ClientImpl
    {
        /// <summary>
        /// Each read returns a fresh wrapper rather than one kept in a field. The wrappers hold
        /// nothing but the connection, so keeping or discarding one changes nothing else.
        /// </summary>
        public IOutlookEmailHeaderPairDB OutlookEmailHeaderPairDB => new EmailHeaderPairs(connection);
        public IOutlookContactHeaderPairDB OutlookContactHeaderPairDB => new ContactHeaderPairs(connection);
        public IOutlookCategoryHeaderPairDB OutlookCategoryHeaderPairDB => new CategoryHeaderPairs(connection);
        public IOutlookCalendarHeaderPairDB OutlookCalendarHeaderPairDB => new CalendarHeaderPairs(connection);
        /// <summary>
        /// For example, OutlookEmailExclusion gives the service name
        /// "IOutlookEmailExclusionService".
        /// </summary>
        public IOutlookExclusionDB<OutlookEmailExclusion> OutlookEmailExclusionDB => new OutlookExclusions<OutlookEmailExclusion>(connection);
        public IOutlookExclusionDB<OutlookEmailOutlookExclusion> OutlookEmailOutlookExclusionDB => new OutlookExclusions<OutlookEmailOutlookExclusion>(connection);
        public IOutlookExclusionDB<OutlookContactExclusion> OutlookContactExclusionDB => new OutlookExclusions<OutlookContactExclusion>(connection);
        public IOutlookExclusionDB<OutlookContactOutlookExclusion> OutlookContactOutlookExclusionDB => new OutlookExclusions<OutlookContactOutlookExclusion>(connection);
        public IOutlookExclusionDB<OutlookCategoryExclusion> OutlookCategoryExclusionDB => new OutlookExclusions<OutlookCategoryExclusion>(connection);
        public IOutlookExclusionDB<OutlookCategoryOutlookExclusion> OutlookCategoryOutlookExclusionDB => new OutlookExclusions<OutlookCategoryOutlookExclusion>(connection);
        public IOutlookExclusionDB<OutlookCalendarExclusion> OutlookCalendarExclusionDB => new OutlookExclusions<OutlookCalendarExclusion>(connection);
        public IOutlookExclusionDB<OutlookCalendarOutlookExclusion> OutlookCalendarOutlookExclusionDB => new OutlookExclusions<OutlookCalendarOutlookExclusion>(connection);
        public ServerConnection Connection => connection;
        /// <summary>
        /// CalendarDB and CalendarCategoryDB both return a CalendarCalls, which implements both
        /// interfaces. EmailDB and EmailFileTransferImpl both return an EmailCalls in the same way.
        /// </summary>
        public ICalendarDB CalendarDB => new CalendarCalls(connection);
        public ICalendarCategoryDB CalendarCategoryDB => new CalendarCalls(connection);
        public ICategoryDB CategoryDB => new CategoryCalls(connection);
        public IEmailDB EmailDB => new EmailCalls(connection);
        public IItemNewDB ItemNewDB => new ItemNews(connection);
        public IEmailFileTransfer EmailFileTransferImpl => new EmailCalls(connection);

        /// <summary>api/Contact; the user's own contact through the permission service, the sync headers through the contact sync header service.</summary>
        private sealed class ContactObjectDB : ObjectDB<Contact>, IContactDB
        {
            public ContactObjectDB(ServerConnection connection) : base(connection, "Contact") { }
            /// <summary>
            /// Asks the permission service for the SystemUser of Global.Global.LoginUserId and
            /// returns that user's SystemContactId.
            /// </summary>
            public Guid GetOwnedSystemContactId() =>
                Connection.Invoke<ServerCluster.Permission.SystemUser>("IPermissionService", "GetUserFromCache", Global.Global.LoginUserId).SystemContactId;
            /// <summary>
            /// Only userId is sent to the server; ownerId does not take part in the call.
            /// </summary>
            public Guid ReadContactIdFromUserId(Guid ownerId, Guid userId) =>
                Connection.Invoke<ServerCluster.Permission.SystemUser>("IPermissionService", "GetUserFromCache", userId).SystemContactId;
            /// <summary>
            /// The server replies with a dictionary keyed by id. Only its values are returned, in
            /// the dictionary's enumeration order.
            /// </summary>
            public IList<ContactSyncHeader> LoadAllContactHeaders(Guid userId, DateTime lastSyncedDateTime) =>
                Connection.Invoke<Dictionary<Guid, ContactSyncHeader>>("IContactSyncHeaderService", "LoadAll", userId, lastSyncedDateTime).Values.ToList();
            public IList<ContactSyncHeader> LoadAllContactHeaders(Guid userId, IList<Guid> ids) =>
                Connection.Invoke<Dictionary<Guid, ContactSyncHeader>>("IContactSyncHeaderService", "LoadAll", userId, ids).Values.ToList();
        }

        /// <summary>api/Company; of the given companies, the first created.</summary>
        private sealed class CompanyObjectDB : ObjectDB<Company>, ICompanyDB
        {
            public CompanyObjectDB(ServerConnection connection) : base(connection, "Company") { }
            /// <summary>
            /// Fetches the companies one Get call per id, drops nulls, orders by CreatedOn and
            /// returns the first one's Id. For example, if A was created after B, the result is B.
            /// An empty list, or one where every Get returns null, makes First throw
            /// InvalidOperationException.
            /// </summary>
            public Guid LoadFirstCreatedCompanyId(IList<Guid> companyIds) =>
                companyIds.Select(Get).Where(company => company != null).OrderBy(company => company.CreatedOn).First().Id;
        }

        /// <summary>The server's exclusion service of T (IOutlook{T}Service).</summary>
        private sealed class OutlookExclusions<T> : IOutlookExclusionDB<T>
        {
            private readonly ServerConnection connection;
            /// <summary>
            /// For example, OutlookCalendarOutlookExclusion gives
            /// "IOutlookCalendarOutlookExclusionService".
            /// </summary>
            private readonly string service = $"I{typeof(T).Name}Service";
            public OutlookExclusions(ServerConnection connection) { this.connection = connection; }
            /// <summary>
            /// nameof sends the C# member name as the server method name, so renaming a method here
            /// also renames the call it makes.
            /// </summary>
            public int Count(Guid ownerId) => connection.Invoke<int>(service, nameof(Count), ownerId);
            public IList<T> LoadAll(Guid ownerId) => connection.Invoke<List<T>>(service, nameof(LoadAll), ownerId);
            public T Save(T exclusion) => connection.Invoke<T>(service, nameof(Save), exclusion);
        }

        /// <summary>The server's id-pair service of T (IOutlook{Entity}HeaderPairService).</summary>
        private class HeaderPairs<T> : IOutlookEntityHeaderPairDB<T>
        {
            private readonly ServerConnection connection;
            /// <summary>
            /// For example, OutlookContactHeaderPair gives "IOutlookContactHeaderPairService".
            /// </summary>
            private readonly string service = $"I{typeof(T).Name}Service";
            public HeaderPairs(ServerConnection connection) { this.connection = connection; }
            /// <summary>
            /// Every method below, and those of the subclasses, passes its own name and arguments
            /// through this one helper. That way only this class touches the connection.
            /// </summary>
            protected TResult Call<TResult>(string method, params object[] arguments) => connection.Invoke<TResult>(service, method, arguments);
            public T Save(T headerPair) => Call<T>(nameof(Save), headerPair);
            public T Update(T headerPair) => Call<T>(nameof(Update), headerPair);
            /// <summary>
            /// Sends three lists in one call: pairs to add, pairs to update, and ids to delete. It
            /// returns the list the server sends back.
            /// </summary>
            public IList<T> Update(IList<T> addList, IList<T> updateList, IList<Guid> deleteList) => Call<List<T>>(nameof(Update), addList, updateList, deleteList);
            public void Delete(Guid id) => Call<object>(nameof(Delete), id);
            public int Count(Guid ownerId) => Call<int>(nameof(Count), ownerId);
            public IList<T> LoadAll(Guid ownerId) => Call<List<T>>(nameof(LoadAll), ownerId);
            public IList<(string storeId, string folderId)> LoadAllDistinctFolderIds(Guid ownerId) => Call<List<(string, string)>>(nameof(LoadAllDistinctFolderIds), ownerId);
            /// <summary>
            /// Each entry maps an old store id to its new store id, sent together with the owner
            /// id.
            /// </summary>
            public void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId) => Call<object>(nameof(UpdateStoreIds), ownerId, newStoreIdsByOldStoreId);
            /// <summary>
            /// Each tuple carries one folder's old store and folder ids together with its new ones.
            /// </summary>
            public void UpdateFolderIds(Guid ownerId, IList<(string oldStoreId, string oldFolderId, string newStoreId, string newFolderId)> changeList) => Call<object>(nameof(UpdateFolderIds), ownerId, changeList);
        }

        private sealed class EmailHeaderPairs : HeaderPairs<OutlookEmailHeaderPair>, IOutlookEmailHeaderPairDB
        {
            public EmailHeaderPairs(ServerConnection connection) : base(connection) { }
            /// <summary>
            /// The reply is read as a tuple of two concrete Lists and handed back through the
            /// IList-typed tuple names.
            /// </summary>
            public (IList<OutlookEmailHeaderPair> mergeInfoList, IList<Guid> unSuccessHeaderPairTrackingList) SaveOrUpdate(OutlookEmailHeaderPair outlookEmailHeaderPair, bool isJalneLixRemove, bool isExternalRemove) =>
                Call<(List<OutlookEmailHeaderPair>, List<Guid>)>(nameof(SaveOrUpdate), outlookEmailHeaderPair, isJalneLixRemove, isExternalRemove);
            public IList<OutlookEmailHeaderPair> LoadAllSuccessHeaderPairs(Guid ownerId) => Call<List<OutlookEmailHeaderPair>>(nameof(LoadAllSuccessHeaderPairs), ownerId);
            public IList<OutlookEmailHeaderPair> LoadAllUnSuccessWithJalneLixIdHeaderPairs(Guid ownerId) => Call<List<OutlookEmailHeaderPair>>(nameof(LoadAllUnSuccessWithJalneLixIdHeaderPairs), ownerId);
        }

        private sealed class ContactHeaderPairs : HeaderPairs<OutlookContactHeaderPair>, IOutlookContactHeaderPairDB
        {
            public ContactHeaderPairs(ServerConnection connection) : base(connection) { }
            public (IList<OutlookContactHeaderPair> mergeInfoList, IList<Guid> outlookContactHeaderPairInfoIdList) SaveOrUpdate(OutlookContactHeaderPair outlookContactHeaderPair, bool isJalneLixRemove, bool isExternalRemove) =>
                Call<(List<OutlookContactHeaderPair>, List<Guid>)>(nameof(SaveOrUpdate), outlookContactHeaderPair, isJalneLixRemove, isExternalRemove);
        }

        /// <summary>
        /// The category and calendar pair stores add no calls to HeaderPairs. They give each entity
        /// its own interface type, and T gives each its own service name.
        /// </summary>
        private sealed class CategoryHeaderPairs : HeaderPairs<OutlookCategoryHeaderPair>, IOutlookCategoryHeaderPairDB
        {
            public CategoryHeaderPairs(ServerConnection connection) : base(connection) { }
        }

        private sealed class CalendarHeaderPairs : HeaderPairs<OutlookCalendarHeaderPair>, IOutlookCalendarHeaderPairDB
        {
            public CalendarHeaderPairs(ServerConnection connection) : base(connection) { }
        }

        /// <summary>
        /// The appointments through the server calendar (ICalendarLongService), their sync headers through the calendar
        /// sync header service, their body files through the stored files.
        /// </summary>
        private sealed class CalendarCalls : ICalendarDB, ICalendarCategoryDB, ICalendarFileDB
        {
            /// <summary>
            /// Used for reading and writing appointments. Sync headers and calendar categories go
            /// to other services, named inline.
            /// </summary>
            private const string Service = "ICalendarLongService";
            private readonly ServerConnection connection;
            public CalendarCalls(ServerConnection connection) { this.connection = connection; }
            public IList<CalendarSyncHeader> LoadAllCalendarSyncHeaders(Guid userId, DateTime lastSyncedDateTime) =>
                connection.Invoke<Dictionary<Guid, CalendarSyncHeader>>("ICalendarSyncHeaderService", "LoadAll", userId, lastSyncedDateTime).Values.ToList();
            public IList<CalendarSyncHeader> LoadAllCalendarSyncHeaders(Guid userId, IList<Guid> ids) =>
                connection.Invoke<Dictionary<Guid, CalendarSyncHeader>>("ICalendarSyncHeaderService", "LoadAll", userId, ids).Values.ToList();
            /// <summary>
            /// withRecurrence selects "GetWithRecurrenceExceptions" instead of "Get". The result
            /// then goes through Stamped, which costs a second call for the header.
            /// </summary>
            public CalendarLong Read(Guid id, bool withRecurrence) =>
                Stamped(connection.Invoke<CalendarLong>(Service, withRecurrence ? "GetWithRecurrenceExceptions" : "Get", id));
            public IList<CalendarLong> ReadAllCalendarItemLong(Guid userId, DateTime startTime, DateTime endTime) =>
                connection.Invoke<List<CalendarLong>>(Service, "ReadAllCalendarItemLong", userId, startTime, endTime);
            /// <summary>
            /// Sends null as the ItemNew, so both overloads reach the same server "Save".
            /// </summary>
            public CalendarLong Insert(CalendarLong calendar) => Insert(calendar, null);
            /// <summary>
            /// The saved appointment goes through Stamped, so its Timestamp matches the header the
            /// server now holds.
            /// </summary>
            public CalendarLong Insert(CalendarLong calendar, ItemNew itemNew) => Stamped(connection.Invoke<CalendarLong>(Service, "Save", calendar, itemNew));
            public CalendarLong Update(CalendarLong calendar) => connection.Invoke<CalendarLong>(Service, "Update", calendar);
            public void Delete(Guid id) => connection.Invoke<object>(Service, "Delete", id);
            /// <summary>
            /// Hands the binary file id to Services.DownloadFromServerToClient and returns the
            /// string it gives back.
            /// </summary>
            public string DownloadCalendarFile(Guid binaryFileId) => new Services(connection).DownloadFromServerToClient(binaryFileId);
            /// <summary>The appointment's body file (the background daemon's download), null for an appointment without one.</summary>
            public string Download(Guid calendarId)
            {
                var fileId = Read(calendarId, false)?.Calendar.BodyBinaryFileId ?? Guid.Empty;
                // A missing appointment, or one whose body file id is Guid.Empty, returns null
                // without any download call.
                return fileId == Guid.Empty ? null : DownloadCalendarFile(fileId);
            }
            public IList<CalendarCategory> ReadAll() => connection.Invoke<List<CalendarCategory>>("ICalendarCategoryService", "LoadAll");
            /// <summary>The appointment with its Timestamp, no data member of the record, as its sync header reads it (as a contact's).</summary>
            private CalendarLong Stamped(CalendarLong calendar)
            {
                // Asks for the header of this one appointment under its owner's id.
                // SingleOrDefault gives null when no header comes back and throws when more than
                // one does.
                var header = calendar?.Calendar == null ? null : LoadAllCalendarSyncHeaders(calendar.Calendar.OwnerId, new[] { calendar.Calendar.Id }).SingleOrDefault();
                // Without a LastUpdate, the Timestamp stays as the server sent it.
                if (header?.LastUpdate != null)
                {
                    calendar.Calendar.Timestamp = header.LastUpdate.Value;
                }
                return calendar;
            }
        }

        /// <summary>
        /// The categories through the server's category service (ICategoryService), their sync headers through the category
        /// sync header service; a category's children from the category records.
        /// </summary>
        private sealed class CategoryCalls : ICategoryDB
        {
            private readonly ServerConnection connection;
            public CategoryCalls(ServerConnection connection) { this.connection = connection; }
            public IList<CategorySyncHeader> LoadAllCategorySyncHeaders(Guid userId, DateTime lastSyncedDateTime) =>
                connection.Invoke<Dictionary<Guid, CategorySyncHeader>>("ICategorySyncHeaderService", "LoadAll", userId, lastSyncedDateTime).Values.ToList();
            public IList<CategorySyncHeader> LoadAllCategorySyncHeaders(Guid userId, IList<Guid> ids) =>
                connection.Invoke<Dictionary<Guid, CategorySyncHeader>>("ICategorySyncHeaderService", "LoadAll", userId, ids).Values.ToList();
            /// <summary>The category; its Timestamp, no data member of the record, is the one its sync header reads.</summary>
            public CategoryLong Read(Guid id)
            {
                var category = connection.Invoke<CategoryLong>("PELDEBEX.ServerCluster.Client.ICategoryService", "Get", id);
                // Reads the header under the category owner's id with a one-element id list, as
                // Stamped does for appointments.
                var header = category.Category == null ? null : LoadAllCategorySyncHeaders(category.Category.OwnerId, new[] { id }).SingleOrDefault();
                if (header?.LastUpdate != null)
                {
                    category.Category.Timestamp = header.LastUpdate.Value;
                }
                return category;
            }
            /// <summary>
            /// Loads every category through ICategoryDao's "LoadAll" and filters on the client.
            /// Only direct children of parentId that are not removed are kept; grandchildren are
            /// not included.
            /// </summary>
            public IList<Guid> CategoriesFromParentId(Guid parentId) =>
                connection.Invoke<List<ServerCluster.Entity.Category>>(typeof(ICategoryDao).FullName, "LoadAll").Where(c => c.ParentId == parentId && !c.IsRemoved).Select(c => c.Id).ToList();
        }

        /// <summary>
        /// The e-mail files filed to the CRM and their message files through the server's e-mail intake (IEmailFileTransferService),
        /// the e-mails through their DAO, their sync headers through the e-mail sync header service.
        /// </summary>
        private sealed class EmailCalls : IEmailDB, IEmailFileTransfer
        {
            /// <summary>
            /// Used for the message file bytes and for uploads. The e-mail record itself comes from
            /// IEmailDao.
            /// </summary>
            private const string Service = "IEmailFileTransferService";
            private readonly ServerConnection connection;
            public EmailCalls(ServerConnection connection) { this.connection = connection; }
            public IList<EmailSyncHeader> LoadAllEmailSyncHeaders(Guid userId, DateTime lastSyncedDateTime) =>
                connection.Invoke<Dictionary<Guid, EmailSyncHeader>>("IEmailSyncHeaderService", "LoadAll", userId, lastSyncedDateTime).Values.ToList();
            public IList<EmailSyncHeader> LoadAllEmailSyncHeaders(Guid userId, IList<Guid> ids) =>
                connection.Invoke<Dictionary<Guid, EmailSyncHeader>>("IEmailSyncHeaderService", "LoadAll", userId, ids).Values.ToList();
            /// <summary>The e-mail; with its message file, written under the client's temporary folder.</summary>
            public EmailLong Read(Guid id, bool withBinaryFile, bool withAttachments)
            {
                // BinaryFilePath stays null unless the message file is fetched and written below.
                var email = new EmailLong { Email = connection.Invoke<Email>(typeof(IEmailDao).FullName, "Get", id) };
                // With withBinaryFile false, no second call is made.
                var content = withBinaryFile ? connection.Invoke<byte[]>(Service, "Read", id) : null;
                if (content != null)
                {
                    // The file name is the id in "N" format (32 hex digits, no hyphens) plus
                    // ".eml". Reading the same e-mail again therefore overwrites the same file.
                    email.BinaryFilePath = System.IO.Path.Combine(Global.Global.TempPath, id.ToString("N") + ".eml");
                    // Creating the folder first means WriteAllBytes has somewhere to write.
                    // CreateDirectory does nothing if the folder already exists.
                    System.IO.Directory.CreateDirectory(Global.Global.TempPath);
                    System.IO.File.WriteAllBytes(email.BinaryFilePath, content);
                }
                return email;
            }
            public void UploadFile(string filePath) =>
                connection.Invoke<List<Guid>>(Service, "UploadFile", System.IO.Path.GetFileName(filePath), System.IO.File.ReadAllBytes(filePath));
        }
    }

    /// <summary>The server's store of one entity type's Outlook id pairs (ServerCluster.OutlookSync's header-pair service).</summary>
    public interface IOutlookEntityHeaderPairDB<T>
    {
        T Save(T headerPair);
        T Update(T headerPair);
        /// <summary>
        /// A batch form of Update that adds, updates and deletes in one server call.
        /// </summary>
        IList<T> Update(IList<T> addList, IList<T> updateList, IList<Guid> deleteList);
        void Delete(Guid id);
        int Count(Guid ownerId);
        IList<T> LoadAll(Guid ownerId);
        IList<(string storeId, string folderId)> LoadAllDistinctFolderIds(Guid ownerId);
        void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId);
        void UpdateFolderIds(Guid ownerId, IList<(string oldStoreId, string oldFolderId, string newStoreId, string newFolderId)> changeList);
    }

    public interface IOutlookEmailHeaderPairDB : IOutlookEntityHeaderPairDB<OutlookEmailHeaderPair>
    {
        (IList<OutlookEmailHeaderPair> mergeInfoList, IList<Guid> unSuccessHeaderPairTrackingList) SaveOrUpdate(OutlookEmailHeaderPair outlookEmailHeaderPair, bool isJalneLixRemove, bool isExternalRemove);
        IList<OutlookEmailHeaderPair> LoadAllSuccessHeaderPairs(Guid ownerId);
        IList<OutlookEmailHeaderPair> LoadAllUnSuccessWithJalneLixIdHeaderPairs(Guid ownerId);
    }

    public interface IOutlookContactHeaderPairDB : IOutlookEntityHeaderPairDB<OutlookContactHeaderPair>
    {
        (IList<OutlookContactHeaderPair> mergeInfoList, IList<Guid> outlookContactHeaderPairInfoIdList) SaveOrUpdate(OutlookContactHeaderPair outlookContactHeaderPair, bool isJalneLixRemove, bool isExternalRemove);
    }

    public interface IOutlookCategoryHeaderPairDB : IOutlookEntityHeaderPairDB<OutlookCategoryHeaderPair> { }

    public interface IOutlookCalendarHeaderPairDB : IOutlookEntityHeaderPairDB<OutlookCalendarHeaderPair> { }

    /// <summary>The server's store of one kind of exclusion (items the user keeps out of the sync).</summary>
    public interface IOutlookExclusionDB<T>
    {
        int Count(Guid ownerId);
        IList<T> LoadAll(Guid ownerId);
        T Save(T exclusion);
    }

    public interface ICalendarDB
    {
        IList<CalendarSyncHeader> LoadAllCalendarSyncHeaders(Guid userId, DateTime lastSyncedDateTime);
        IList<CalendarSyncHeader> LoadAllCalendarSyncHeaders(Guid userId, IList<Guid> ids);
        /// <summary>
        /// withRecurrence asks for the appointment together with its recurrence exceptions.
        /// </summary>
        CalendarLong Read(Guid id, bool withRecurrence);
        /// <summary>The user's appointments between two times (the desktop calendar's load).</summary>
        IList<CalendarLong> ReadAllCalendarItemLong(Guid userId, DateTime startTime, DateTime endTime);
        CalendarLong Insert(CalendarLong calendar);
        /// <summary>
        /// itemNew may be null; the one-argument Insert sends exactly that.
        /// </summary>
        CalendarLong Insert(CalendarLong calendar, ItemNew itemNew);
        CalendarLong Update(CalendarLong calendar);
        void Delete(Guid id);
        /// <summary>Fetches an appointment's body file; returns the path of the local copy.</summary>
        string DownloadCalendarFile(Guid binaryFileId);
    }

    public interface ICalendarCategoryDB
    {
        IList<CalendarCategory> ReadAll();
    }

    public interface ICategoryDB
    {
        IList<CategorySyncHeader> LoadAllCategorySyncHeaders(Guid userId, DateTime lastSyncedDateTime);
        IList<CategorySyncHeader> LoadAllCategorySyncHeaders(Guid userId, IList<Guid> ids);
        CategoryLong Read(Guid id);
        IList<Guid> CategoriesFromParentId(Guid parentId);
    }

    public interface IEmailDB
    {
        IList<EmailSyncHeader> LoadAllEmailSyncHeaders(Guid userId, DateTime lastSyncedDateTime);
        IList<EmailSyncHeader> LoadAllEmailSyncHeaders(Guid userId, IList<Guid> ids);
        /// <summary>
        /// When withBinaryFile is set, the message file is also fetched and written locally, and
        /// its path is set on the result.
        /// </summary>
        EmailLong Read(Guid id, bool withBinaryFile, bool withAttachments);
    }

    /// <summary>An e-mail with the local path of its message file.</summary>
    public class EmailLong
    {
        public Email Email { get; set; }
        /// <summary>
        /// Null when the message file was not asked for, or when the server returned no content.
        /// </summary>
        public string BinaryFilePath { get; set; }
    }

    public interface IItemNewDB
    {
        ItemNew Read(Guid itemId, ItemType itemType, Guid userId, ItemDirection direction);
    }

    public interface IEmailFileTransfer
    {
        /// <summary>Sends a zip of .eml files for the server to import.</summary>
        void UploadFile(string filePath);
    }
}
