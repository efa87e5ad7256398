// Stand-in for Redemption (a COM library over Outlook's MAPI message store; Outlook is not on this
// machine). This file: the loader, the session, profiles, stores, time zones and categories, over the
// file-backed store in Store.cs. Only the members that the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Redemption
{
    public enum rdoDefaultFolders { olFolderDeletedItems, olFolderOutbox, olFolderSentMail, olFolderInbox, olFolderCalendar, olFolderContacts, olFolderTasks }

    public enum rdoItemType { olMailItem, olAppointmentItem, olContactItem, olTaskItem, olPostItem }

    /// <summary>Item kinds as the folders' DefaultItemType reports them.</summary>
    public enum rdoItems { olMailItem, olAppointmentItem, olContactItem, olTaskItem }

    /// <summary>
    /// File formats of SaveAs and Import. The stand-in also takes 1028 (a web archive, MIME) and 1031
    /// (a MIME message file), the values the project passes by number.
    /// </summary>
    public enum rdoSaveAsType { olMSGUnicode = 9, olXMLHTML = 1024, olXMLHTMLOverwriteCurrentFormat = 1025 }

    public enum rdoBodyFormat { olFormatUnspecified, olFormatPlain, olFormatHTML }

    public enum rdoAccountType { atOther, atExchange }

    public enum rdoResponseStatus { olResponseNone, olResponseOrganized, olResponseTentative, olResponseAccepted, olResponseDeclined, olResponseNotResponded }

    public interface IRDOSession
    {
        RDOStores Stores { get; }
    }

    public class RDOSession : IRDOSession
    {
        private string _profileName;

        public bool LoggedOn => _profileName != null;

        public RDOProfiles Profiles => new RDOProfiles();

        /// <summary>Opens the profile; a null or empty name opens the default one. The stand-in's stores carry no password.</summary>
        public void Logon(object profileName, object password, object showDialog, object newSession, object parentWindowHandle, object noMailbox)
        {
            _profileName = StandInStore.Open(profileName as string).Name;
        }

        public void Logoff()
        {
            _profileName = null;
        }

        public RDOStores Stores => new RDOStores(this);

        public RDOCategories Categories => new RDOCategories(this);

        public RDOTimeZones TimeZones => new RDOTimeZones();

        public RDOFolder GetDefaultFolder(rdoDefaultFolders folderType) => Stores.DefaultStore.GetDefaultFolder(folderType);

        public RDOStore GetStoreFromID(string storeId, object flags = null) => Stores.GetStoreFromID(storeId, flags);

        /// <summary>The item with that entry id, or null when the store holds none.</summary>
        public RDOMail GetMessageFromID(string entryId, object storeId = null, object flags = null)
        {
            lock (StandInStore.Sync)
            {
                foreach (var store in CurrentProfile().Stores.Where(s => storeId == null || storeId == Type.Missing || s.EntryID == (string)storeId))
                {
                    foreach (var folder in store.AllFolders())
                    {
                        var item = folder.Items.FirstOrDefault(i => i.EntryID == entryId);
                        if (item != null)
                        {
                            return RDOMail.Create(this, store.EntryID, folder.EntryID, item.Clone());
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>The stand-in has no address book: Exchange address entries cannot be opened.</summary>
        public RDOAddressEntry GetAddressEntryFromID(string entryId, object flags = null)
        {
            throw new System.Runtime.InteropServices.COMException("The stand-in store has no address book.");
        }

        /// <summary>Opens an item saved by SaveAs with olMSGUnicode; it belongs to no folder.</summary>
        public RDOMail GetMessageFromMsgFile(string path, object createNew = null)
        {
            using (var stream = System.IO.File.OpenRead(path))
            {
                var item = (ItemData)StandInStore.Serializer<ItemData>().ReadObject(stream);
                var mail = RDOMail.Create(this, null, null, item);
                mail.MsgFile = path;
                return mail;
            }
        }

        /// <summary>The profile as last saved, also by another process.</summary>
        internal ProfileData CurrentProfile() => StandInStore.Open(_profileName ?? throw new System.Runtime.InteropServices.COMException("The session is not logged on."));
    }

    public class RDOProfiles : IEnumerable
    {
        public string DefaultProfileName
        {
            get
            {
                var names = StandInStore.ProfileNames();
                return names.Contains(StandInStore.DefaultProfile) ? StandInStore.DefaultProfile : names.First();
            }
        }

        public IEnumerator GetEnumerator() => StandInStore.ProfileNames().GetEnumerator();
    }

    public class RDOStores : IEnumerable
    {
        private readonly RDOSession _session;

        internal RDOStores(RDOSession session)
        {
            _session = session;
        }

        public RDOStore DefaultStore => new RDOStore(_session, _session.CurrentProfile().Stores.First().EntryID);

        public RDOStore GetStoreFromID(string storeId, object flags = null)
        {
            lock (StandInStore.Sync)
            {
                if (_session.CurrentProfile().Stores.All(s => s.EntryID != storeId))
                {
                    throw new System.Runtime.InteropServices.COMException($"Store '{storeId}' not found.");
                }
                return new RDOStore(_session, storeId);
            }
        }

        /// <summary>The stand-in's stores are never wrapped, so this returns the store as given.</summary>
        public RDOStore UnwrapStore(RDOStore store) => store;

        public IEnumerator GetEnumerator() => _session.CurrentProfile().Stores.Select(s => new RDOStore(_session, s.EntryID)).ToList().GetEnumerator();
    }

    public class RDOStore
    {
        internal readonly RDOSession Session;

        internal RDOStore(RDOSession session, string entryId)
        {
            Session = session;
            EntryID = entryId;
        }

        internal StoreData Data => Session.CurrentProfile().Stores.First(s => s.EntryID == EntryID);

        public string EntryID { get; }

        public string Name => Data.Name;

        /// <summary>Stand-in stores are local files, not accounts.</summary>
        public RDOAccount StoreAccount => null;

        public RDOFolder IPMRootFolder => new RDOFolder2(this, Data.IpmRootId);

        /// <summary>The folder with that id anywhere in the store, or null.</summary>
        public RDOFolder GetFolderFromID(string folderId, object flags = null)
        {
            lock (StandInStore.Sync)
            {
                return Data.FindFolder(folderId) == null ? null : new RDOFolder2(this, folderId);
            }
        }

        public RDOFolder GetDefaultFolder(rdoDefaultFolders folderType) =>
            Data.DefaultFolders.TryGetValue(folderType.ToString(), out var id) ? new RDOFolder2(this, id) : null;
    }

    public class RDOAccount
    {
        public rdoAccountType AccountType { get; set; }
    }

    public class RDOAddressEntry
    {
        public string SMTPAddress { get; set; }
    }

    public class RDOTimeZones
    {
        /// <summary>The zone with that id; an empty or unknown id gives this machine's zone.</summary>
        public RDOTimeZone this[string id]
        {
            get
            {
                var zone = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(z => z.Id == id) ?? TimeZoneInfo.Local;
                return new RDOTimeZone { ID = zone.Id };
            }
        }
    }

    public class RDOTimeZone
    {
        public string ID { get; set; }
    }

    public class RDOCategories : IEnumerable
    {
        private readonly RDOSession _session;

        internal RDOCategories(RDOSession session)
        {
            _session = session;
        }

        public RDOCategory Add(string name, rdoCategoryColor color)
        {
            lock (StandInStore.Sync)
            {
                var profile = _session.CurrentProfile();
                if (profile.Categories.Any(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new System.Runtime.InteropServices.COMException($"Category '{name}' already exists.");
                }
                var data = new CategoryData { CategoryID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}", Name = name, Color = (int)color, LastTimeUsed = DateTime.MaxValue };
                profile.Categories.Add(data);
                StandInStore.Save(profile);
                return new RDOCategory(_session, data.CategoryID);
            }
        }

        public IEnumerator GetEnumerator() => _session.CurrentProfile().Categories.Select(c => new RDOCategory(_session, c.CategoryID)).ToList().GetEnumerator();
    }

    /// <summary>A master-list category; each change is saved at once.</summary>
    public class RDOCategory
    {
        private readonly RDOSession _session;

        internal RDOCategory(RDOSession session, string categoryId)
        {
            _session = session;
            CategoryID = categoryId;
        }

        public string CategoryID { get; }

        public string Name { get => Data.Name; set => Change(c => c.Name = value); }

        public rdoCategoryColor Color { get => (rdoCategoryColor)Data.Color; set => Change(c => c.Color = (int)value); }

        public DateTime LastTimeUsed { get => Data.LastTimeUsed; set => Change(c => c.LastTimeUsed = value); }

        public void Delete()
        {
            lock (StandInStore.Sync)
            {
                var profile = _session.CurrentProfile();
                profile.Categories.RemoveAll(c => c.CategoryID == CategoryID);
                StandInStore.Save(profile);
            }
        }

        private CategoryData Data => _session.CurrentProfile().Categories.First(c => c.CategoryID == CategoryID);

        private void Change(Action<CategoryData> change)
        {
            lock (StandInStore.Sync)
            {
                change(Data);
                StandInStore.Save(_session.CurrentProfile());
            }
        }
    }
}
