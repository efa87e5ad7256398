// The navigator's panel framework that the company panels and CtrlEntityList stand on: a list panel of one kind of entity (the items related to a
// parent entity), the checked list of the pickers, and the hash panel that shows a left panel and the panel of the
// entities related to its selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Config;
using PELDEBEX.Client.Entity;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Entity.EntityPanel.Types;
using PELDEBEX.Client.Icon;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Main.BusinessPanel
{
    /// <summary>The selection (or another state) of a navigator panel changed: its chosen entities under their parent.</summary>
    public delegate void MultiEntityEventHandler(object sender, ISinglePanel panel, IList<IEntityItem> entities, IEntityItem parent, ItemType contentType, Item item);

    /// <summary>A navigator panel of one kind of entity.</summary>
    public interface ISinglePanel
    {
        EntityType PanelEntityType { get; }
        IEntityItem ParentEntity { get; }
        EntityRelationType ParentRelation { get; }
        IList<IEntityItem> SelectedEntities { get; }
        PanelMenus PanelMenus { get; }
        IList<ItemType> PanelContentItems { get; }

        /// <summary>The kinds of entities that may hang under this panel's items, with the relations that link them.</summary>
        IDictionary<EntityType, IList<EntityRelationType>> ChildPanelRelations { get; }
        EntityType ChildPanelDefaultEntityType { get; }
        EntityRelationType ChildPanelDefaultRelationType { get; }

        void LoadItems(IEntityItem parentEntity, EntityRelationType parentRelation);
        void RaiseSelectedEntitiesChanged();
        void DeleteItem(IEntityItem entity);
        void EnableDisable(EntityType entityType, IList<Guid> ids, bool ifDisable);
        event MultiEntityEventHandler SelectedEntitiesChanged;
    }

    /// <summary>A navigator tab: the kind of entity it lists.</summary>
    public interface ITabPanel
    {
        EntityType PanelEntityType { get; }
    }

    /// <summary>A panel that may let several items be chosen, and starts with some chosen.</summary>
    public interface IMultiSelect
    {
        bool IsAllowMultiSelect { get; set; }
        IList<IEntityItem> InitialSelectList { get; set; }
    }

    /// <summary>
    /// The navigator of one kind of entity: its panel on the left (the signed-in user's items) and, on the right, the panel
    /// of the entities related to the left selection, when a kind is chosen for it.
    /// </summary>
    public class CtrlHashPanel : UserControlEx, IMultiPanel
    {
        private readonly SplitContainer m_split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };

        public CtrlHashPanel(ITabPanel parent)
        {
            PanelEntityType = parent.PanelEntityType;
            Controls.Add(m_split);
        }

        public EntityType PanelEntityType { get; }
        public ISinglePanel LeftPanel { get; private set; }
        public ISinglePanel RightPanel { get; private set; }

        /// <summary>The selection of the left or right panel changed.</summary>
        public event MultiEntityEventHandler SelectedEntitiesChanged;

        public bool IfVisible(ISinglePanel panel) => panel != null && (panel == LeftPanel || panel == RightPanel && !m_split.Panel2Collapsed);

        public void ShowRightPanel(bool show) => m_split.Panel2Collapsed = !show;

        /// <summary>Shows the left panel; the split goes to the front first, docked last (after the bar docks that the
        /// subclass's designer code adds), so that it fills the room below the bar and not under it.</summary>
        public void LoadLeftPanel(EntityType entityType)
        {
            m_split.BringToFront();
            LeftPanel = Show(m_split.Panel1, entityType);
            LeftPanel.SelectedEntitiesChanged += (sender, panel, entities, parent, contentType, item) =>
            {
                if (IfVisible(RightPanel))
                    RightPanel.LoadItems(entities.FirstOrDefault(), RightPanel.ParentRelation);
                SelectedEntitiesChanged?.Invoke(this, panel, entities, parent, contentType, item);
            };
            LeftPanel.LoadItems(UserDB.CurrentUser(), EntityRelationType.Default);
        }

        public void LoadRightPanel(EntityType entityType, EntityRelationType relationType)
        {
            RightPanel = Show(m_split.Panel2, entityType);
            RightPanel.SelectedEntitiesChanged += (sender, panel, entities, parent, contentType, item) => SelectedEntitiesChanged?.Invoke(this, panel, entities, parent, contentType, item);
            RightPanel.LoadItems(LeftPanel.SelectedEntities.FirstOrDefault(), relationType);
        }

        private ISinglePanel Show(Control area, EntityType entityType)
        {
            ISinglePanel panel;
            switch (entityType)
            {
                case EntityType.Company: panel = new CtrlCompanyPanel(this); break;
                case EntityType.Contact: panel = new CtrlEntityPanel<ContactItem>(this, entityType, ContactDB.ContactsFromEntity); break;
                case EntityType.Project: panel = new CtrlEntityPanel<ProjectItem>(this, entityType, ProjectDB.ProjectsFromEntity); break;
                default: panel = new CtrlEntityPanel<CategoryItem>(this, EntityType.Category, CategoryDB.CategoriesFromEntity); break;
            }
            foreach (Control old in area.Controls.Cast<Control>().ToList())
            {
                old.Dispose();
            }
            ((Control)panel).Dock = DockStyle.Fill;
            area.Controls.Add((Control)panel);
            return panel;
        }
    }
}

