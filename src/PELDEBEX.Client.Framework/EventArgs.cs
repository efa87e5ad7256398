using System;
using System.Collections.Generic;

namespace PELDEBEX.Client.Framework.Default.EventArgs
{
    /// <summary>The value handed to a module's constructor by ModuleInfo.CreateModule(parent, param, isPrimary).</summary>
    public class ConstructorParam
    {
        public ConstructorParam(object parameter)
        {
            Parameter = parameter;
        }

        public object Parameter { get; }
    }

    /// <summary>Raised as "MODULE_CREATED" on the default module once a module is created and linked to its parent.</summary>
    public class ModuleCreatedEventArgs : System.EventArgs
    {
        public ModuleCreatedEventArgs(string moduleName, IModule module)
        {
            ModuleName = moduleName;
            Module = module;
        }

        public string ModuleName { get; }

        public IModule Module { get; }
    }

    /// <summary>An action argument carrying one value.</summary>
    public class ParameterEventArgs<T> : System.EventArgs
    {
        public ParameterEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }

    /// <summary>List rows that were saved or deleted (the access objects' change events).</summary>
    public class ListViewEventArgs<TListView> : System.EventArgs
    {
        public ListViewEventArgs(IList<TListView> listViews)
        {
            ListViews = listViews;
        }

        public IList<TListView> ListViews { get; }
    }
}

namespace PELDEBEX.Client.Framework
{
    /// <summary>Items of a type were linked to, moved to or unlinked from an entity.</summary>
    public class RelationEventArgs : System.EventArgs
    {
        public RelationEventArgs(PELDEBEX.ServerCluster.Object.Entity entity, PELDEBEX.ServerCluster.Object.ItemType itemType, IList<Guid> itemIds)
        {
            Entity = entity;
            ItemType = itemType;
            ItemIds = itemIds;
        }

        public PELDEBEX.ServerCluster.Object.Entity Entity { get; }
        public PELDEBEX.ServerCluster.Object.ItemType ItemType { get; }
        public IList<Guid> ItemIds { get; }
    }
}

namespace PELDEBEX.Client.Framework.Entity.EntityDetail.EventArgs
{
    /// <summary>Asks a form module to load the record of an entity.</summary>
    public class LoadFormArgs : System.EventArgs
    {
        public LoadFormArgs(PELDEBEX.ServerCluster.Object.Entity entity)
        {
            Entity = entity;
        }

        public PELDEBEX.ServerCluster.Object.Entity Entity { get; }
    }
}

namespace PELDEBEX.Client.Framework.Contracts
{
    /// <summary>Action keys that modules register with AddSupportedAction and callers pass to PerformAction.</summary>
    public static class ActionConstants
    {
        public const string LoadForm = nameof(LoadForm);
        public const string SetParameter = nameof(SetParameter);
        public const string ActionSelect = nameof(ActionSelect);
        public const string MAIL = nameof(MAIL);
        public const string MAIL_COMPOSE = nameof(MAIL_COMPOSE);
        /// <summary>The module that switches the shell's modules, which a linked-to entry asks for the business module
        /// (ModuleNames.Business) of its kind: the main window's module.</summary>
        public const string ModuleSwitch = ModuleList.Main;
        public const string Select = nameof(Select);
    }
}
