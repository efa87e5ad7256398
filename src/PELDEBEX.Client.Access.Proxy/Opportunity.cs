/*
 * Declares the client's access to opportunities and their types, stages and custom-field metadata.
 * ClientImpl creates each of the four stores the first time its property is read, using ??=, and
 * keeps it in a field so later reads get the same instance. All four stores share the connection.
 * OpportunityEntityDB turns each entity call, and the three opportunity-only calls, into
 * Connection.Invoke on the base class's Service. Each call passes a server method name as a string
 * and the arguments unchanged. The type, stage and meta stores use the generic ServiceObjectDB,
 * each given its own service name.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>The opportunity screens' access to the server: opportunities, their types, stages and custom fields.</summary>
    public partial interface IClientImpl
    {
        IOpportunityDB OpportunityDB { get; }
        IObjectDB<OpportunityType> OpportunityTypeDB { get; }
        IObjectDB<OpportunityStage> OpportunityStageDB { get; }
        IObjectDB<OpportunityMeta> OpportunityMetaDB { get; }
    }

    /// <summary>Opportunities: the entity calls, their reminders and the contacts they relate to.</summary>
    public interface IOpportunityDB : IEntityDB<Opportunity, OpportunityListView>
    {
        /// <summary>
        /// Sends the id list as one argument. Nothing comes back, since the reply is read as object
        /// and dropped.
        /// </summary>
        void DismissPopupReminders(IList<Guid> opportunityIds);

        void Snooze(IList<Guid> opportunityIds, TimeSpan snoozeDuration);

        IList<Guid> LoadAllRelatedContactIds(IList<Guid> opportunityIds);
    }

    public partial class ClientImpl
    {
        /// <summary>
        /// Null until OpportunityDB is first read. After that it holds the one store that property
        /// returns for this ClientImpl.
        /// </summary>
        private IOpportunityDB opportunityDB;

        private IObjectDB<OpportunityType> opportunityTypeDB;
        private IObjectDB<OpportunityStage> opportunityStageDB;
        private IObjectDB<OpportunityMeta> opportunityMetaDB;

        /// <summary>Opportunities through the server's IOpportunityService (api/Opportunity has no actions).</summary>
        public IOpportunityDB OpportunityDB => opportunityDB ??= new OpportunityEntityDB(connection);
        public IObjectDB<OpportunityType> OpportunityTypeDB => opportunityTypeDB ??= new ServiceObjectDB<OpportunityType>(connection, "OpportunityType");
        public IObjectDB<OpportunityStage> OpportunityStageDB => opportunityStageDB ??= new ServiceObjectDB<OpportunityStage>(connection, "OpportunityStage");
        public IObjectDB<OpportunityMeta> OpportunityMetaDB => opportunityMetaDB ??= new ServiceObjectDB<OpportunityMeta>(connection, "OpportunityMeta");

        private sealed class OpportunityEntityDB : ServiceEntityDB<Opportunity, OpportunityListView>, IOpportunityDB
        {
            public OpportunityEntityDB(ServerConnection connection) : base(connection, "Opportunity") { }

            /// <summary>
            /// Each override maps the call to the server method of the same name. Only the reply
            /// type differs: one Opportunity, a List of them, or object for calls with no result.
            /// </summary>
            public override Opportunity Get(Guid id) => Connection.Invoke<Opportunity>(Service, "Get", id);
            public override IList<Opportunity> LoadAll() => Connection.Invoke<List<Opportunity>>(Service, "LoadAll");
            /// <summary>
            /// Save and DeleteRows are protected, so callers reach them only through the base
            /// class's public members.
            /// </summary>
            protected override Opportunity Save(Opportunity obj) => Connection.Invoke<Opportunity>(Service, "Save", obj);
            public override Opportunity Update(Opportunity obj) => Connection.Invoke<Opportunity>(Service, "Update", obj);
            /// <summary>
            /// Sends the list views themselves as the argument, not their ids.
            /// </summary>
            protected override void DeleteRows(IList<OpportunityListView> listViews) => Connection.Invoke<object>(Service, "Delete", listViews);
            public void DismissPopupReminders(IList<Guid> opportunityIds) => Connection.Invoke<object>(Service, "DismissPopupReminders", opportunityIds);
            /// <summary>
            /// The ids and the duration go as two arguments, in this order.
            /// </summary>
            public void Snooze(IList<Guid> opportunityIds, TimeSpan snoozeDuration) => Connection.Invoke<object>(Service, "Snooze", opportunityIds, snoozeDuration);
            public IList<Guid> LoadAllRelatedContactIds(IList<Guid> opportunityIds) => Connection.Invoke<List<Guid>>(Service, "LoadAllRelatedContactIds", opportunityIds);
        }
    }
}

namespace PELDEBEX.Client.Access.Cache.Shared
{
    public static partial class PermissionDB
    {
        /// <summary>Whether the signed-in user may change the system configuration: the server hands the client no privilege table, so no.</summary>
        public static bool AllowSystemConfig() => false;
    }
}
