namespace PELDEBEX.Client.Framework
{
    public partial class Actions
    {
        /// <summary>An editor module's action: open the record of an IdEventArgs for editing.</summary>
        public const string Edit = nameof(Edit);

        /// <summary>An editor module's action: show the record of an IdEventArgs read-only.</summary>
        public const string ViewProperties = nameof(ViewProperties);

        /// <summary>The ticket module's action: reply to the ticket of a CreateTicketReplyEventArgs.</summary>
        public const string ReplyTicket = nameof(ReplyTicket);

        /// <summary>Shell actions and the module (instance) keys they go to.</summary>
        public const string SHOW_NAVBAR_ITEM = nameof(SHOW_NAVBAR_ITEM);
        public const string SELECT_DATA_ENTITY = nameof(SELECT_DATA_ENTITY);
        public const string EARLY = nameof(EARLY);
        public const string DEFAULT = nameof(DEFAULT);

        /// <summary>Performs an action of the default module (the shell).</summary>
        public static System.EventArgs PerformAction(string key, object sender, System.EventArgs e) =>
            PerformAction(ModuleInfoCollection.DefaultModule, key, sender, e);

        /// <summary>Performs a module's action named by number (its key is the number's text).</summary>
        public static System.EventArgs PerformAction(string moduleName, int key, object sender, System.EventArgs e) =>
            PerformAction(moduleName, key.ToString(), sender, e);

        /// <summary>The Outlook sync module's actions: sync now, and stop a running sync.</summary>
        public const string SCHEDULESTART = nameof(SCHEDULESTART);

        public const string SCHEDULECANCEL = nameof(SCHEDULECANCEL);

        /// <summary>Action keys of the shell's navigator and business panel.</summary>
        public static class Constants
        {
            public const string ActionCalendarPanel = nameof(ActionCalendarPanel);
            public const string ActionEmailEditorPanel = nameof(ActionEmailEditorPanel);
            public const string ActionLoadBusinessPanelControl = nameof(ActionLoadBusinessPanelControl);
            public const string ActionShowNavBarItem = nameof(ActionShowNavBarItem);
            public const string ActionSwitchBusinessPanel = nameof(ActionSwitchBusinessPanel);
            public const string ActionViewAppointment = nameof(ActionViewAppointment);
            public const string ActionViewBusinessPanelControl = nameof(ActionViewBusinessPanelControl);
            public const string LoadObjectsAndSelect = nameof(LoadObjectsAndSelect);
            public const string Name = nameof(Name);
            public const string ObjectPanelShowCompany = nameof(ObjectPanelShowCompany);
            public const string ObjectPanelShowContact = nameof(ObjectPanelShowContact);
            public const string ObjectPanelShowKnowledgeBaseItem = nameof(ObjectPanelShowKnowledgeBaseItem);
            public const string ObjectPanelShowOpportunity = nameof(ObjectPanelShowOpportunity);
            public const string ObjectPanelShowTicket = nameof(ObjectPanelShowTicket);
            public const string ViewCompany = nameof(ViewCompany);
            public const string ViewContact = nameof(ViewContact);
            public const string ViewEmailEditor = nameof(ViewEmailEditor);
            public const string ViewKnowledgeBaseItem = nameof(ViewKnowledgeBaseItem);
            public const string ViewOpportunity = nameof(ViewOpportunity);
            public const string ViewTicket = nameof(ViewTicket);
        }
    }

    public partial class Event
    {
        public const string AfterNoteSettingsChanged = nameof(AfterNoteSettingsChanged);
        public const string RequestNoteTypeUpdate = nameof(RequestNoteTypeUpdate);
    }
}

namespace PELDEBEX.Client.Framework
{
    /// <summary>The shell's primary modules, which callers find by number (ModuleInfoCollection[(short)...]).</summary>
    public enum EnumPrimaryModule : short
    {
        BusinessPanel = 1,
        PhoneSelect = 2
    }

    public partial class ModuleInfoCollection
    {
        /// <summary>Names of modules that callers look up.</summary>
        public static class ModuleName
        {
            public const string RelationEntity = nameof(RelationEntity);
        }

        /// <summary>A primary module by its number: the module registered under the EnumPrimaryModule name.</summary>
        public ModuleInfo this[short primaryModule] => this[((EnumPrimaryModule)primaryModule).ToString()];
    }
}

namespace PELDEBEX.Client.Framework
{
    public partial class ModuleList
    {
        /// <summary>The search module (search screen, saved searches), the shell and its tooltip instance.</summary>
        public const string Search = "Search.Modules.Search";
        public const string Main = nameof(Main);
        public const string Tooltip = nameof(Tooltip);
    }

    public partial class Action
    {
        /// <summary>The search module's actions, and the shell's.</summary>
        public const string Search = nameof(Search);
        public const string CreateSavedSearch = nameof(CreateSavedSearch);
        public const string EditSearch = nameof(EditSearch);
        public const string ShowNavBarItem = Actions.Constants.ActionShowNavBarItem;
        public const string SetTooltipDisplay = nameof(SetTooltipDisplay);
    }
}
