using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Extension
{
    /// <summary>
    /// The extension DAOs and field descriptions for the code that reaches them without the object graph (the
    /// index services): those of the ExtensionFactory the server created.
    /// </summary>
    public static class ExtensionDaoFactory
    {
        internal static IExtensionFactory Factory { get; set; }

        public static IContactExtensionDao ContactExtensionDao => Factory.ContactExtensionDao;

        public static ITaskExtensionDao TaskExtensionDao => Factory.TaskExtensionDao;

        public static IList<TaskMeta> TaskMetas => Factory.TaskMetas;

        public static IOpportunityExtensionDao OpportunityExtensionDao => Factory.OpportunityExtensionDao;

        public static IList<OpportunityMeta> OpportunityMetas => Factory.OpportunityMetas;
    }
}
