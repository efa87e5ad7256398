// Stand-in for Redemption (a COM library over Outlook's MAPI message store; Outlook is not on this
// machine). This file: the store itself, kept in files on this machine. Each profile is one XML file
// under <LocalApplicationData>/Microsoft/Outlook/StandIn, holding its stores, folder trees, items and
// the master category list. A profile named "Outlook" with one store and the default folders is
// created on first use, as Outlook does when it first starts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;

namespace Redemption
{
    [DataContract(Namespace = "")]
    internal class ProfileData
    {
        [DataMember] public string Name;
        [DataMember] public List<StoreData> Stores = new List<StoreData>();
        /// <summary>
        /// The master category list is kept here in the profile, while Outlook keeps it in the
        /// default store, in a hidden message of that store's Calendar folder.
        /// </summary>
        [DataMember] public List<CategoryData> Categories = new List<CategoryData>();
    }

    [DataContract(Namespace = "")]
    internal class StoreData
    {
        [DataMember] public string EntryID;
        [DataMember] public string Name;
        [DataMember] public FolderData Root;
        [DataMember] public string IpmRootId;
        [DataMember] public Dictionary<string, string> DefaultFolders = new Dictionary<string, string>();

        public IEnumerable<FolderData> AllFolders()
        {
            var stack = new Stack<FolderData>(new[] { Root });
            while (stack.Count > 0)
            {
                var folder = stack.Pop();
                yield return folder;
                foreach (var child in folder.Folders) stack.Push(child);
            }
        }

        public FolderData FindFolder(string id) => AllFolders().FirstOrDefault(f => f.EntryID == id);

        public FolderData FindParent(string id) => AllFolders().FirstOrDefault(f => f.Folders.Any(c => c.EntryID == id));
    }

    [DataContract(Namespace = "")]
    internal class FolderData
    {
        [DataMember] public string EntryID;
        [DataMember] public string Name;
        [DataMember] public string DefaultMessageClass;
        [DataMember] public int DefaultItemType;
        [DataMember] public List<FolderData> Folders = new List<FolderData>();
        [DataMember] public List<ItemData> Items = new List<ItemData>();
    }

    [DataContract(Namespace = "")]
    internal class ItemData
    {
        [DataMember] public string EntryID;
        [DataMember] public Dictionary<string, object> Props = new Dictionary<string, object>();
        [DataMember] public List<Dictionary<string, object>> Recipients = new List<Dictionary<string, object>>();
        [DataMember] public RecurrenceData Recurrence;

        public ItemData Clone() => StandInStore.Copy(this);
    }

    [DataContract(Namespace = "")]
    internal class RecurrenceData
    {
        [DataMember] public Dictionary<string, object> Props = new Dictionary<string, object>();
        [DataMember] public List<ExceptionData> Exceptions = new List<ExceptionData>();
    }

    [DataContract(Namespace = "")]
    internal class ExceptionData
    {
        [DataMember] public DateTime OriginalDate;
        [DataMember] public bool Deleted;
        [DataMember] public ItemData Item;
    }

    [DataContract(Namespace = "")]
    internal class CategoryData
    {
        [DataMember] public string CategoryID;
        [DataMember] public string Name;
        [DataMember] public int Color;
        [DataMember] public DateTime LastTimeUsed;
    }

    /// <summary>
    /// Loads and saves profiles. All reads and writes go through <see cref="Sync"/>; a profile file
    /// changed by another process is read again at the next logon.
    /// </summary>
    internal static class StandInStore
    {
        public const string DefaultProfile = "Outlook";
        public static readonly object Sync = new object();
        private static readonly Dictionary<string, (ProfileData data, DateTime stamp)> Loaded = new Dictionary<string, (ProfileData, DateTime)>();

        public static string Root => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Microsoft", "Outlook", "StandIn");

        private static string FileOf(string profile) => Path.Combine(Root, profile + ".xml");

        /// <summary>
        /// Entry ids here are 48 upper-case hex characters taken from two random GUIDs and carry no
        /// structure, while a MAPI entry id begins with four flag bytes.
        /// </summary>
        public static string NewId() => Guid.NewGuid().ToString("N").ToUpperInvariant() + Guid.NewGuid().ToString("N").ToUpperInvariant().Substring(0, 16);