namespace PELDEBEX.Client.Framework.Business
{
    using PELDEBEX.Client.Framework.Main.BusinessPanel;

    /// <summary>A host of several navigator panels.</summary>
    public interface IMultiPanel
    {
        bool IfVisible(ISinglePanel panel);
    }

    /// <summary>
    /// A list panel of the entities of type T related to a parent entity. Subclasses give the loading, the menus, the
    /// content items, the child relations and the drop effects; the list shows each item through its bind item, sorted
    /// by the panel's comparer.
    /// </summary>
    public class CtrlEntityListViewPanel<T> : UserControlEx, ISinglePanel, IMultiSelect where T : class, IEntityItem
    {
        private readonly ListView m_list = new ListView { Dock = DockStyle.Fill, View = View.List, HideSelection = false, AllowDrop = true };
        private IDictionary<EntityType, IList<EntityRelationType>> childPanelRelations;

        public CtrlEntityListViewPanel(IMultiPanel parent)
        {
            ParentPanel = parent;
            m_list.SmallImageList = ControlIconList.ImageList;
            m_list.SelectedIndexChanged += (sender, e) => RaiseSelectedEntitiesChanged();
            m_list.DragOver += (sender, e) =>
            {
                var destItem = (m_list.GetItemAt(m_list.PointToClient(Cursor.Position).X, m_list.PointToClient(Cursor.Position).Y)?.Tag as IListViewBindItem)?.EntityItem;
                var format = e.Data.GetFormats().FirstOrDefault();
                e.Effect = format == null ? DragDropEffects.None : _GetDropEffect(e.Data.GetData(format), destItem);
            };
            Controls.Add(m_list);
        }

        public IMultiPanel ParentPanel { get; }
        public virtual EntityType PanelEntityType => EntityType.Contact;
        public IEntityItem ParentEntity { get; private set; }
        public EntityRelationType ParentRelation { get; private set; }
        public PanelMenus PanelMenus { get; private set; }
        public IList<ItemType> PanelContentItems { get; private set; }
        public virtual EntityType ChildPanelDefaultEntityType => PanelEntityType;
        public virtual EntityRelationType ChildPanelDefaultRelationType => EntityRelationType.Default;

        public IDictionary<EntityType, IList<EntityRelationType>> ChildPanelRelations =>
            childPanelRelations ??= _GetChildPanelRelations() ?? new Dictionary<EntityType, IList<EntityRelationType>>();

        /// <summary>The items shown, in their order.</summary>
        public IList<IEntityItem> Items => m_list.Items.Cast<ListViewItem>().Select(i => ((IListViewBindItem)i.Tag).EntityItem).ToList();

        public IList<IEntityItem> SelectedEntities => m_list.SelectedItems.Cast<ListViewItem>().Select(i => ((IListViewBindItem)i.Tag).EntityItem).ToList();

        public bool IsAllowMultiSelect { get => m_list.MultiSelect; set => m_list.MultiSelect = value; }

        public IList<IEntityItem> InitialSelectList
        {
            get => SelectedEntities;
            set => SelectItems(value);
        }

        public event MultiEntityEventHandler SelectedEntitiesChanged;

        /// <summary>Reads the items related to the parent and shows them, sorted; the selection starts empty.</summary>
        public void LoadItems(IEntityItem parentEntity, EntityRelationType parentRelation)
        {
            ParentEntity = parentEntity;
            ParentRelation = parentRelation;
            m_list.BeginUpdate();
            m_list.Items.Clear();
            foreach (var entity in _LoadEntities(parentEntity, parentRelation))
            {
                var bindItem = _NewBindItem();
                bindItem.EntityItem = entity;
                m_list.Items.Add(new ListViewItem(bindItem.Text, bindItem.ImageIndex) { Tag = bindItem });
            }
            m_list.ListViewItemSorter = _GetEntityComparer();
            m_list.EndUpdate();
            RaiseSelectedEntitiesChanged();
        }

