/*
 * Sends the desktop's roster and user-setting calls to server services by name through the
 * connection's Invoke. RosterObjectDB routes each roster call through Call to IRosterService,
 * except CreateGathering, and hides several EntityDB members with its own. The progress and token
 * parameters are mostly not sent: a null and the NoToken placeholder go in their places. Only
 * Merge and SyncRosterMembers touch the progress, through Done. UserSettingObjectDB adds the
 * signed-in user's id to each Get.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>The roster calls of the desktop screens (PELDEBEX.Client.Panel).</summary>
    public interface IRosterDB : IEntityDB<Roster, RosterListView>
    {
        /// <summary>
        /// The token is accepted but not sent; only id and loadExtraFields reach the service.
        /// </summary>
        Roster Get(Guid id, bool loadExtraFields, CancellationToken token = default(CancellationToken));
        Roster GetNonExtraFields(Guid id);
        /// <summary>Every roster row, on one page.</summary>
        ListResponse<RosterListView> LoadAll_();
        /// <summary>
        /// The progress and token of the create calls are never used; the service gets null and
        /// NoToken in their places.
        /// </summary>
        Roster CreateContactRoster(string name, IList<Guid> contactIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
        Roster CreateCompanyRoster(string name, IList<Guid> companyIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
        Roster AddContactToRoster(Guid rosterId, IList<Guid> contactIds);
        Roster AddCompanyToRoster(Guid rosterId, IList<Guid> companyIds);
        /// <summary>
        /// The implementation calls the service methods UpdateMembers and RemoveMembers, not
        /// methods with these names.
        /// </summary>
        IList<RosterMember> UpdateRosterMembers(IList<RosterMember> rosterMembers, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
        void RemoveRosterMembers(IList<RosterMember> rosterMembers, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
        Roster Merge(string name, IList<RosterListView> rosterListViews, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
        /// <summary>
        /// A null deletedRosterMemberIds is sent as null; a given progress gets a single Success
        /// report once the call returns.
        /// </summary>
        void SyncRosterMembers(Guid rosterId, IList<Guid> deletedRosterMemberIds = null, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));
        IList<RosterMember> FindDeletedRosterMembers(Guid rosterId);
        /// <summary>Makes a new event from a roster (the list view's RosterId): the roster's members become its attendees.</summary>
        Gathering CreateGathering(GatheringListView gathering);
    }

    /// <summary>The signed-in user's settings by key.</summary>
    public interface IUserSettingDB
    {
        /// <summary>
        /// Reads only the signed-in user's setting: the user id comes from Global, not from the
        /// caller.
        /// </summary>
        PELDEBEX.ServerCluster.Server.UserSetting Get(string key);
        /// <summary>
        /// Unlike Get, this adds no user id; the setting object is sent as given.
        /// </summary>
        PELDEBEX.ServerCluster.Server.UserSetting SaveOrUpdate(PELDEBEX.ServerCluster.Server.UserSetting setting);
    }

    public partial interface IClientImpl
    {
        IRosterDB RosterDB { get; }
        IUserSettingDB UserSettingDB { get; }
    }

    public partial class ClientImpl
    {
        /// <summary>
        /// Created on the first read of RosterDB and reused afterwards.
        /// </summary>
        private RosterObjectDB rosterDB;

        /// <summary>
        /// Rosters through the server's roster service (IRosterService; api/Roster only reads one roster). The progress
        /// and cancellation of a call stay on this side: the service runs each call to its end, and a merge's or sync's
        /// progress hears of that end (a progress window closes on it).
        /// </summary>
        public IRosterDB RosterDB => rosterDB ?? (rosterDB = new RosterObjectDB(connection));

        /// <summary>The signed-in user's settings through the server's user settings store (IUserSettingDao).</summary>
        public IUserSettingDB UserSettingDB => new UserSettingObjectDB(connection);

        /// <summary>
        /// A new instance is made on every read of UserSettingDB; it holds only the connection, so
        /// nothing is kept between reads.
        /// </summary>
        private sealed class UserSettingObjectDB : IUserSettingDB
        {
            private const string Service = "PELDEBEX.ServerCluster.Server.Config.IUserSettingDao";
            private readonly ServerConnection connection;
            public UserSettingObjectDB(ServerConnection connection) { this.connection = connection; }
            /// <summary>
            /// The arguments follow the service method's order, user id first and then key; a 404
            /// from the server yields null through Send.
            /// </summary>
            public PELDEBEX.ServerCluster.Server.UserSetting Get(string key) => connection.Invoke<PELDEBEX.ServerCluster.Server.UserSetting>(Service, nameof(Get), Global.Global.LoginUserId, key);
            public PELDEBEX.ServerCluster.Server.UserSetting SaveOrUpdate(PELDEBEX.ServerCluster.Server.UserSetting setting) => connection.Invoke<PELDEBEX.ServerCluster.Server.UserSetting>(Service, nameof(SaveOrUpdate), setting);
        }

        /// <summary>
        /// Its new members hide the EntityDB ones rather than override them, so code holding this
        /// object as EntityDB&lt;Roster, RosterListView&gt; reaches the base versions.
        /// </summary>
        private sealed class RosterObjectDB : EntityDB<Roster, RosterListView>, IRosterDB
        {
            /// <summary>
            /// Call always targets this service; CreateGathering alone names IGatheringService
            /// directly.
            /// </summary>
            private const string Service = "IRosterService";

            /// <summary>Stands for a CancellationToken argument: an empty JSON object, which the service reads as none.</summary>
            private static readonly object NoToken = new object();

            public RosterObjectDB(ServerConnection connection) : base(connection, "Roster") { }

            /// <summary>
            /// Posts the arguments as one JSON array to api/Service/IRosterService/ followed by the
            /// method name, so their order must match the server method's parameters.
            /// </summary>
            private T Call<T>(string method, params object[] arguments) => Connection.Invoke<T>(Service, method, arguments);

            /// <summary>
            /// Reports 100 of 100 with Success after the call has returned; if the call throws,
            /// Done is never reached and nothing is reported. A null progress is skipped.
            /// </summary>
            private static T Done<T>(IProgress<AsyncRequestProgress> progress, T result)
            {
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Success, 100, 100, null));
                return result;
            }

            public Roster Get(Guid id, bool loadExtraFields, CancellationToken token = default(CancellationToken)) => Call<Roster>(nameof(Get), id, loadExtraFields);
            public Roster GetNonExtraFields(Guid id) => Get(id, false);
            /// <summary>
            /// Pages by the base class's PageSize; pageNumber is passed through unchanged.
            /// </summary>
            public new ListResponse<RosterListView> LoadAllListView(int pageNumber) =>
                Call<ListResponse<RosterListView>>(nameof(LoadAllListView), new PageSortFilter { PageSize = PageSize, PageNumber = pageNumber });
            /// <summary>Rosters are linked to no entity: with none chosen, every roster.</summary>
            public new ListResponse<RosterListView> LoadAllListView(Entity entity, bool deepView, DateTime dateFrom, DateTime dateTo, int pageNumber) =>
                entity == null ? LoadAllListView(pageNumber) : base.LoadAllListView(entity, deepView, dateFrom, dateTo, pageNumber);
            /// <summary>
            /// Uses the same service method as the paged LoadAllListView, but with a default
            /// PageSortFilter that sets neither PageSize nor a page number.
            /// </summary>
            public ListResponse<RosterListView> LoadAll_() => Call<ListResponse<RosterListView>>(nameof(LoadAllListView), new PageSortFilter());
            /// <summary>
            /// Uses the same method name again, here with a list of ids instead of a filter as the
            /// only argument.
            /// </summary>
            public new IList<RosterListView> LoadAllListView(IList<Guid> ids) => Call<List<RosterListView>>(nameof(LoadAllListView), ids);
            /// <summary>
            /// Like the create, add and member calls, Delete sends null and NoToken after its real
            /// arguments.
            /// </summary>
            public new void Delete(IList<RosterListView> listViews) => Call<object>(nameof(Delete), listViews, null, NoToken);
            /// <summary>
            /// New and existing rosters both go to the service's Update, sent as a RosterListView
            /// built from the roster.
            /// </summary>
            public new Roster SaveOrUpdate(Roster roster) => Call<Roster>("Update", new RosterListView(roster));
            /// <summary>
            /// Goes through SaveOrUpdate, so both calls send the same request.
            /// </summary>
            public new Roster Update(Roster roster) => SaveOrUpdate(roster);
            public Roster CreateContactRoster(string name, IList<Guid> contactIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken)) => Call<Roster>(nameof(CreateContactRoster), name, contactIds, null, NoToken);
            public Roster CreateCompanyRoster(string name, IList<Guid> companyIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken)) => Call<Roster>(nameof(CreateCompanyRoster), name, companyIds, null, NoToken);
            public Roster AddContactToRoster(Guid rosterId, IList<Guid> contactIds) => Call<Roster>(nameof(AddContactToRoster), rosterId, contactIds, null, NoToken);
            public Roster AddCompanyToRoster(Guid rosterId, IList<Guid> companyIds) => Call<Roster>(nameof(AddCompanyToRoster), rosterId, companyIds, null, NoToken);
            public IList<RosterMember> UpdateRosterMembers(IList<RosterMember> rosterMembers, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken)) => Call<List<RosterMember>>("UpdateMembers", rosterMembers, null, NoToken);
            public void RemoveRosterMembers(IList<RosterMember> rosterMembers, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken)) => Call<object>("RemoveMembers", rosterMembers, null, NoToken);
            /// <summary>
            /// Done reports completion to progress before the service's roster is handed back.
            /// </summary>
            public Roster Merge(string name, IList<RosterListView> rosterListViews, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken)) => Done(progress, Call<Roster>(nameof(Merge), name, rosterListViews, null, NoToken));
            /// <summary>
            /// The result, read as object, passes through Done only so that the completion report
            /// follows the call; it is then dropped.
            /// </summary>
            public void SyncRosterMembers(Guid rosterId, IList<Guid> deletedRosterMemberIds = null, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken)) => Done(progress, Call<object>(nameof(SyncRosterMembers), rosterId, deletedRosterMemberIds, null, NoToken));
            public IList<RosterMember> FindDeletedRosterMembers(Guid rosterId) => Call<List<RosterMember>>(nameof(FindDeletedRosterMembers), rosterId);
            /// <summary>
            /// Calls Connection.Invoke directly, so it skips Call and its IRosterService.
            /// </summary>
            public Gathering CreateGathering(GatheringListView gathering) => Connection.Invoke<Gathering>("IGatheringService", nameof(CreateGathering), gathering, null, NoToken);
        }
    }
}

