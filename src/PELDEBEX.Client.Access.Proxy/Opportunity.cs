using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Module;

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
        void DismissPopupReminders(IList<Guid> opportunityIds);

        void Snooze(IList<Guid> opportunityIds, TimeSpan snoozeDuration);

        IList<Guid> LoadAllRelatedContactIds(IList<Guid> opportunityIds);
    }

    public partial class ClientImpl
    {
        private IOpportunityDB opportunityDB;

        /// <summary>Opportunities through the server's api/Opportunity.</summary>
        public IOpportunityDB OpportunityDB => opportunityDB ??= new OpportunityEntityDB(connection);
        public IObjectDB<OpportunityType> OpportunityTypeDB { get; } = new OpportunityNotOffered<OpportunityType>("opportunity type");
        public IObjectDB<OpportunityStage> OpportunityStageDB { get; } = new OpportunityNotOffered<OpportunityStage>("opportunity stage");
        public IObjectDB<OpportunityMeta> OpportunityMetaDB { get; } = new OpportunityNotOffered<OpportunityMeta>("opportunity custom field");

        private sealed class OpportunityEntityDB : EntityDB<Opportunity, OpportunityListView>, IOpportunityDB
        {
            public OpportunityEntityDB(ServerConnection connection) : base(connection, "Opportunity") { }

            public void DismissPopupReminders(IList<Guid> opportunityIds) => throw NotOffered("dismiss opportunities' popup reminders");
            public void Snooze(IList<Guid> opportunityIds, TimeSpan snoozeDuration) => throw NotOffered("snooze opportunities' reminders");
            public IList<Guid> LoadAllRelatedContactIds(IList<Guid> opportunityIds) => throw NotOffered("list the contacts related to opportunities");
        }

        /// <summary>The opportunity lookup lists, for which the server's REST API offers no calls.</summary>
        private sealed class OpportunityNotOffered<T> : IObjectDB<T>
        {
            private readonly string name;
            public OpportunityNotOffered(string name) { this.name = name; }
            private NotSupportedException Fail(string call) => new NotSupportedException($"The server's REST API offers no call to {call} {name}.");
            public T Get(Guid id) => throw Fail("read an");
            public IList<T> LoadAll() => throw Fail("list every");
            public T SaveOrUpdate(T obj) => throw Fail("save an");
            public T Update(T obj) => throw Fail("update an");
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
