using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Outlook.SyncHeader;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.Client.Access.Proxy
{
    // The server calls of the desktop client's Outlook sync (folder 058), as its callers use them. The
    // server's REST API offers none of them (the Outlook header-pair and exclusion services of ServerCluster.OutlookSync and the
    // sync-header reads have no remote host), so the client's access objects refuse each, naming it.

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
    }

    public interface IContactDB : IObjectDB<Contact>
    {
        /// <summary>The id of the contact that stands for the signed-in user.</summary>
        Guid GetOwnedSystemContactId();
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
        private static readonly OutlookSyncNotOffered OutlookSyncCalls = new OutlookSyncNotOffered();

        public IOutlookEmailHeaderPairDB OutlookEmailHeaderPairDB => OutlookSyncCalls;
        public IOutlookContactHeaderPairDB OutlookContactHeaderPairDB => OutlookSyncCalls;
        public IOutlookCategoryHeaderPairDB OutlookCategoryHeaderPairDB => OutlookSyncCalls;
        public IOutlookCalendarHeaderPairDB OutlookCalendarHeaderPairDB => OutlookSyncCalls;
        public IOutlookExclusionDB<OutlookEmailExclusion> OutlookEmailExclusionDB => new OutlookExclusionNotOffered<OutlookEmailExclusion>();
        public IOutlookExclusionDB<OutlookEmailOutlookExclusion> OutlookEmailOutlookExclusionDB => new OutlookExclusionNotOffered<OutlookEmailOutlookExclusion>();
        public IOutlookExclusionDB<OutlookContactExclusion> OutlookContactExclusionDB => new OutlookExclusionNotOffered<OutlookContactExclusion>();
        public IOutlookExclusionDB<OutlookContactOutlookExclusion> OutlookContactOutlookExclusionDB => new OutlookExclusionNotOffered<OutlookContactOutlookExclusion>();
        public IOutlookExclusionDB<OutlookCategoryExclusion> OutlookCategoryExclusionDB => new OutlookExclusionNotOffered<OutlookCategoryExclusion>();
        public IOutlookExclusionDB<OutlookCategoryOutlookExclusion> OutlookCategoryOutlookExclusionDB => new OutlookExclusionNotOffered<OutlookCategoryOutlookExclusion>();
        public IOutlookExclusionDB<OutlookCalendarExclusion> OutlookCalendarExclusionDB => new OutlookExclusionNotOffered<OutlookCalendarExclusion>();
        public IOutlookExclusionDB<OutlookCalendarOutlookExclusion> OutlookCalendarOutlookExclusionDB => new OutlookExclusionNotOffered<OutlookCalendarOutlookExclusion>();
        public ICalendarDB CalendarDB => OutlookSyncCalls;
        public ICalendarCategoryDB CalendarCategoryDB => OutlookSyncCalls;
        public ICategoryDB CategoryDB => OutlookSyncCalls;
        public IEmailDB EmailDB => OutlookSyncCalls;
        public IItemNewDB ItemNewDB => OutlookSyncCalls;
        public IEmailFileTransfer EmailFileTransferImpl => OutlookSyncCalls;

        private static NotSupportedException Fail(string call) => new NotSupportedException($"The server's REST API offers no call to {call}.");

        /// <summary>api/Contact, and the calls for contacts that the REST API does not offer.</summary>
        private sealed class ContactObjectDB : ObjectDB<Contact>, IContactDB
        {
            public ContactObjectDB(ServerConnection connection) : base(connection, "Contact") { }
            public Guid GetOwnedSystemContactId() => throw Fail("read the signed-in user's own contact");
            public IList<ContactSyncHeader> LoadAllContactHeaders(Guid userId, DateTime lastSyncedDateTime) => throw Fail("read contact sync headers");
            public IList<ContactSyncHeader> LoadAllContactHeaders(Guid userId, IList<Guid> ids) => throw Fail("read contact sync headers");
        }

        /// <summary>api/Company, and the call for companies that the REST API does not offer.</summary>
        private sealed class CompanyObjectDB : ObjectDB<Company>, ICompanyDB
        {
            public CompanyObjectDB(ServerConnection connection) : base(connection, "Company") { }
            public Guid LoadFirstCreatedCompanyId(IList<Guid> companyIds) => throw Fail("find the first created company");
        }

        private sealed class OutlookExclusionNotOffered<T> : IOutlookExclusionDB<T>
        {
            public int Count(Guid ownerId) => throw Fail("count Outlook sync exclusions");
            public IList<T> LoadAll(Guid ownerId) => throw Fail("read Outlook sync exclusions");
            public T Save(T exclusion) => throw Fail("save an Outlook sync exclusion");
        }

        /// <summary>The Outlook sync's calls for id pairs, sync headers, appointments, e-mail and item records.</summary>
        private sealed class OutlookSyncNotOffered : IOutlookEmailHeaderPairDB, IOutlookContactHeaderPairDB, IOutlookCategoryHeaderPairDB, IOutlookCalendarHeaderPairDB,
            ICalendarDB, ICalendarCategoryDB, ICategoryDB, IEmailDB, IItemNewDB, IEmailFileTransfer
        {
            private static NotSupportedException Pairs() => Fail("keep Outlook sync id pairs");
            OutlookEmailHeaderPair IOutlookEntityHeaderPairDB<OutlookEmailHeaderPair>.Save(OutlookEmailHeaderPair headerPair) => throw Pairs();
            OutlookEmailHeaderPair IOutlookEntityHeaderPairDB<OutlookEmailHeaderPair>.Update(OutlookEmailHeaderPair headerPair) => throw Pairs();
            IList<OutlookEmailHeaderPair> IOutlookEntityHeaderPairDB<OutlookEmailHeaderPair>.Update(IList<OutlookEmailHeaderPair> a, IList<OutlookEmailHeaderPair> u, IList<Guid> d) => throw Pairs();
            IList<OutlookEmailHeaderPair> IOutlookEntityHeaderPairDB<OutlookEmailHeaderPair>.LoadAll(Guid ownerId) => throw Pairs();
            OutlookContactHeaderPair IOutlookEntityHeaderPairDB<OutlookContactHeaderPair>.Save(OutlookContactHeaderPair headerPair) => throw Pairs();
            OutlookContactHeaderPair IOutlookEntityHeaderPairDB<OutlookContactHeaderPair>.Update(OutlookContactHeaderPair headerPair) => throw Pairs();
            IList<OutlookContactHeaderPair> IOutlookEntityHeaderPairDB<OutlookContactHeaderPair>.Update(IList<OutlookContactHeaderPair> a, IList<OutlookContactHeaderPair> u, IList<Guid> d) => throw Pairs();
            IList<OutlookContactHeaderPair> IOutlookEntityHeaderPairDB<OutlookContactHeaderPair>.LoadAll(Guid ownerId) => throw Pairs();
            OutlookCategoryHeaderPair IOutlookEntityHeaderPairDB<OutlookCategoryHeaderPair>.Save(OutlookCategoryHeaderPair headerPair) => throw Pairs();
            OutlookCategoryHeaderPair IOutlookEntityHeaderPairDB<OutlookCategoryHeaderPair>.Update(OutlookCategoryHeaderPair headerPair) => throw Pairs();
            IList<OutlookCategoryHeaderPair> IOutlookEntityHeaderPairDB<OutlookCategoryHeaderPair>.Update(IList<OutlookCategoryHeaderPair> a, IList<OutlookCategoryHeaderPair> u, IList<Guid> d) => throw Pairs();
            IList<OutlookCategoryHeaderPair> IOutlookEntityHeaderPairDB<OutlookCategoryHeaderPair>.LoadAll(Guid ownerId) => throw Pairs();
            OutlookCalendarHeaderPair IOutlookEntityHeaderPairDB<OutlookCalendarHeaderPair>.Save(OutlookCalendarHeaderPair headerPair) => throw Pairs();
            OutlookCalendarHeaderPair IOutlookEntityHeaderPairDB<OutlookCalendarHeaderPair>.Update(OutlookCalendarHeaderPair headerPair) => throw Pairs();
            IList<OutlookCalendarHeaderPair> IOutlookEntityHeaderPairDB<OutlookCalendarHeaderPair>.Update(IList<OutlookCalendarHeaderPair> a, IList<OutlookCalendarHeaderPair> u, IList<Guid> d) => throw Pairs();
            IList<OutlookCalendarHeaderPair> IOutlookEntityHeaderPairDB<OutlookCalendarHeaderPair>.LoadAll(Guid ownerId) => throw Pairs();
            public void Delete(Guid id) => throw Pairs();
            public int Count(Guid ownerId) => throw Pairs();
            public IList<(string storeId, string folderId)> LoadAllDistinctFolderIds(Guid ownerId) => throw Pairs();
            public void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId) => throw Pairs();
            public void UpdateFolderIds(Guid ownerId, IList<(string oldStoreId, string oldFolderId, string newStoreId, string newFolderId)> changeList) => throw Pairs();
            public (IList<OutlookEmailHeaderPair> mergeInfoList, IList<Guid> unSuccessHeaderPairTrackingList) SaveOrUpdate(OutlookEmailHeaderPair outlookEmailHeaderPair, bool isJalneLixRemove, bool isExternalRemove) => throw Pairs();
            public IList<OutlookEmailHeaderPair> LoadAllSuccessHeaderPairs(Guid ownerId) => throw Pairs();
            public IList<OutlookEmailHeaderPair> LoadAllUnSuccessWithJalneLixIdHeaderPairs(Guid ownerId) => throw Pairs();
            public (IList<OutlookContactHeaderPair> mergeInfoList, IList<Guid> outlookContactHeaderPairInfoIdList) SaveOrUpdate(OutlookContactHeaderPair outlookContactHeaderPair, bool isJalneLixRemove, bool isExternalRemove) => throw Pairs();

            public IList<CalendarSyncHeader> LoadAllCalendarSyncHeaders(Guid userId, DateTime lastSyncedDateTime) => throw Fail("read calendar sync headers");
            public IList<CalendarSyncHeader> LoadAllCalendarSyncHeaders(Guid userId, IList<Guid> ids) => throw Fail("read calendar sync headers");
            public CalendarLong Read(Guid id, bool withRecurrence) => throw Fail("read an appointment");
            public CalendarLong Insert(CalendarLong calendar) => throw Fail("add an appointment");
            public CalendarLong Insert(CalendarLong calendar, ItemNew itemNew) => throw Fail("add an appointment");
            public CalendarLong Update(CalendarLong calendar) => throw Fail("change an appointment");
            void ICalendarDB.Delete(Guid id) => throw Fail("remove an appointment");
            public string DownloadCalendarFile(Guid binaryFileId) => throw Fail("download an appointment's body");
            public IList<CalendarCategory> ReadAll() => throw Fail("read the calendar categories");
            public IList<CategorySyncHeader> LoadAllCategorySyncHeaders(Guid userId, DateTime lastSyncedDateTime) => throw Fail("read category sync headers");
            public IList<CategorySyncHeader> LoadAllCategorySyncHeaders(Guid userId, IList<Guid> ids) => throw Fail("read category sync headers");
            public CategoryLong Read(Guid id) => throw Fail("read a category");
            public IList<Guid> CategoriesFromParentId(Guid parentId) => throw Fail("list a category's children");
            public IList<EmailSyncHeader> LoadAllEmailSyncHeaders(Guid userId, DateTime lastSyncedDateTime) => throw Fail("read e-mail sync headers");
            public IList<EmailSyncHeader> LoadAllEmailSyncHeaders(Guid userId, IList<Guid> ids) => throw Fail("read e-mail sync headers");
            public EmailLong Read(Guid id, bool withBinaryFile, bool withAttachments) => throw Fail("read an e-mail with its message file");
            public ItemNew Read(Guid itemId, ItemType itemType, Guid userId, ItemDirection direction) => throw Fail("read an item record");
            public void UploadFile(string filePath) => throw Fail("import uploaded e-mail files");
        }
    }

    /// <summary>The server's store of one entity type's Outlook id pairs (ServerCluster.OutlookSync's header-pair service).</summary>
    public interface IOutlookEntityHeaderPairDB<T>
    {
        T Save(T headerPair);
        T Update(T headerPair);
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
        CalendarLong Read(Guid id, bool withRecurrence);
        CalendarLong Insert(CalendarLong calendar);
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
        EmailLong Read(Guid id, bool withBinaryFile, bool withAttachments);
    }

    /// <summary>An e-mail with the local path of its message file.</summary>
    public class EmailLong
    {
        public Email Email { get; set; }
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
