using System;

namespace PELDEBEX.Client.Framework.Attributes
{
    /// <summary>
    /// Marks a BaseClass, BaseForm or BaseUserControl subclass as a module of the host: RegisterPlugins registers it
    /// under ModuleName when its assembly is named in plugins.config.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ModuleAttribute : Attribute
    {
        /// <summary>The task editor module, which opens a task by its id.</summary>
        public const string TYPE_TASK = "Task.Modules.Editor";

        public ModuleAttribute(string moduleName)
        {
            ModuleName = moduleName;
        }

        public string ModuleName { get; }

        public bool AllowMultipleInstances { get; set; }

        /// <summary>Creates one instance as soon as the module is registered.</summary>
        public bool InstantiateOnRegistration { get; set; }

        public bool IsGadgetControl { get; set; }

        public string GadgetTitle { get; set; }

        public string GadgetDescription { get; set; }

        public string GadgetImage { get; set; }

        public PELDEBEX.ServerCluster.Object.ItemType ItemType { get; set; } = PELDEBEX.ServerCluster.Object.ItemType.Leaf;
    }
}