        /// <summary>Chooses the shown items that stand for these entities (by id).</summary>
        public void SelectItems(IList<IEntityItem> entities)
        {
            foreach (ListViewItem item in m_list.Items)
            {
                item.Selected = entities.Any(e => e.Id == ((IListViewBindItem)item.Tag).EntityItem.Id);
            }
        }

        /// <summary>Rebuilds the menus and content items for the chosen items, then tells the host.</summary>
        public void RaiseSelectedEntitiesChanged()
        {
            var selected = SelectedEntities;
            PanelMenus = _GetPanelMenus(ParentEntity, ParentRelation, selected);
            PanelContentItems = _GetPanelContentItems(ParentEntity, ParentRelation, selected);
            SelectedEntitiesChanged?.Invoke(this, this, selected, ParentEntity, ItemType.None, null);
        }

        public virtual void DeleteItem(IEntityItem entity)
        {
        }

        public virtual void EnableDisable(EntityType entityType, IList<Guid> ids, bool ifDisable)
        {
        }

        public virtual EntityComparer _GetEntityComparer() => null;

        public virtual IListViewBindItem _NewBindItem() => new EntityBindItem<T>();

        protected virtual IList<T> _LoadEntities(IEntityItem entityItem, EntityRelationType relationType) => new List<T>();

        protected virtual PanelMenus _GetPanelMenus(IEntityItem parentEntity, EntityRelationType parentRelation, IList<IEntityItem> selectedItems) => new PanelMenus();

        protected virtual IDictionary<EntityType, IList<EntityRelationType>> _GetChildPanelRelations() => null;

        protected virtual IList<ItemType> _GetPanelContentItems(IEntityItem parentEntity, EntityRelationType parentRelation, IList<IEntityItem> selectedItems) => new List<ItemType>();

        protected virtual DragDropEffects _GetDropEffect(object dropObj, IEntityItem destItem) => DragDropEffects.None;
    }
}

namespace PELDEBEX.Client.Framework.Entity
{
    /// <summary>A list of entities with check boxes, for pickers: the subclass gives the items.</summary>
    public class CtrlEntityCheckedList<T> : UserControlEx where T : class, IEntityItem
    {
        private readonly CheckedListBox m_list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public CtrlEntityCheckedList()
        {
            Controls.Add(m_list);
        }

        public IEntityItem[] CheckedItems => m_list.CheckedItems.Cast<IEntityItem>().ToArray();

        public void LoadEntities()
        {
            m_list.Items.Clear();
            m_list.Items.AddRange(_loadItems());
        }

        /// <summary>Checks the listed items that stand for these entities (by id) and clears the others.</summary>
        public void CheckItems(IEntityItem[] entities)
        {
            for (int i = 0; i < m_list.Items.Count; i++)
            {
                m_list.SetItemChecked(i, entities.Any(e => e?.Id == ((IEntityItem)m_list.Items[i]).Id));
            }
        }

        protected virtual IEntityItem[] _loadItems() => new IEntityItem[0];
    }
}

namespace PELDEBEX.Client.Framework.Entity.EntityPanel.Types
{
    /// <summary>Which entries of a navigator panel's menus are on for its current selection.</summary>
    public class PanelMenus
    {
        public bool NewEmail { get; set; }
        public bool NewSMS { get; set; }
        public bool NewAppointment { get; set; }
        public bool NewNote { get; set; }
        public bool NewRoster { get; set; }
        public bool AddRosterMember { get; set; }
        public bool NewOpportunity { get; set; }
        public bool NewBulkEmail { get; set; }
        public bool NewBulkSMS { get; set; }
        public bool NewTask { get; set; }
        public bool NewTaskWorkflow { get; set; }
        public bool NewEstimate { get; set; }
        public bool NewInvoice { get; set; }
        public bool NewWaybill { get; set; }
        public bool NewTicket { get; set; }
        public bool NewLetter { get; set; }
        public bool NewPhoneCall { get; set; }
        public bool Facebook { get; set; }
        public bool Twitter { get; set; }
        public bool LinkedIn { get; set; }
        public bool ShowMap { get; set; }
        public bool ShowWebsite { get; set; }
        public bool ShowSummary { get; set; }
        public bool BulkEmailAnalytics { get; set; }
        public bool MergeDuplicates { get; set; }
        public bool CheckDuplicates { get; set; }
        public bool EnableDisable { get; set; }
        public bool ShowDisabled { get; set; }
        public bool Add { get; set; }
        public bool Edit { get; set; }
        public bool EditStatus { get; set; }
        public bool EditPercentComplete { get; set; }
        public bool Delete { get; set; }
        public bool Cut { get; set; }
        public bool Copy { get; set; }
        public bool CopyEmailAddress { get; set; }
        public bool CopyDetails { get; set; }
        public bool Paste { get; set; }
        public bool PrintDetails { get; set; }
        public bool AddToProject { get; set; }

