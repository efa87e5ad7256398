using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>The roster calls of the desktop screens (038).</summary>
    public interface IRosterDB
    {
        Roster Get(Guid id);
        Roster Get(Guid id, bool loadExtraFields, CancellationToken token = default(CancellationToken));
        Roster GetNonExtraFields(Guid id);
        ListResponse<RosterListView> LoadAll_();
        Roster CreateContactRoster(string name, IList<Guid> contactIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
        Roster CreateCompanyRoster(string name, IList<Guid> companyIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
        IList<RosterMember> UpdateRosterMembers(IList<RosterMember> rosterMembers, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
        void RemoveRosterMembers(IList<RosterMember> rosterMembers, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
        Roster Merge(string name, IList<RosterListView> rosterListViews, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
        void SyncRosterMembers(Guid rosterId, IList<Guid> deletedRosterMemberIds = null, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
        IList<RosterMember> FindDeletedRosterMembers(Guid rosterId);
        /// <summary>Makes a new event from a roster (the list view's RosterId): the roster's members become its attendees.</summary>
        Gathering CreateGathering(GatheringListView gathering);
    }

    public partial interface IClientImpl
    {
        IRosterDB RosterDB { get; }
    }

    public partial class ClientImpl
    {
        private RosterObjectDB rosterDB;

        /// <summary>Rosters through the server's api/Roster, which reads one roster (with its extra fields) and offers nothing else.</summary>
        public IRosterDB RosterDB => rosterDB ?? (rosterDB = new RosterObjectDB(connection));

        private sealed class RosterObjectDB : ObjectDB<Roster>, IRosterDB
        {
            public RosterObjectDB(ServerConnection connection) : base(connection, "Roster") { }

            public Roster Get(Guid id, bool loadExtraFields, CancellationToken token = default(CancellationToken)) =>
                loadExtraFields ? Get(id) : throw NotOffered("read a roster without its extra fields");
            public Roster GetNonExtraFields(Guid id) => Get(id, false);
            public ListResponse<RosterListView> LoadAll_() => throw NotOffered("list rosters");
            public Roster CreateContactRoster(string name, IList<Guid> contactIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken)) => throw NotOffered("create a contact roster");
            public Roster CreateCompanyRoster(string name, IList<Guid> companyIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken)) => throw NotOffered("create a company roster");
            public IList<RosterMember> UpdateRosterMembers(IList<RosterMember> rosterMembers, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken)) => throw NotOffered("update roster members");
            public void RemoveRosterMembers(IList<RosterMember> rosterMembers, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken)) => throw NotOffered("remove roster members");
            public Roster Merge(string name, IList<RosterListView> rosterListViews, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken)) => throw NotOffered("merge rosters");
            public void SyncRosterMembers(Guid rosterId, IList<Guid> deletedRosterMemberIds = null, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken)) => throw NotOffered("synchronise a roster's members");
            public IList<RosterMember> FindDeletedRosterMembers(Guid rosterId) => throw NotOffered("find a roster's deleted members");
            public Gathering CreateGathering(GatheringListView gathering) => Connection.Invoke<Gathering>("IGatheringService", "CreateGathering", gathering, null, null);
        }
    }
}
