// Stand-in for Redemption (a COM library over Outlook's MAPI message store; Outlook is not on this
// machine). This file: folders, their items and the items' MAPI table. Only the members that the
// project calls.
global using rdoCategoryColor = PELDEBEX.Client.Outlook.OutlookCategoryColor;

using System.Collections;
using System.Linq;

namespace Redemption
{
    public interface IRDOFolder
    {
        RDOItems Items { get; }
    }

    public class RDOFolder : IRDOFolder
    {
        internal readonly RDOStore OwnerStore;

        internal RDOFolder(RDOStore store, string entryId)
        {
            OwnerStore = store;
            EntryID = entryId;
        }

        internal FolderData Data => OwnerStore.Data.FindFolder(EntryID);

        public string EntryID { get; }

        public string StoreID => OwnerStore.EntryID;

        public RDOStore Store => OwnerStore;

        public string Name => Data.Name;

        public string DefaultMessageClass => Data.DefaultMessageClass;

        public int DefaultItemType => Data.DefaultItemType;

        /// <summary>The folder above; null for the top of the store.</summary>
        public RDOFolder Parent
        {
            get
            {
                var parent = OwnerStore.Data.FindParent(EntryID);
                return parent == null ? null : new RDOFolder2(OwnerStore, parent.EntryID);
            }
        }

        public IEnumerable Folders => Data.Folders.Select(f => new RDOFolder2(OwnerStore, f.EntryID)).ToList();

        public RDOItems Items => new RDOItems(this);
    }

    public class RDOFolder2 : RDOFolder
    {
        internal RDOFolder2(RDOStore store, string entryId) : base(store, entryId)
        {
        }

        /// <summary>"\\Store\Folder\Sub", from the store's top of the information store down.</summary>
        public string FolderPath
        {
            get
            {
                var path = "";
                for (var folder = (RDOFolder)this; folder != null && folder.EntryID != OwnerStore.Data.Root.EntryID; folder = folder.Parent)
                {
                    path = folder.EntryID == OwnerStore.Data.IpmRootId ? "\\\\" + OwnerStore.Name + path : "\\" + folder.Name + path;
                }
                return path;
            }
        }
    }

    public interface IRDOItems
    {
        _IMAPITable MAPITable { get; }
    }

    public class RDOItems : IRDOItems
    {
        private readonly RDOFolder _folder;

        internal RDOItems(RDOFolder folder)
        {
            _folder = folder;
        }

        public int Count => _folder.Data.Items.Count;

        /// <summary>A new, unsaved item of that kind in this folder; Save stores it.</summary>
        public RDOMail Add(object type)
        {
            var kind = (rdoItemType)System.Convert.ToInt32(type);
            var messageClass = kind == rdoItemType.olContactItem ? "IPM.Contact"
                : kind == rdoItemType.olAppointmentItem ? "IPM.Appointment"
                : kind == rdoItemType.olTaskItem ? "IPM.Task"
                : kind == rdoItemType.olPostItem ? "IPM.Post" : "IPM.Note";
            var item = new ItemData { EntryID = StandInStore.NewId() };
            var mail = RDOMail.Create(_folder.OwnerStore.Session, _folder.StoreID, _folder.EntryID, item, messageClass);
            mail.InitNew();
            return mail;
        }

        public _IMAPITable MAPITable => new MAPITable(_folder);
    }

    public interface _IMAPITable
    {
        object ExecSQL(string sql);
    }

    public class MAPITable : _IMAPITable
    {
        private readonly RDOFolder _folder;

        internal MAPITable(RDOFolder folder)
        {
            _folder = folder;
        }

        /// <summary>Runs a SELECT over the folder's items and returns an ADODB recordset (see Sql.cs).</summary>
        public object ExecSQL(string sql)
        {
            lock (StandInStore.Sync)
            {
                return new ADODB._Recordset(SqlQuery.Parse(sql).Run(_folder.Data.Items, _folder.StoreID, _folder.EntryID));
            }
        }
    }
}
