namespace PELDEBEX.Client.Framework
{
    public partial class ModuleInfoCollection
    {
        /// <summary>Raised on the default module by ModuleInfo once a module is created (ModuleCreatedEventArgs).</summary>
        public const string EventNames_ModuleCreated = "MODULE_CREATED";

        /// <summary>Raised on the default module when the shell's global information (server settings, accounts) changes.</summary>
        public const string Event_GlobalGlobalInfoChanged = "GLOBAL_GLOBAL_INFO_CHANGED";

        /// <summary>Language key suffix of a module's dispose message (module name + "." + this).</summary>
        public const string Event_ModuleDispose = "ModuleDispose";

        /// <summary>The WordPress site panel's module name (its Module attribute).</summary>
        public const string Modules_WordPressSiteCtrlMain = "WordPressSite.Modules.CtrlMain";
    }
}
