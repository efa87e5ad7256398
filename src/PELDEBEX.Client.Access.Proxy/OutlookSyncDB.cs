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

        public IOutlookEmailHeaderPairDB OutlookEmailHeaderPairDB => new EmailHeaderPairsNotOffered();
        public IOutlookContactHeaderPairDB OutlookContactHeaderPairDB => new ContactHeaderPairsNotOffered();
        public IOutlookCategoryHeaderPairDB OutlookCategoryHeaderPairDB => new CategoryHeaderPairsNotOffered();
        public IOutlookCalendarHeaderPairDB OutlookCalendarHeaderPairDB => new CalendarHeaderPairsNotOffered();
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

        private static NotSupportedException Pairs() => Fail("keep Outlook sync id pairs");

        private class HeaderPairsNotOffered<T> : IOutlookEntityHeaderPairDB<T>
        {
            public T Save(T headerPair) => throw Pairs();
            public T Update(T headerPair) => throw Pairs();
            public IList<T> Update(IList<T> addList, IList<T> updateList, IList<Guid> deleteList) => throw Pairs();
            public void Delete(Guid id) => throw Pairs();
            public int Count(Guid ownerId) => throw Pairs();
            public IList<T> LoadAll(Guid ownerId) => throw Pairs();
            public IList<(string storeId, string folderId)> LoadAllDistinctFolderIds(Guid ownerId) => throw Pairs();
            public void UpdateStoreIds(Guid ownerId, IDictionary<string, string> newStoreIdsByOldStoreId) => throw Pairs();
            public void UpdateFolderIds(Guid ownerId, IList<(string oldStoreId, string oldFolderId, string newStoreId, string newFolderId)> changeList) => throw Pairs();
        }

        private sealed class EmailHeaderPairsNotOffered : HeaderPairsNotOffered<OutlookEmailHeaderPair>, IOutlookEmailHeaderPairDB
        {
            public (IList<OutlookEmailHeaderPair> mergeInfoList, IList<Guid> unSuccessHeaderPairTrackingList) SaveOrUpdate(OutlookEmailHeaderPair outlookEmailHeaderPair, bool isJalneLixRemove, bool isExternalRemove) => throw Pairs();
            public IList<OutlookEmailHeaderPair> LoadAllSuccessHeaderPairs(Guid ownerId) => throw Pairs();
            public IList<OutlookEmailHeaderPair> LoadAllUnSuccessWithJalneLixIdHeaderPairs(Guid ownerId) => throw Pairs();
        }

        private sealed class ContactHeaderPairsNotOffered : HeaderPairsNotOffered<OutlookContactHeaderPair>, IOutlookContactHeaderPairDB
        {
            public (IList<OutlookContactHeaderPair> mergeInfoList, IList<Guid> outlookContactHeaderPairInfoIdList) SaveOrUpdate(OutlookContactHeaderPair outlookContactHeaderPair, bool isJalneLixRemove, bool isExternalRemove) => throw Pairs();
        }

        private sealed class CategoryHeaderPairsNotOffered : HeaderPairsNotOffered<OutlookCategoryHeaderPair>, IOutlookCategoryHeaderPairDB { }

        private sealed class CalendarHeaderPairsNotOffered : HeaderPairsNotOffered<OutlookCalendarHeaderPair>, IOutlookCalendarHeaderPairDB { }

        /// <summary>The Outlook sync's calls for sync headers, appointments, e-mail and item records.</summary>
        private sealed class OutlookSyncNotOffered : ICalendarDB, ICalendarCategoryDB, ICategoryDB, IEmailDB, IItemNewDB, IEmailFileTransfer
        {
            public IList<CalendarSyncHeader> LoadAllCalendarSyncHeaders(Guid userId, DateTime lastSyncedDateTime) => throw Fail("read calendar sync headers");
            public IList<CalendarSyncHeader> LoadAllCalendarSyncHeaders(Guid userId, IList<Guid> ids) => throw Fail("read calendar sync headers");
            public CalendarLong Read(Guid id, bool withRecurrence) => throw Fail("read an appointment");
            public IList<CalendarLong> ReadAllCalendarItemLong(Guid userId, DateTime startTime, DateTime endTime) => throw Fail("read a user's appointments");
            public CalendarLong Insert(CalendarLong calendar) => throw Fail("add an appointment");
            public CalendarLong Insert(CalendarLong calendar, ItemNew itemNew) => throw Fail("add an appointment");
            public CalendarLong Update(CalendarLong calendar) => throw Fail("change an appointment");
            public void Delete(Guid id) => throw Fail("remove an appointment");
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
        /// <summary>The user's appointments between two times (the desktop calendar's load).</summary>
        IList<CalendarLong> ReadAllCalendarItemLong(Guid userId, DateTime startTime, DateTime endTime);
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