        /// <summary>The new-item entries that are on, as the kinds of items they make.</summary>
        public IList<ItemType> NewItems =>
            new[] { (NewEmail, ItemType.Email), (NewSMS, ItemType.SMS), (NewAppointment, ItemType.Appointment), (NewNote, ItemType.Note),
                (NewRoster, ItemType.Roster), (NewOpportunity, ItemType.Opportunity), (NewTask, ItemType.Task), (NewEstimate, ItemType.Estimate),
                (NewInvoice, ItemType.Invoice), (NewWaybill, ItemType.Waybill), (NewTicket, ItemType.Ticket), (NewPhoneCall, ItemType.Call) }
            .Where(entry => entry.Item1).Select(entry => entry.Item2).ToList();
    }
}

namespace PELDEBEX.Client.Framework.Entity.EntityPanel.EventArgs
{
    /// <summary>The entities chosen in an entity picker, and a new name typed in it.</summary>
    public class EntityPanelArgs : System.EventArgs
    {
        public EntityPanelArgs(IList<PELDEBEX.ServerCluster.Object.Entity> entities, string newName)
        {
            Entities = entities;
            NewName = newName;
        }

        public IList<PELDEBEX.ServerCluster.Object.Entity> Entities { get; }
        public string NewName { get; }
    }
}

namespace PELDEBEX.Client.Framework.Interfaces
{
    /// <summary>Actions that an entity picker module answers: its host's choice changed, or the choice is to be saved.</summary>
    public static class ModuleActionDefs
    {
        public const string Changed = nameof(Changed);
        public const string Saved = nameof(Saved);
    }
}

namespace PELDEBEX.Client.Framework.Main.BusinessPanel.DragItems
{
    /// <summary>Navigator entities being dragged: their kind and what dropping them may do.</summary>
    public class EntityDragItem
    {
        public EntityDragItem(EntityType entityType, IList<IEntityItem> entities, PELDEBEX.Client.Framework.DragDrop.DragDropAction dragDropAction)
        {
            EntityType = entityType;
            Entities = entities;
            DragDropAction = dragDropAction;
        }

        public EntityType EntityType { get; }
        public IList<IEntityItem> Entities { get; }
        public PELDEBEX.Client.Framework.DragDrop.DragDropAction DragDropAction { get; }
    }

    /// <summary>Entities dragged out of a project's panel.</summary>
    public class EntityFromProjectDragItem : EntityDragItem
    {
        public EntityFromProjectDragItem(EntityType entityType, IList<IEntityItem> entities, PELDEBEX.Client.Framework.DragDrop.DragDropAction dragDropAction)
            : base(entityType, entities, dragDropAction) { }
    }

    /// <summary>Projects dragged onto entities.</summary>
    public class ProjectToEntityDragItem : EntityDragItem
    {
        public ProjectToEntityDragItem(EntityType entityType, IList<IEntityItem> entities, PELDEBEX.Client.Framework.DragDrop.DragDropAction dragDropAction)
            : base(entityType, entities, dragDropAction) { }
    }
}

namespace PELDEBEX.Client.Framework.Windows.DragItems
{
    /// <summary>Attachments dragged out of an Outlook message.</summary>
    public class OutlookAttachmentDragItem
    {
    }

    /// <summary>A link dragged in as text.</summary>
    public class UrlTextDragItem
    {
    }
}

namespace PELDEBEX.Client.Framework.Scan.LogPanel.EventArgs
{
    /// <summary>A new scan, as a list drags it.</summary>
    public class NewScanEventArgs : System.EventArgs
    {
    }
}

namespace PELDEBEX.Client.Entity
{
    /// <summary>A row of a navigator list: the entity it shows, its text and its icon.</summary>
    public interface IListViewBindItem
    {
        IEntityItem EntityItem { get; set; }
        string Text { get; }
        int ImageIndex { get; }
    }

    /// <summary>A row of a navigator list that shows an entity of type T by its name.</summary>
    public class EntityBindItem<T> : IListViewBindItem where T : class, IEntityItem
    {
        public T EntityItem { get; set; }