        public static List<string> ProfileNames()
        {
            lock (Sync)
            {
                if (!Directory.Exists(Root) || !Directory.GetFiles(Root, "*.xml").Any())
                {
                    Save(CreateProfile(DefaultProfile));
                }
                return Directory.GetFiles(Root, "*.xml").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();
            }
        }

        /// <summary>The profile as last saved; throws when no such profile exists.</summary>
        public static ProfileData Open(string profile)
        {
            lock (Sync)
            {
                var names = ProfileNames();
                var name = string.IsNullOrEmpty(profile) ? (names.Contains(DefaultProfile) ? DefaultProfile : names.First()) : profile;
                var file = FileOf(name);
                if (!File.Exists(file))
                {
                    throw new System.Runtime.InteropServices.COMException($"Profile '{name}' does not exist.");
                }
                var stamp = File.GetLastWriteTimeUtc(file);
                if (!Loaded.TryGetValue(name, out var loaded) || loaded.stamp != stamp)
                {
                    using (var reader = XmlReader.Create(file))
                    {
                        loaded = ((ProfileData)Serializer<ProfileData>().ReadObject(reader), stamp);
                    }
                    Loaded[name] = loaded;
                }
                return loaded.data;
            }
        }

        public static void Save(ProfileData profile)
        {
            lock (Sync)
            {
                Directory.CreateDirectory(Root);
                var file = FileOf(profile.Name);
                var temp = file + ".tmp";
                using (var writer = XmlWriter.Create(temp, new XmlWriterSettings { Indent = true }))
                {
                    Serializer<ProfileData>().WriteObject(writer, profile);
                }
                File.Copy(temp, file, true);
                File.Delete(temp);
                Loaded[profile.Name] = (profile, File.GetLastWriteTimeUtc(file));
            }
        }

        public static T Copy<T>(T value)
        {
            using (var stream = new MemoryStream())
            {
                Serializer<T>().WriteObject(stream, value);
                stream.Position = 0;
                return (T)Serializer<T>().ReadObject(stream);
            }
        }

        public static DataContractSerializer Serializer<T>() => new DataContractSerializer(typeof(T));

        private static ProfileData CreateProfile(string name)
        {
            FolderData Folder(string folderName, string messageClass, rdoItems type) =>
                new FolderData { EntryID = NewId(), Name = folderName, DefaultMessageClass = messageClass, DefaultItemType = (int)type };

            var ipmRoot = Folder("Top of Personal Folders", "IPF.Note", rdoItems.olMailItem);
            var store = new StoreData { EntryID = NewId(), Name = "Personal Folders", IpmRootId = ipmRoot.EntryID };
            store.Root = Folder("Root", "IPF.Note", rdoItems.olMailItem);
            store.Root.Folders.Add(ipmRoot);
            void Default(rdoDefaultFolders kind, FolderData folder)
            {
                ipmRoot.Folders.Add(folder);
                store.DefaultFolders[kind.ToString()] = folder.EntryID;
            }
            // The new store gets only these seven default folders, while a data file that Outlook
            // creates also holds others, such as Drafts, Junk Email, Journal and Notes.
            Default(rdoDefaultFolders.olFolderInbox, Folder("Inbox", "IPF.Note", rdoItems.olMailItem));
            Default(rdoDefaultFolders.olFolderSentMail, Folder("Sent Items", "IPF.Note", rdoItems.olMailItem));
            Default(rdoDefaultFolders.olFolderOutbox, Folder("Outbox", "IPF.Note", rdoItems.olMailItem));
            Default(rdoDefaultFolders.olFolderDeletedItems, Folder("Deleted Items", "IPF.Note", rdoItems.olMailItem));
            Default(rdoDefaultFolders.olFolderCalendar, Folder("Calendar", "IPF.Appointment", rdoItems.olAppointmentItem));
            Default(rdoDefaultFolders.olFolderContacts, Folder("Contacts", "IPF.Contact", rdoItems.olContactItem));
            Default(rdoDefaultFolders.olFolderTasks, Folder("Tasks", "IPF.Task", rdoItems.olTaskItem));
            var profile = new ProfileData { Name = name };
            profile.Stores.Add(store);
            return profile;
        }
    }
}
