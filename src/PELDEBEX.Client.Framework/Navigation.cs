// The shell's navigation, content-tab and new-item events, and the records that the navigator (Client.Entity) and the
// screens (Client.Panel) hand each other.
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Main.Shell
{
    /// <summary>The view that the shell shows: a kind of navigator entity, or one of the screens that read it.</summary>
    public enum NavigationType
    {
        Category,
        Company,
        Contact,
        Project,
        NewItemPanel,
        SMS,
        SMSTele,
        Preview
    }

    /// <summary>The navigator switched to another view (raised on the default module as EVENTNAME).</summary>
    public class NavigationChangedEventArgs : System.EventArgs
    {
        public const string EVENTNAME = "NavigationChanged";

        public NavigationChangedEventArgs(NavigationType type)
        {
            Type = type;
        }

        public NavigationType Type { get; }
    }
}

namespace PELDEBEX.Client.Framework.Main.ContentPanel
{
    /// <summary>The content tab of the chosen navigator entities changed to a kind of item (raised on the default module as EVENTNAME).</summary>
    public class ContentTabChangedEventArgs : System.EventArgs
    {
        public const string EVENTNAME = "ContentTabChanged";

        public ContentTabChangedEventArgs(ItemType itemType, IList<IEntityItem> entities)
        {
            ItemType = itemType;
            Entities = entities;
        }

        public ItemType ItemType { get; }
        public IList<IEntityItem> Entities { get; }
    }
}

namespace PELDEBEX.Client.Framework.Main.NewItemPanel
{
    /// <summary>A new item of a kind was asked for from the navigator's new-item menu (raised on the default module as EVENTNAME).</summary>
    public class NewItemPanelTabPageChangedEventArgs : System.EventArgs
    {
        public const string EVENTNAME = "NewItemPanelTabPage";

        public NewItemPanelTabPageChangedEventArgs(ItemType itemType, IList<IEntityItem> entities)
        {
            ItemType = itemType;
            Entities = entities;
        }

        public ItemType ItemType { get; }
        public IList<IEntityItem> Entities { get; }
    }
}

namespace PELDEBEX.Client.Framework.Windows.DragItems
{
    /// <summary>Files dragged in from the desktop: Data holds their paths.</summary>
    public class OleFileDragItem
    {
        public OleFileDragItem(object data)
        {
            Data = data;
        }

        public object Data { get; }
    }
}

namespace PELDEBEX.Client.Framework.Email.Action.EventArgs
{
    /// <summary>A new mail message, as a list drags it.</summary>
    public class NewEmailEventArgs : System.EventArgs
    {
        /// <summary>Whether the sender is a known contact (an unknown sender may be dropped on a company to add it).</summary>
        public bool IsKnown { get; set; }
    }
}

namespace PELDEBEX.Client.Framework.Calendar.Action.EventArgs
{
    /// <summary>A new or changed appointment, as a list drags it and as the calendar announces it.</summary>
    public class NewCalendarEventArgs : System.EventArgs
    {
        public PELDEBEX.ServerCluster.Calendar.Calendar Calendar { get; set; }
        public ItemDirection ItemDirection { get; set; }
        public DateTime ItemNewTimestamp { get; set; }
        public bool IsRead { get; set; }
        public bool IsKnown { get; set; }
        public Guid CommentId { get; set; }
        /// <summary>The local copy of the appointment's body file.</summary>
        public string BinaryFilePath { get; set; }
    }
}

namespace PELDEBEX.Client.Framework.Documents.DocumentDepot.EventArgs
{
    /// <summary>A file of the document depot, as a list drags it.</summary>
    public class DepotItem
    {
        public PELDEBEX.ServerCluster.Module.Document Document { get; set; }
        public PELDEBEX.ServerCluster.Object.Entity EntityOwner { get; set; }
        public Guid OwnerId { get; set; }
        public DepotItemType Type { get; set; }
    }

    public enum DepotItemType { Insert, Update, Delete }
}

namespace PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs
{
    /// <summary>What a picker module lists and lets the user choose.</summary>
    public class LoadOptionsArgs : System.EventArgs
    {
        public LoadOptionsArgs(bool multiSelect, bool showContacts, bool showCompanies, bool showSync, bool showProjects,
            object selected, object filter, object title, object owner, object tag)
        {
            MultiSelect = multiSelect;
            ShowContacts = showContacts;
            ShowCompanies = showCompanies;
            ShowSync = showSync;
            ShowProjects = showProjects;
            Selected = selected;
            LoadTypes = new List<EntityType> { EntityType.Category };
            if (showContacts) LoadTypes.Add(EntityType.Contact);
            if (showCompanies) LoadTypes.Add(EntityType.Company);
            if (showProjects) LoadTypes.Add(EntityType.Project);
            CategoryOptions = new MultiSelectOptions { IsAllowMultiSelect = multiSelect, InititalSelectList = selected as IList<IEntityItem> ?? new List<IEntityItem>() };
        }

        /// <summary>Whether categories may be chosen several at a time, and those chosen at the start.</summary>
        public class MultiSelectOptions
        {
            public bool IsAllowMultiSelect { get; set; }
            public IList<IEntityItem> InititalSelectList { get; set; }
        }

        /// <summary>The kinds of entities the picker lists.</summary>
        public IList<EntityType> LoadTypes { get; }
        public MultiSelectOptions CategoryOptions { get; }

        public bool MultiSelect { get; }
        public bool ShowContacts { get; }
        public bool ShowCompanies { get; }
        public bool ShowSync { get; }
        public bool ShowProjects { get; }
        public object Selected { get; }
    }
}

namespace PELDEBEX.Client.Framework.Default.EventArgs
{
    /// <summary>The shell asks a list panel to show the items of the entity selected in the navigator.</summary>
    public class LoadingEventArgs : System.EventArgs
    {
        public LoadingEventArgs(PELDEBEX.ServerCluster.Object.Entity selectedEntity, Item selectingItem = null)
        {
            SelectedEntity = selectedEntity;
            SelectingItem = selectingItem;
        }

        public PELDEBEX.ServerCluster.Object.Entity SelectedEntity { get; }

        /// <summary>The item to select once the list is loaded, if any.</summary>
        public Item SelectingItem { get; }
    }
}

namespace PELDEBEX.Client.Config
{
    /// <summary>The display names of the kinds of entities, through the language service.</summary>
    public static class EntityName
    {
        public static string Company => LanguageService.GetString(nameof(Company));
        public static string Contact => LanguageService.GetString(nameof(Contact));
        public static string Project => LanguageService.GetString(nameof(Project));
        public static string CategoryPlural => LanguageService.GetString(nameof(CategoryPlural));
        public static string CompanyPlural => LanguageService.GetString(nameof(CompanyPlural));
        public static string ContactPlural => LanguageService.GetString(nameof(ContactPlural));
        public static string ProjectPlural => LanguageService.GetString(nameof(ProjectPlural));
    }
}

namespace PELDEBEX.Client.Framework.Default
{
    /// <summary>The desktop modules that the Outlook sync updates.</summary>
    public static class ModuleTitles
    {
        public const string CALENDAR = "Calendar.Modules.Main";
    }

    /// <summary>Actions of the calendar module: which user's calendar it shows, and adding or removing an appointment.</summary>
    public static class ModuleConstants
    {
        public const string GET_USER_ID = nameof(GET_USER_ID);
        public const string ADD_CALENDAR = nameof(ADD_CALENDAR);
        public const string DELETE_CALENDAR = nameof(DELETE_CALENDAR);
    }
}