        IEntityItem IListViewBindItem.EntityItem { get => EntityItem; set => EntityItem = (T)value; }

        public virtual string Text => EntityItem.Name;

        public virtual int ImageIndex => PELDEBEX.Library.FormLibrary.Common.GetTypeIconIndex(EntityItem.EntityType.ToString());
    }

    /// <summary>The order of a navigator list: on a key of its rows, in a direction.</summary>
    public class EntityComparer : IComparer
    {
        public SortOrder SortOrder { get; set; } = SortOrder.Ascending;
        public SortOptions SortOptions { get; set; }

        int IComparer.Compare(object x, object y) => Compare((x as ListViewItem)?.Tag as IListViewBindItem, (y as ListViewItem)?.Tag as IListViewBindItem);

        public virtual int Compare(IListViewBindItem x, IListViewBindItem y) =>
            SortOrder == SortOrder.Descending ? string.Compare(y?.Text, x?.Text, StringComparison.OrdinalIgnoreCase) : string.Compare(x?.Text, y?.Text, StringComparison.OrdinalIgnoreCase);

        /// <summary>Keeps the order for the next lists of this kind.</summary>
        public virtual void SaveConfig()
        {
        }
    }

    /// <summary>A navigator list of entities of type T, read by the given loader.</summary>
    public class CtrlEntityPanel<T> : PELDEBEX.Client.Framework.Business.CtrlEntityListViewPanel<T> where T : class, IEntityItem
    {
        private readonly Func<IEntityItem, EntityRelationType, IList<T>> m_load;

        public CtrlEntityPanel(PELDEBEX.Client.Framework.Business.IMultiPanel parent, EntityType entityType, Func<IEntityItem, EntityRelationType, IList<T>> load) : base(parent)
        {
            PanelEntityType = entityType;
            m_load = load;
        }

        public override EntityType PanelEntityType { get; }

        public override EntityComparer _GetEntityComparer() => new EntityComparer();

        protected override IList<T> _LoadEntities(IEntityItem entityItem, EntityRelationType relationType) => m_load(entityItem, relationType);
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>The keys a navigator list may be sorted on.</summary>
    public enum SortOptions
    {
        Name,
        LastTouchTime,
        Priority
    }

    /// <summary>How each kind of navigator list is sorted (a line per kind in DisplaySort.txt of the data folder).</summary>
    public class DisplaySort
    {
        private static readonly DisplaySort instance = new DisplaySort();
        private static string FilePath => Path.Combine(Global.Global.DataPath, nameof(DisplaySort) + ".txt");

        public static IDictionary<EntityType, bool> IfArrangeAtoZ { get; } = new Dictionary<EntityType, bool>();
        public static IDictionary<EntityType, SortOptions> SortOptionsDic { get; } = new Dictionary<EntityType, SortOptions>();

        static DisplaySort()
        {
            foreach (EntityType entityType in new[] { EntityType.Category, EntityType.Company, EntityType.Contact, EntityType.Project })
            {
                IfArrangeAtoZ[entityType] = true;
                SortOptionsDic[entityType] = SortOptions.Name;
            }
            foreach (var line in File.Exists(FilePath) ? File.ReadAllLines(FilePath) : new string[0])
            {
                var parts = line.Split(' ');
                IfArrangeAtoZ[(EntityType)Enum.Parse(typeof(EntityType), parts[0])] = bool.Parse(parts[1]);
                SortOptionsDic[(EntityType)Enum.Parse(typeof(EntityType), parts[0])] = (SortOptions)Enum.Parse(typeof(SortOptions), parts[2]);
            }
        }

        public static DisplaySort InstanceOf() => instance;

        public void SaveConfig() =>
            File.WriteAllLines(FilePath, IfArrangeAtoZ.Keys.Select(entityType => $"{entityType} {IfArrangeAtoZ[entityType]} {SortOptionsDic[entityType]}"));
    }
}

namespace Localization
{
    /// <summary>
    /// The navigator list's hidden string table (strings the code reads by number). The table is not part of the program
    /// and its strings are not recovered: each read returns a marker naming the number.
    /// </summary>
    internal static class StringTable
    {
        internal static string SpNrEVb6J(int id) => "StringTable." + id;
    }
}

namespace PELDEBEX.Client.Entity.ResourceStrings
{
    /// <summary>The company picker's hidden string table; as above, each read returns a marker naming the number.</summary>
    internal static class StringTable
    {
        internal static string GOfSTn5PO(int id) => "ResourceStrings." + id;
    }
}
